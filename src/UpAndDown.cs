/*
 * Bobs the object vertically around its starting height along a sine of game time. It reaches
 * height/2 above and below that height, with speed in radians per second.
 */
using UnityEngine;

public class UpAndDown : MonoBehaviour {
	
	float count;
	float timingOffset;
	float y_start;
	
	public float height;
	public float speed;
	
	// Use this for initialization
	void Start () {
		
		count = 0;
		timingOffset = 0.00f;
		y_start = transform.position.y;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		count += Time.deltaTime;
		
		
		float wave = Mathf.Sin(Time.time*speed + timingOffset)*height/2;
			
		transform.position = new Vector3(transform.position.x, y_start + wave, transform.position.z);
		
		
		
	}
}
