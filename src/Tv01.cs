using UnityEngine;

public class Tv01 : MonoBehaviour {
	
	
	public float scrollspeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		float offset = Time.time * scrollspeed;
		// Negated offset scrolls the texture the opposite way; needs a wrapping texture to repeat.
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(-offset, 0);
		
	}
}
