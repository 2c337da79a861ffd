/*
 * Plays audio01 once every 960 to 979 frames, counted in frames, so the period depends on frame
 * rate.
 */
using UnityEngine;

public class BalletSound01 : MonoBehaviour {
	private int counter;
	private int rate;
	public AudioClip audio01;
	
	void Start () {
		counter = 0;
		rate = Random.Range (960, 980);
	}
	
	void Update () {
		counter++;
		if (counter >= rate) {
			counter = 0;
			rate = Random.Range (960, 980);
			audio.PlayOneShot(audio01);
		}
	}
}
