/*
 * Faces along the player's heading rather than toward the player, and cycles play_texture01 at
 * texture_spd frames per second.
 */
using UnityEngine;

public class AlienDrummer01 : MonoBehaviour {
	public float texture_spd;
	private Transform target;
	public Texture2D[] play_texture01;
	
	void Start () {
		target = GameObject.Find("player").transform;
	}
	
	void Update () {
		transform.LookAt(transform.position+ target.transform.rotation * Vector3.forward);
		// With texture_spd 4 at Time.time 2.6, index is 10 modulo the array length.
		int oTex = (int)(Time.time * texture_spd) % play_texture01.Length;
		renderer.material.mainTexture = play_texture01[oTex];
	}
}
