/*
 * Plays audio01 at random intervals counted in frames: the first after 640 to 1079 frames, each
 * later one after 640 to 1279.
 */
using UnityEngine;

public class PeeAlien : MonoBehaviour {

    public AudioClip audio01;
    private int counter;
    private int rate;
	
    void Start () {
        counter = 0;
        rate = Random.Range(640, 1080);
    }
	
    void Update () {
        counter = counter + 1;
        if (counter >= rate) {
            counter = 0;
            rate = Random.Range(640, 1280);
            audio.PlayOneShot (audio01);
        }
    }

}
