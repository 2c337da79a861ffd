/*
 * Spawns amountOfDudes copies of the prefab once at start, tagging each crowdDude. They are
 * scattered around this object with integer x offsets -40 to 14 and z offsets -6.5 to 6.0.
 */
using UnityEngine;

public class TrafficSpawner01 : MonoBehaviour {
	
	public int amountOfDudes;
	public Transform dude01_prefab;
	
	// Use this for initialization
	void Start () {
		
		for(int i=0; i<amountOfDudes; i ++){
			Transform newDude = Instantiate(dude01_prefab, new Vector3(transform.position.x + Random.Range(-40,15),transform.position.y,transform.position.z + Random.Range(-6.5f,6.0f)), transform.rotation) as Transform;
			newDude.tag = "crowdDude";
		}
		
	}
	
}
