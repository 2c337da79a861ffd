/*
 * Animates a flat sprite that turns to face the player and holds its width at 2.4. Every 60 to 89
 * frames it switches among the first four textures of play_texture01, with sound on two of them.
 */
using UnityEngine;

public class Tele: MonoBehaviour {

    private int texture_index;
    private int counter;
    private int rate;
    public Texture2D[]	play_texture01;
    private Transform target;
    private float x_scale;
    public AudioClip 	audio_scream1;

    void Start () {
        texture_index = 0;
        counter = 0;
        rate = Random.Range(60,90);
        x_scale = 2.4f;
        target = GameObject.Find("player").transform;
    }

    void Update () {
        Quaternion newRot = Quaternion.LookRotation(target.transform.position - transform.position);
        Quaternion currRot = transform.localRotation;
        // Keeps the current x and z tilt and takes only the yaw toward the player. The extra 180
        // degrees turns the sprite's front toward them.
        newRot.eulerAngles = new Vector3(currRot.eulerAngles.x, newRot.eulerAngles.y + 180 ,currRot.eulerAngles.z);
        transform.localRotation = newRot;
        transform.localScale = new Vector3(x_scale, transform.localScale.y, transform.localScale.z);
        counter = counter + 1;
        if (counter >= rate) {
            counter = 0;
            rate = Random.Range(60,90);
            // i runs from 1 to Length. With more than four textures, values above 4 match no
            // branch and leave the previous texture showing.
            int i = Random.Range (1, play_texture01.Length + 1);
            if (i == 1) {
                texture_index = 0;
            }
            if (i == 2) { 
                texture_index = 1; 
                // Texture 2 plays audio_scream1 as a one-shot. Texture 3 plays the source's own
                // clip with Play.
                audio.PlayOneShot(audio_scream1);
                audio.pitch = Random.Range(0.9f, 1.1f);
            }
            if (i == 3) { 
                texture_index = 2; 
                audio.Play();
                audio.pitch = Random.Range(0.75f, 1.25f);
            }
            if (i == 4) { texture_index = 3; }
            int k = Random.Range(1, 3);
        }
        // texture_index is always i - 1 for some i no greater than Length, so this lookup stays
        // within the array.
        renderer.material.mainTexture = play_texture01[texture_index];
    }
	
}
