using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads.
/// </summary>
public class DontDestroy : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad (transform.gameObject);
	}
}
