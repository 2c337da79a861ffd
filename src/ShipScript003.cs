/*
 * Moves a ship along its local negative z at 1 to 3 units per frame after playing one of five
 * sounds at a random pitch. It destroys the ship only when its world z reaches 200 or drops below
 * -200.
 */
using UnityEngine;

public class ShipScript003: MonoBehaviour {
	
    private int 		spd;
    public AudioClip 	audio01;
    public AudioClip 	audio02;
    public AudioClip 	audio03;
    public AudioClip 	audio04;
    public AudioClip 	audio05;

    void Start () {
        spd = Random.Range(1, 4);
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
        // Only z is tested, so sideways travel in x never removes the ship here.
        if (transform.position.z >= 200) {
            Destroy(this.gameObject);
        } else if (transform.position.z < -200) {
            Destroy(this.gameObject);
        }
    }
	
}
