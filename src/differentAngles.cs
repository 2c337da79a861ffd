/*
 * Turns a sprite quad about its y axis toward the player each frame. It then picks one of four
 * sprites by how far and to which side it has turned from its starting facing. sprites must hold
 * at least four entries.
 */
using UnityEngine;


public class differentAngles : MonoBehaviour {
	
	
	
	Transform target; 

	public float image_speed;
	public Texture2D[] sprites;
	
	
	int image_index;
	
	Vector3 startAngle;
	Vector3 referenceRight;
	
	void Start () {
		
		target = GameObject.Find("player").transform;
		
		startAngle = transform.forward;
		referenceRight = Vector3.Cross(Vector3.up, startAngle);
		
		image_index = 0;
		
	}

	void Update () {
		
		
		var myQuaternion = Quaternion.LookRotation(target.transform.position - transform.position);
		var curRotation = transform.localRotation;
		myQuaternion.eulerAngles = new Vector3(curRotation.eulerAngles.x, myQuaternion.eulerAngles.y +180, curRotation.eulerAngles.z);
		transform.localRotation = myQuaternion;
		
		
		
		// angle in [0,180]
		float angle = Vector3.Angle(startAngle, transform.forward);
		// The sign of the dot with the start's right vector tells which way the quad turned. For
		// example, a 90° turn toward that vector gives +90 and selects sprite 2.
		float signi = Mathf.Sign(Vector3.Dot(transform.forward, referenceRight));
		
		float finalAngle = signi * angle;
		
		// frontal
		if(finalAngle > -40 && finalAngle < 40){
			image_index = 0;
		}
		
		// left side
		if(finalAngle >= 40 && finalAngle <= 140){
			image_index = 2;
		}
		
		// right side
		if(finalAngle <= -40 && finalAngle >= -140){
			image_index = 1;
		}
		
		// back
		if(finalAngle > 140 || finalAngle < -140){
			image_index = 3;
		}
		
		GetComponent<Renderer>().material.mainTexture = sprites[image_index];
		
		
		
		
		
	}
	
	}
