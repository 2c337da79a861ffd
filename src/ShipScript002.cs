/*
 * Moves a ship along its local negative z at a speed of 1 or 2 units per frame. When it starts, it
 * plays one of five sounds at a random pitch. It destroys the ship when its world x or z leaves
 * the range -200 to 200.
 */
using UnityEngine;

public class ShipScript002 : MonoBehaviour {
	
    private int 		spd;
    public AudioClip 	audio01;
    public AudioClip 	audio02;
    public AudioClip 	audio03;
    public AudioClip 	audio04;
    public AudioClip 	audio05;

    void Start () {
        // The upper bound is excluded, so only 1 or 2 can result.
        spd = Random.Range(1, 3);
        audio.pitch = Random.Range(0.8f, 1.2f);
        int i = Random.Range (1, 6);
        switch(i) {
            case 1:
                audio.PlayOneShot (audio01);
                break;
            case 2:
                audio.PlayOneShot (audio02);
                break;
            case 3:
                audio.PlayOneShot (audio03);
                break;
            case 4:
                audio.PlayOneShot (audio04);
                break;
            case 5:
                audio.PlayOneShot (audio05);
                break;
        }
    }

    void Update () {
        transform.Translate (0, 0, -spd);
        // On the x edges, exactly -200 counts as outside while exactly 200 stays inside. On the z
        // edges this is reversed.
        if (transform.position.x <= -200) {
            Destroy(this.gameObject);
        } else if (transform.position.x > 200) {
            Destroy(this.gameObject);
        } else if (transform.position.z >= 200) {
            Destroy(this.gameObject);
        } else if (transform.position.z < -200) {
            Destroy(this.gameObject);
        }
    }
	
}
