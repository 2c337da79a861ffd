using UnityEngine;

/// <summary>
/// Turns about y only so the textured side faces the player.
/// </summary>
public class MoonScript : MonoBehaviour {
	private Transform target;
	
	// Use this for initialization
	void Start () {
		target = GameObject.Find ("player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		//LookAt
		Quaternion finalRotation = Quaternion.LookRotation(target.position - transform.position);
		Quaternion rot = transform.localRotation;
		finalRotation.eulerAngles = new Vector3(rot.eulerAngles.x, finalRotation.eulerAngles.y + 180f, rot.eulerAngles.z);
		transform.localRotation = finalRotation;
	}
}
