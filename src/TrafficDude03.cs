/*
 * Animates one wandering crowd member. Start picks one of ten idle/walk texture sets, a speed and
 * a first destination. Update then moves the member toward that destination, switches between walk
 * frames and a single idle frame, and pauses a random number of frames before choosing a new
 * target. Voice and footstep sounds run off frame counters, so their timing follows the frame
 * rate. The scene needs an object named "player" to supply the facing.
 */
using UnityEngine;

public class TrafficDude03 : MonoBehaviour {
	
	int walking;
	
	int step_counter;
	int step_rate; 
	int voice_counter;
	int voice_rate; 
	
	float texture_spd;
	
	float spd;
	
	int range;
	int stop_counter;
	/// <summary>
	/// Frames to wait at a destination, 0 to 119. At 0 or 1 the next target is picked on the first
	/// frame of arrival.
	/// </summary>
	int stop_counterNeeded;
	
	Transform target;

	public Texture2D[] idle_texture;
	public Texture2D[] walk_texture;
	
	public Texture2D[] idle_texture01;
	public Texture2D[] idle_texture02;
	public Texture2D[] idle_texture03;
	public Texture2D[] idle_texture04;
	public Texture2D[] idle_texture05;
	public Texture2D[] idle_texture06;
	public Texture2D[] idle_texture07;
	public Texture2D[] idle_texture08;
	public Texture2D[] idle_texture09;
	public Texture2D[] idle_texture10;
	
	
	public Texture2D[] walk_texture01;
	public Texture2D[] walk_texture02;
	public Texture2D[] walk_texture03;
	public Texture2D[] walk_texture04;
	public Texture2D[] walk_texture05;
	public Texture2D[] walk_texture06;
	public Texture2D[] walk_texture07;
	public Texture2D[] walk_texture08;
	public Texture2D[] walk_texture09;
	public Texture2D[] walk_texture10;

	public AudioClip audio_footstep01;
	
	public AudioClip audio_voice01;
	public AudioClip audio_voice02;
	public AudioClip audio_voice03;
	public AudioClip audio_voice04;
	public AudioClip audio_voice05;
	public AudioClip audio_voice06;
	
	Vector3 destination;
	
	void Start () {
		
		target = GameObject.Find("player").transform;
		
		
		walking = 1;
		
		step_counter = 0;
		step_rate = 40;
		
		stop_counter = 0;
		stop_counterNeeded = Random.Range(0,120);
		
		voice_counter = 0;
		voice_rate = Random.Range(60,240);
		
		texture_spd = 6.0f;
		
		spd = Random.Range (0.02f,0.03f);
		
		
		range = Random.Range(20,100);
		// The first x offset is an integer within ±range*10: range 50 gives -500..499. The z
		// offset is only ±range/10.
		destination = new Vector3(transform.position.x + Random.Range(-range*10,range*10), transform.position.y, transform.position.z + Random.Range(-range*0.1f,range*0.1f));
		
		
		// Integer Random.Range excludes its upper bound, so num is 1 to 10 and exactly one branch
		// runs.
		int num = Random.Range(1,11);
		if(num == 1){
			idle_texture = idle_texture01;
			walk_texture = walk_texture01;
		}
		if(num == 2){
			idle_texture = idle_texture02;
			walk_texture = walk_texture02;
		}
		if(num == 3){
			idle_texture = idle_texture03;
			walk_texture = walk_texture03;
		}
		if(num == 4){
			idle_texture = idle_texture04;
			walk_texture = walk_texture04;
		}
		if(num == 5){
			idle_texture = idle_texture05;
			walk_texture = walk_texture05;
		}
		if(num == 6){
			idle_texture = idle_texture06;
			walk_texture = walk_texture06;
		}
		if(num == 7){
			idle_texture = idle_texture07;
			walk_texture = walk_texture07;
		}
		if(num == 8){
			idle_texture = idle_texture08;
			walk_texture = walk_texture08;
		}
		if(num == 9){
			idle_texture = idle_texture09;
			walk_texture = walk_texture09;
		}
		if(num == 10){
			idle_texture = idle_texture10;
			walk_texture = walk_texture10;
		}
		
	}

	void Update () {
		
		
		// Turns the member to face the same direction as the player rather than toward the player,
		// so every sprite stays parallel to the player's view.
		transform.LookAt(transform.position + target.transform.rotation * Vector3.forward);
		
		transform.position = Vector3.MoveTowards(transform.position, destination, spd);
		
		
		// Clamps the target into x -170..-10 and z -2..1. This runs after the move, so each
		// frame's step uses the previous frame's clamped target.
		if(destination.z <= -2.0f){destination.z = -2.0f;}
		if(destination.z >= 1.0f){destination.z = 1.0f;}
		if(destination.x >= -10.0f){destination.x = -10.0f;}
		if(destination.x <= -170.0f){destination.x = -170.0f;}
		
		float dist = Vector3.Distance(transform.position, destination);
		
		if(dist <= 0.1f){
			
			walking = -1;
			
			stop_counter += 1;
			if(stop_counter >= stop_counterNeeded){
				
				stop_counter = 0;
				stop_counterNeeded = Random.Range(0,120);
				
				
				// New targets draw z within ±range, wider than the start's ±range/10, but the
				// clamp above still holds z to -2..1.
				destination = new Vector3(transform.position.x + Random.Range(-range*10,range*10), transform.position.y, transform.position.z + Random.Range(-range,range));
				
				walking = 1;
			}
			
		}
		
		
		/////VOICE
		voice_counter += 1;
		if(voice_counter>= voice_rate){	
			
			voice_counter = 0;
			// After the first voice line, the gap between lines becomes 60 to 599 frames.
			voice_rate = Random.Range(60,600);
		
			audio.pitch = Random.Range(0.5f,1.5f);
			// num is 1 to 6, so one of the six clips always plays, at a pitch from 0.5 to 1.5.
			int num = Random.Range(1,7);
			switch (num) {
			case 1:
				audio.PlayOneShot(audio_voice01);
				break;
			case 2:
				audio.PlayOneShot(audio_voice02);
				break;
			case 3:
				audio.PlayOneShot(audio_voice03);
				break;
			case 4:
				audio.PlayOneShot(audio_voice04);
				break;
			case 5:
				audio.PlayOneShot(audio_voice05);
				break;
			case 6:
				audio.PlayOneShot(audio_voice06);
				break;
				
				
			}
		}
		

		if(walking == 1){
			// Frames advance texture_spd times per second of game time. For example, Time.time 2.5
			// gives 15, and with 4 walk frames 15 % 4 = 3.
			int count = (int)((Time.time*texture_spd) % walk_texture.Length);
			GetComponent<Renderer>().material.mainTexture = walk_texture[count];
			
			step_counter += 1;
			// While walking, a footstep plays every 40 frames at a lower pitch of 0.7 to 0.9.
			if(step_counter >= step_rate){
				step_counter = 0;
				
				audio.pitch = Random.Range(0.7f,0.9f);
				audio.PlayOneShot(audio_footstep01);
				
			}
			
		}else{
			// When idle, only the first texture of the chosen idle set is shown.
			GetComponent<Renderer>().material.mainTexture = idle_texture[0];
		}
		

			
		
		
		
		
	}
}
