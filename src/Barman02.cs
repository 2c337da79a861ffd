/*
 * Shows a waving texture and plays a greeting sound once when the player comes within 8 units,
 * then stays idle until the player leaves and returns.
 */
using UnityEngine;

public class Barman02 : MonoBehaviour {
	private int texture_index;
	private int counter;
	private int rate;
	private int wave;
	private int waved;
	
	public float texture_spd;
	
	private Transform target;
	public Texture2D[] play_texture01;
	
	public AudioClip audio01;
	
	void Start () {
		target = GameObject.Find("player").transform;
		
		texture_index = 0;
		counter = 0;
		rate = Random.Range (240, 480);
		
		// wave -1 shows texture 0 and 1 shows texture 1; waved -1 means the greeting has not run
		// since the player last came near.
		wave = -1;
		waved = -1;
	}
	
	void Update () {
		Quaternion finalRotation = Quaternion.LookRotation(target.position - transform.position);
		Quaternion rot = transform.localRotation;
		finalRotation.eulerAngles = new Vector3(rot.eulerAngles.x, finalRotation.eulerAngles.y + 180f, rot.eulerAngles.z);
		transform.localRotation = finalRotation;
		
		float dist = Vector3.Distance (transform.position, target.position);
		
		//wave reset
		if (dist > 8f)
		{
			// Far away, the counter restarts every frame and never reaches rate, so greetings
			// happen only within 8 units.
			waved = -1;
			wave = -1;
			counter = 0;
		}
		counter++;
		
		if (waved == -1 && counter >= rate) {
			counter = 0;
			
			// First trigger plays the sound and waves for 60 to 119 frames; the next ends the wave
			// and sets waved, blocking further triggers until the reset.
			if (wave == 1)
			{
				rate = Random.Range (640, 1280);
				waved = 1;
			}
			
			else
			{
				rate = Random.Range (60, 120);
				audio.PlayOneShot(audio01);
				audio.pitch = Random.Range(0.95f, 1.05f);
			}
				
			wave *=-1;
				
		}
		
		if (wave == -1)
			texture_index = 0;
			
		else
			texture_index = 1;
		
		renderer.material.mainTexture = play_texture01[texture_index];
	}
}
