/*
 * Plays the attached AudioSource once, after 900 Update frames; playedAudio then stops the
 * counting, so it never replays.
 */
using UnityEngine;

public class TrainSound : MonoBehaviour {
	
	int counter;
	bool playedAudio;
	int wait = 900;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void Update () {
		
		if(playedAudio == false){
			
			
			counter += 1;
			if(counter >= wait){
			
				counter = 0;
				
				audio.Play();
				
				playedAudio = true;
			}
		}
		
		
		
		
		
	}
}
