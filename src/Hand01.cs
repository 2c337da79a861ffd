/*
 * Bobs the object up and down while a movement key is held and grounded is 1, and plays a
 * low-pitched step sound every 20 frames. It eases to a stop when keys are released.
 */
using UnityEngine;

public class Hand01 : MonoBehaviour {
	private bool father_walking;
	
	private int dir_counter;
	private int dir_rate;
	private int dir_first;
	
	private int step_counter;
	private int step_rate;
	
	private int grounded;

	public int yDir;
	
	float y_spd;
	float y_maxSpd;
	float y_acc;
	
	public AudioClip audio_step01;
	
	RaycastHit hit = new RaycastHit();
	
	
	// Use this for initialization
	void Start () {
		father_walking = false;
		
		dir_first = 1;
		// First half-swing lasts 10 frames, later ones 20, so the bob stays centred on the start
		// height.
		dir_rate = 10;

		step_rate = 20;
		
		y_spd = 0f;
		y_maxSpd = 0.003f;
		y_acc = 0.003f;
		
		grounded = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// Moves in local space by the current speed each frame.
		transform.Translate (0f, y_spd, 0f);
	
		if (grounded == 1)
		{
			if (Input.GetKey (KeyCode.W) || Input.GetKey (KeyCode.S) || Input.GetKey (KeyCode.A) || Input.GetKey (KeyCode.D))
			{
				father_walking = true;
			}
			
			else
			{
				father_walking = false;
			}
		}
		
		else
		{
			father_walking = false;	
		}
		
		
		
		if (father_walking)
		{
			dir_counter ++;
			
			if (dir_counter>=dir_rate)
			{
				if (dir_first == 1)
				{
					dir_first = -1;
					dir_rate = 20;
					dir_counter = 0;
					
					// yDir is set in the inspector; if it is 0 the flips change nothing and the
					// object never moves.
					yDir *= -1;
				}
				
				else
				{
					dir_counter = 0;
					yDir *= -1;
				}
				
				
			}//end dir

			// y_acc equals y_maxSpd, so speed jumps straight to plus or minus 0.003 in one frame.
			if (yDir == 1 && y_spd < y_maxSpd)
				y_spd += y_acc;
			
			if (yDir == -1 && y_spd > -y_maxSpd)
				y_spd -= y_acc;
				
				
			step_counter ++;
			
			if (step_counter >= step_rate)
			{
				step_counter = 0;
				
				// Pitch of 0.2 to 0.3 plays the step far lower than recorded.
				audio.pitch = Random.Range(0.2f, 0.3f);
				audio.PlayOneShot(audio_step01);
				
			}
			
			
		}
		
		else
		{
			
			// Equal steps take 0.003 back to exactly 0 in one frame.
			if (y_spd>0)
				y_spd-=y_acc;
			
			if (y_spd<0)
				y_spd+=y_acc;
			
			step_counter = 0;
		}
		
	}
}
