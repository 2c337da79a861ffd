using UnityEngine;

public class Underwater : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Fog turns on entering a "water_in" trigger and off entering "water_out"; leaving either
	/// changes nothing.
	/// </summary>
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "water_in"){
			RenderSettings.fog = true;
		}
		if(other.tag == "water_out"){
			RenderSettings.fog = false;
		}
		
	}
}
