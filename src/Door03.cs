using UnityEngine;

/// <summary>
/// Door that slides on world z by up to 2.7 units while shrinking its z scale.
/// </summary>
public class Door03 : MonoBehaviour {
	
	// Door variables
	
	int open;
	
	float minY;
	float maxY;
	
	float y_pos;
	
	float y_spd;
	float y_maxSpd;
	float y_acc;
	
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
		
		minY = transform.position.z;
		maxY = transform.position.z + 2.7f;
		
		y_pos = minY;
		
		y_maxSpd = 0.1f;
		y_spd = 0f;
		y_acc = 0.01f;
		
		zscale = 2.7f;
		scale_spd = 0.1f;
		minScale = 0.1f;
		maxScale = 2.7f;
		
		activator = GameObject.Find ("player").transform;
		
		audio.clip = audio_stop01;
	}
	
	// Update is called once per frame
	void Update () {
		
		// y_pos is the door's world z, from its start z.
		transform.position = new Vector3(transform.position.x, transform.position.y, y_pos);
		
		// x and y scale are fixed; only z scale changes.
		transform.localScale = new Vector3(2.7f, 0.4f, zscale);
		
		y_pos += y_spd;
		
		// Range grows by twice the distance moved.
		trigger_dist += y_spd*2f;
		
		// Starts the moving sound, then loops the go clip.
		if (y_spd!=0 && !audio.isPlaying)
		{
			audio.Play();
			audio.clip = audio_go01;
			audio.loop = true;
		}
		
		// When stopped, plays the stop sound once and clears the loop.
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
				
				// Closing grows scale back by 0.1 per frame to 2.7, clamped.
				if (zscale<maxScale)
				{
					zscale+=scale_spd;
				}
				
				if (zscale>maxScale)
					zscale = maxScale;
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
				
				// Opening shrinks scale by 0.1 per frame to 0.1, clamped.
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
		
		// E toggles from any direction within range.
		if (dist < trigger_dist && Input.GetKeyDown (KeyCode.E))
			open *= -1;
		
		// The owner opens the door on coming within range and closes it on leaving, so E holds in between.
		if (distOwner < trigger_dist  && !owner_near && open == -1)
			open = 1;
		
		if (distOwner > trigger_dist && owner_near && open == 1)
			open *= -1;
		
		owner_near = distOwner < trigger_dist;
	}
}
