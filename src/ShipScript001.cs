/*
 * Moves a ship straight along its local negative z at a fixed whole-number speed. When it starts,
 * it plays one of five sounds at a random pitch. It destroys the ship once it leaves the square
 * from -200 to 200 in world x and z.
 */
using UnityEngine;

public class ShipScript001: MonoBehaviour {
	
    private int			spd;
    public AudioClip 	audio01;
    public AudioClip 	audio02;
    public AudioClip 	audio03;
    public AudioClip 	audio04;
    public AudioClip 	audio05;
 
    void Start () {
        // Gives 1 to 3 units per frame, because the int form of Random.Range excludes the upper
        // value.
        spd = Random.Range(1, 4);
        audio.pitch = Random.Range(0.8f, 1.2f);
        // Gives 1 to 5, one value for each case below.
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
        // Translate uses local space by default, so the direction follows the ship's rotation,
        // while the bounds below test its world position.
        transform.Translate(0, 0, -spd);
        if (transform.position.x < -200) {
            Destroy(this.gameObject);
        } else if (transform.position.x >= 200) {
            Destroy(this.gameObject);
        } else if (transform.position.z >= 200) {
            Destroy(this.gameObject);
        } else if (transform.position.z < -200) {
            Destroy(this.gameObject);
        }
    }
	
}
