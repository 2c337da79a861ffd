/*
 * Raises the door 3 units on world y and lowers it again, easing speed up by 0.01 per frame to
 * 0.1. The player toggles it with E when near, and the owner opens it on arriving and closes it on
 * leaving; a looping motion sound runs while it moves and a stop sound plays when it halts.
 */
using UnityEngine;

public class Door01 : MonoBehaviour {
	
	// Door variables
	
	int open;
	
	float minY;
	float maxY;
	
	float y_pos;
	
	float y_spd;
	float y_maxSpd;
	float y_acc;
	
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
		
		minY = transform.position.y;
		// Range is fixed from the start height, so the door must start closed.
		maxY = transform.position.y + 3f;
		y_pos = minY;
		
		y_maxSpd = 0.1f;
		y_spd = 0f;
		y_acc = 0.01f;
		
		activator = GameObject.Find ("player").transform;
		
		audio.clip = audio_stop01;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Position is written before y_pos advances, so the drawn door trails the state by one
		// frame.
		transform.position = new Vector3(transform.position.x, y_pos, transform.position.z);
		
		y_pos += y_spd;
		
		// Range grows by half the lift: fully open adds 1.5 units.
		trigger_dist += y_spd*0.5f;
		
		if (y_spd!=0 && !audio.isPlaying)
		{
			audio.Play();
			audio.clip = audio_go01;
			audio.loop = true;
		}
		
		// Once motion ends, the clip is swapped off go01 so this block runs a single time per
		// stop.
		if (y_spd == 0 && audio.clip == audio_go01)
		{
			audio.clip = audio_empty;
			audio.PlayOneShot(audio_stop01);
				
			audio.loop = false;
		}
		
		if (y_pos>maxY)
			y_pos = maxY;
		
		if (y_pos<minY)
			y_pos = minY;
		
		switch (open)
		{
			// From rest, ten frames of 0.01 reach the 0.1 cap; at minY speed is zeroed.
			case -1:
				if (y_pos>minY)
				{
					if (y_spd>-y_maxSpd)
					{
						y_spd -= y_acc;
					}		
				}
				
				else
				{
					y_spd = 0f;
				}
				break;
			
			case 1:
				if (y_pos<maxY)
				{
					if (y_spd<y_maxSpd)
					{
						y_spd += y_acc;
					}		
				}
				
				else
				{
					y_spd = 0f;
				}
				break;
			
		}
		
		
		float dist = Vector3.Distance (transform.position, activator.transform.position);
		float distX = Mathf.Abs(transform.position.x - activator.transform.position.x);
		float distOwner = Vector3.Distance (transform.position, owner.transform.position);
		
		// The player must also be more than 1 unit off the door along x.
		if (dist < trigger_dist  && distX > 1.0f && Input.GetKeyDown (KeyCode.E))
			open *= -1;
		
		// The owner opens the door on coming within range and closes it on leaving, so E holds in between.
		if (distOwner < trigger_dist  && !owner_near && open == -1)
			open = 1;
		
		if (distOwner > trigger_dist && owner_near && open == 1)
			open *= -1;
		
		// Stored last so the next frame can detect the owner crossing the range edge.
		owner_near = distOwner < trigger_dist;
	}
}
