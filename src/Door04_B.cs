/*
 * Slides the other door half 1.6 units back along local x, mirroring its partner: closed at maxX,
 * it moves to minX to open. It opens as the player nears the shared pivot and closes past 1.5
 * times the range, with the same easing, sounds and E toggle.
 */
using UnityEngine;

public class Door04_B : MonoBehaviour {
	
	// Door variables
	
	int open;
	
	float minX;
	float maxX;
	
	float x_pos;
	
	float x_spd;
	float x_maxSpd;
	float x_acc;
	
	public float trigger_dist;

	Transform activator;
	
	public Transform pivot;
	
	public AudioClip audio_go01;
	public AudioClip audio_stop01;
	
	public AudioClip audio_empty;
	
	// Use this for initialization
	void Start () {
		open = -1;
		
		// Starts at maxX, where the closed state holds it.
		minX = transform.localPosition.x - 1.6f;
		maxX = transform.localPosition.x;
		x_pos = maxX;
		
		x_maxSpd = 0.1f;
		x_spd = 0f;
		x_acc = 0.01f;
		
		activator = GameObject.Find ("player").transform;
		
		audio.clip = audio_stop01;
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.localPosition = new Vector3(x_pos, transform.localPosition.y, transform.localPosition.z);
		
		// Position is applied before x_pos advances, so the drawn door trails the state by one
		// frame.
		x_pos += x_spd;
		
		// Trigger range grows by half the distance the door opens, as the other half's does.
		trigger_dist -= x_spd*0.5f;
		
		if (x_spd!=0 && !audio.isPlaying)
		{
			audio.Play();
			audio.clip = audio_go01;
			audio.loop = true;
		}
		
		if (x_spd == 0 && audio.clip == audio_go01)
		{
			audio.clip = audio_empty;
			audio.PlayOneShot(audio_stop01);
				
			audio.loop = false;
		}
		
		if (x_pos>maxX)
			x_pos = maxX;
		
		if (x_pos<minX)
			x_pos = minX;
		
		switch (open)
		{
			// Open drives speed negative toward minX, the reverse of the partner half.
			case 1:
				if (x_pos>minX)
				{
					if (x_spd>-x_maxSpd)
					{
						x_spd -= x_acc;
					}		
				}
				
				else
				{
					x_spd = 0f;
				}
				break;
			
			// Closed drives speed back up to 0.1 toward maxX, where it is zeroed.
			case -1:
				if (x_pos<maxX)
				{
					if (x_spd<x_maxSpd)
					{
						x_spd += x_acc;
					}		
				}
				
				else
				{
					x_spd = 0f;
				}
				break;
			
		}
		
		
		// Measured from the same pivot as the partner so both halves move together.
		float dist = Vector3.Distance (pivot.transform.position, activator.transform.position);
		float distZ = Mathf.Abs(pivot.transform.position.z - activator.transform.position.z);
		
		// E needs the player more than 1 unit off the pivot along z.
		if (dist < trigger_dist && distZ > 1.0f  && Input.GetKeyDown (KeyCode.E))
			open *= -1;
			
		if (dist < trigger_dist  && open == -1)
			open = 1;
		
		// The 1.5 factor keeps the door from toggling at the range edge.
		if (dist > trigger_dist*1.5 && open == 1)
			open *= -1;
	}
}
