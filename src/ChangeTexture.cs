using UnityEngine;

/// <summary>
/// Does nothing; it only attaches an empty component.
/// </summary>
public class ChangeTexture : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
