/*
 * Turns the sprite to face the player about the vertical axis and picks one of four textures from
 * how far, and to which side, it has turned from its starting facing. When hurt is 1 it also plays
 * a hurt sound every 480 to 959 frames.
 */
using UnityEngine;

public class AlienSit01 : MonoBehaviour {
	private int texture_index;
	private int hurt_counter;
	private int hurt_rate;
	
	public int hurt;
	public float texture_spd;
	
	private Transform target;
	public Texture2D[] play_texture01;
	
	Vector3 startAngle = new Vector3();
	Vector3 referenceRight = new Vector3();
	
	public AudioClip audio_hurt01;
	
	void Start () {
		target = GameObject.Find("player").transform;
		
		startAngle = transform.forward;
		// referenceRight is horizontal and perpendicular to the starting facing, so the sign of a
		// dot product with it tells which side the current facing lies on.
		referenceRight = Vector3.Cross(Vector3.up, startAngle);
		
		texture_index = 0;
		hurt_counter = 0;
		hurt_rate = Random.Range (480, 960);	
	}
	
	void Update () {
		Quaternion finalRotation = Quaternion.LookRotation(target.position - transform.position);
		Quaternion rot = transform.localRotation;
		finalRotation.eulerAngles = new Vector3(rot.eulerAngles.x, finalRotation.eulerAngles.y + 180f, rot.eulerAngles.z);
		transform.localRotation = finalRotation;
		
		float angle = Vector3.Angle(startAngle, transform.forward);
		float sign = Mathf.Sign(Vector3.Dot(transform.forward, referenceRight));
		// finalAngle runs from -180 to 180 degrees relative to the starting facing.
		float finalAngle = sign * angle;
			
		
		
		// Buckets: within 40 degrees gives 0, 40 to 140 gives 2, -40 to -140 gives 1, beyond 140
		// either way gives 3; for example 90 picks index 2.
		if (finalAngle > -40f && finalAngle < 40f)
			texture_index = 0;
		
		if (finalAngle >= 40f && finalAngle <= 140f)
			texture_index = 2;
		
		if (finalAngle <= -40f && finalAngle >= -140f)
			texture_index = 1;
			
		if (finalAngle > 140f || finalAngle <-140)
			texture_index = 3;
		
		
		
		
		
		
		renderer.material.mainTexture = play_texture01[texture_index];
		
		// Counted in frames, so the interval depends on frame rate.
		if (hurt == 1) {
			hurt_counter++;
			
			if (hurt_counter >= hurt_rate)
			{
				hurt_counter = 0;
				hurt_rate = Random.Range (480, 960);
				audio.PlayOneShot(audio_hurt01);
			}
		}
	}
}
