/*
 * Shows one picture until rate frames pass, then picks any picture at random, possibly the same
 * one again. It also draws a new rate from minSpeed to maxSpeed minus one.
 */
using UnityEngine;

public class tvSwap1 : MonoBehaviour {
	
	
	public Texture2D[] pictures;
	
	int index;
	int counter;
	int rate;
	
	public int minSpeed;
	public int maxSpeed;
	
	// Use this for initialization
	void Start () {
		
		index = 0;
		counter = 0;
		
		rate = Random.Range(minSpeed,maxSpeed);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		GetComponent<Renderer>().material.mainTexture = pictures[index];
		
		
		counter += 1;
		if(counter >= rate){
			
			index = Random.Range(0, pictures.Length);
			
			counter = 0;	
			rate = Random.Range(minSpeed,maxSpeed);
			
		}
		
		
		
		
		
	}
}
