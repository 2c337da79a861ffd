/*
 * Picks one of four textures at random every 180 to 299 frames and flips the sprite's horizontal
 * scale on a coin toss, while turning it each frame to face the player about the vertical axis
 * only.
 */
using UnityEngine;

public class AlienBallet01 : MonoBehaviour {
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

		x_scale = 3.2f;
		
		target = GameObject.Find("player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		//visual
		Quaternion finalRotation = Quaternion.LookRotation(target.position - transform.position);
		Quaternion rot = transform.localRotation;
		// Keeps the current x and z rotation and takes only the yaw toward the player, plus 180
		// degrees.
		finalRotation.eulerAngles = new Vector3(rot.eulerAngles.x, finalRotation.eulerAngles.y + 180f, rot.eulerAngles.z);
		transform.localRotation = finalRotation;
		
		transform.localScale = new Vector3(x_scale, transform.localScale.y, transform.localScale.z);
		
		counter++;
	
		if (counter >=rate) {
				counter = 0;
				rate = Random.Range (180, 300);
				
				
				// Integer Random.Range excludes its max, so temp is 1 to 4 and maps to indexes 0
				// to 3; play_texture01 needs at least four entries.
				int temp = Random.Range(1, 5);
				if (temp == 1)
					texture_index = 0;
				if (temp == 2)
					texture_index = 1;
				if (temp == 3)
					texture_index = 2;
				if (temp == 4)
					texture_index = 3;
				
				// dir is 1 or 2, so each change mirrors the sprite with even odds.
				int dir = Random.Range(1, 3);
				
				if (dir == 2)
					x_scale *= -1f;
			}
		
		renderer.material.mainTexture = play_texture01[texture_index];
	}
}
