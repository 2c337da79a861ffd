using UnityEngine;

/// <summary>
/// Mirror of the other half: closed where it stands, it slides 1.6 units back along local z to open.
/// </summary>
public class Door02_B : MonoBehaviour {
	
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
		
		// Starts at maxZ, where the closed state holds it.
		minZ = transform.localPosition.z - 1.6f;
		maxZ = transform.localPosition.z;
		z_pos = maxZ;
		
		z_maxSpd = 0.1f;
		z_spd = 0f;
		z_acc = 0.01f;
		
		activator = GameObject.Find ("player").transform;
		
		audio.clip = audio_stop01;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Moves in local space, so it follows its parent.
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, z_pos);
		
		z_pos += z_spd;
		
		// Trigger range grows by half the distance the door opens, as the other half's does.
		trigger_dist -= z_spd*0.5f;
		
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
		
		// Cases are swapped against the other half: open 1 drives to minZ, -1 to maxZ.
		switch (open)
		{
			case 1:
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
			
			case -1:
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
		
		
		// Distances are taken from pivot so both halves agree.
		float dist = Vector3.Distance (pivot.transform.position, activator.transform.position);
		float distX = Mathf.Abs(pivot.transform.position.x - activator.transform.position.x);
		
		if (dist < trigger_dist  && distX > 1.0f && Input.GetKeyDown (KeyCode.E))
			open *= -1;
			
		// Opens on approach; closes beyond 1.5 times the range, so it does not flicker.
		if (dist < trigger_dist  && open == -1)
			open = 1;
		
		if (dist > trigger_dist*1.5 && open == 1)
			open *= -1;
	}
}
