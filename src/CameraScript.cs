using UnityEngine;

/// <summary>
/// Locks the cursor, caps the frame rate and quits on Escape.
/// </summary>
public class CameraScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Screen.lockCursor = true;
		Application.targetFrameRate = 120;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
}
