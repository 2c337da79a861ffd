/*
 * Slides a door 2.7 units along world z while shrinking its z scale toward 0.1, and reverses both
 * to close. E toggles it within range, and the owner opens it on arriving and closes it on
 * leaving. Speed eases by 0.01 per frame to 0.1; a looping sound runs while moving and a stop
 * sound plays on halting.
 */
using UnityEngine;

public class Door03 : MonoBehaviour {
	
	// Door variables
	
	int open;
	
	float minZ;
	float maxZ;
	
	float z_pos;
	
	float z_spd;
	float z_maxSpd;
	float z_acc;
	
	float zscale;
	float scale_spd;
	float minScale; 
	float maxScale;
	
	public float trigger_dist;

	Transform activator;
	
	public Transform owner;
	bool owner_near;
	
	public AudioClip audio_go01;
	public AudioClip audio_stop01;
	
	public AudioClip audio_empty;
	
	// Use this for initialization
	void Start () {
		open = -1;
		
		minZ = transform.position.z;
		// Range is fixed from the start z, so the door must start closed.
		maxZ = transform.position.z + 2.7f;
		
		z_pos = minZ;
		
		z_maxSpd = 0.1f;
		z_spd = 0f;
		z_acc = 0.01f;
		
		// Scale moves 0.1 per frame, so going from 2.7 to 0.1 takes 26 frames, clamped at each
		// end.
		zscale = 2.7f;
		scale_spd = 0.1f;
		minScale = 0.1f;
		maxScale = 2.7f;
		
		activator = GameObject.Find ("player").transform;
		
		audio.clip = audio_stop01;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Slides along world z from its start z.
		transform.position = new Vector3(transform.position.x, transform.position.y, z_pos);
		
		// x and y scale are fixed here at 2.7 and 0.4, replacing values set in the scene.
		transform.localScale = new Vector3(2.7f, 0.4f, zscale);
		
		z_pos += z_spd;
		
		// Range grows by twice the slide: fully open adds 5.4 units, so it reaches past the moved
		// door.
		trigger_dist += z_spd*2f;
		
		if (z_spd!=0 && !audio.isPlaying)
		{
			audio.Play();
			audio.clip = audio_go01;
			audio.loop = true;
		}
		
		if (z_spd == 0 && audio.clip == audio_go01)
		{
			audio.clip = audio_empty;
			audio.PlayOneShot(audio_stop01);
				
			audio.loop = false;
		}
		
		if (z_pos>maxZ)
			z_pos = maxZ;
		
		if (z_pos<minZ)
			z_pos = minZ;
		
		switch (open)
		{
			case -1:
				
				
				if (z_pos>minZ)
				{
					if (z_spd>-z_maxSpd)
					{
						z_spd -= z_acc;
					}		
				}
				
				else
				{
					z_spd = 0f;
				}
				
				// Closing regrows the scale toward 2.7 while sliding back.
				if (zscale<maxScale)
				{
					zscale+=scale_spd;
				}
				
				if (zscale>maxScale)
					zscale = maxScale;
				break;
			
			case 1:
				
				
				if (z_pos<maxZ)
				{
					if (z_spd<z_maxSpd)
					{
						z_spd += z_acc;
					}		
				}
				
				else
				{
					z_spd = 0f;
				}
				
				if (zscale>minScale)
				{
					zscale-=scale_spd;
				}
				
				if (zscale<minScale)
					zscale = minScale;
				
				
				break;
			
		}
		
		
		float dist = Vector3.Distance (transform.position, activator.transform.position);
		float distOwner = Vector3.Distance (transform.position, owner.transform.position);
		
		// Unlike the other doors there is no side-offset check here.
		if (dist < trigger_dist && Input.GetKeyDown (KeyCode.E))
			open *= -1;
		
		// The owner opens the door on coming within range and closes it on leaving, so E holds in between.
		if (distOwner < trigger_dist  && !owner_near && open == -1)
			open = 1;
		
		if (distOwner > trigger_dist && owner_near && open == 1)
			open *= -1;
		
		// Kept for edge detection of the owner crossing the range on the next frame.
		owner_near = distOwner < trigger_dist;
	}
}
