/*
 * Every 180 to 299 frames picks texture 0 or 1 and may mirror the sprite, while turning it each
 * frame to face the player about the vertical axis.
 */
using UnityEngine;

public class Fish : MonoBehaviour {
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
		rate = Random.Range (180, 300);

		x_scale = 1.1f;
		
		target = GameObject.Find("player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		//visual
		Quaternion finalRotation = Quaternion.LookRotation(target.position - transform.position);
		Quaternion rot = transform.localRotation;
		finalRotation.eulerAngles = new Vector3(rot.eulerAngles.x, finalRotation.eulerAngles.y + 180f, rot.eulerAngles.z);
		transform.localRotation = finalRotation;
		
		transform.localScale = new Vector3(x_scale, transform.localScale.y, transform.localScale.z);
		
		counter++;
	
		if (counter >=rate) {
				counter = 0;
				rate = Random.Range (180, 300);
				
				
				// temp is 1 to 3; 1 or 2 gives texture 0, so it shows two times in three.
				int temp = Random.Range(1, 4);
				if (temp == 1 || temp == 2)
					texture_index = 0;
				if (temp == 3)
					texture_index = 1;
				
				// dir is 1 or 2, flipping with even odds.
				int dir = Random.Range(1, 3);
				
				if (dir == 2)
					x_scale *= -1f;
			}
		
		renderer.material.mainTexture = play_texture01[texture_index];
	}
}
