/*
 * Slides one door half 1.6 units along local z when the player nears a shared pivot and back when
 * the player moves off. Speed eases by 0.01 per frame to 0.1, a looping sound runs while moving
 * and a stop sound plays on halting; E toggles it when close.
 */
using UnityEngine;

public class Door02_A : MonoBehaviour {
	
	// Door variables
	
	int open;
	
	float minZ;
	float maxZ;
	
	float z_pos;
	
	float z_spd;
	float z_maxSpd;
	float z_acc;
	
	public float trigger_dist;

	Transform activator;
	
	public Transform pivot;
	
	public AudioClip audio_go01;
	public AudioClip audio_stop01;
	
	public AudioClip audio_empty;
	
	// Use this for initialization
	void Start () {
		open = -1;
		
		minZ = transform.localPosition.z;
		// Range comes from the starting local z, so the half must start closed.
		maxZ = transform.localPosition.z + 1.6f;
		z_pos = minZ;
		
		z_maxSpd = 0.1f;
		z_spd = 0f;
		z_acc = 0.01f;
		
		activator = GameObject.Find ("player").transform;
		
		audio.clip = audio_stop01;
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, z_pos);
		
		z_pos += z_spd;
		
		// Range grows by half the slide, adding 0.8 units when fully open.
		trigger_dist += z_spd*0.5f;
		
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
				break;
			
		}
		
		
		// Measured from pivot, so both halves react to the same point.
		float dist = Vector3.Distance (pivot.transform.position, activator.transform.position);
		float distX = Mathf.Abs(pivot.transform.position.x - activator.transform.position.x);
		
		if (dist < trigger_dist  && distX > 1.0f && Input.GetKeyDown (KeyCode.E))
			open *= -1;
			
		// Opens whenever the player is within range.
		if (dist < trigger_dist  && open == -1)
			open = 1;
		
		// Closes only beyond 1.5 times the range, giving a margin that stops it flickering at the
		// edge.
		if (dist > trigger_dist*1.5 && open == 1)
			open *= -1;
	}
}
