using UnityEngine;

public class TrainScript : MonoBehaviour {
	
	
	public float spd;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Moves spd units per frame along local z, so speed depends on frame rate.
		transform.Translate(0,0,spd);
		
		
	}
}
