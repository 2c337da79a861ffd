/*
 * Swaps to a random texture every 10 to 14 frames while facing the player about the vertical axis
 * and holding the x scale at 2.4.
 */
using UnityEngine;

public class Dance : MonoBehaviour {
	private int texture_index;
	private int counter;
	private int rate;

	private float x_scale;

	public Texture2D[] play_texture01;
	
	private Transform target;
	
	// Use this for initialization
	void Start () {
		texture_index = 0;
		counter = 0;
		rate = Random.Range (10, 15);

		x_scale = 2.4f;
		
		target = GameObject.Find("player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		//visual
		Quaternion finalRotation = Quaternion.LookRotation(target.position - transform.position);
		Quaternion rot = transform.localRotation;
		finalRotation.eulerAngles = new Vector3(rot.eulerAngles.x, finalRotation.eulerAngles.y + 180f, rot.eulerAngles.z);
		transform.localRotation = finalRotation;
		
		// Rewritten every frame, so the x scale set in the scene is replaced by x_scale.
		transform.localScale = new Vector3(x_scale, transform.localScale.y, transform.localScale.z);
		
		counter++;
	
		if (counter >=rate) {
				counter = 0;
				rate = Random.Range (10, 15);
				
				
				// temp runs from 1 to the array length; only 1 to 4 are mapped, so with more than
				// four textures larger values keep the previous index.
				int temp = Random.Range(1, play_texture01.Length+1);
				if (temp == 1)
					texture_index = 0;
				if (temp == 2)
					texture_index = 1;
				if (temp == 3)
					texture_index = 2;
				if (temp == 4)
					texture_index = 3;
			}
		
		renderer.material.mainTexture = play_texture01[texture_index];
	}
}
