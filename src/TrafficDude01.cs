/*
 * Moves a flat, camera-facing pedestrian around its spawn spot. It walks in a straight line toward
 * a random destination, waits there for a random number of frames, then picks a new destination
 * offset from where it stands. Destinations are clamped to a box of x from -50 to -1 and z from -9
 * to 7. Start picks one of ten idle and walk texture pairs, and every timer counts Update calls.
 * Voice lines play on their own timer whether walking or idle. Footsteps play only while walking.
 */
using UnityEngine;

public class TrafficDude01 : MonoBehaviour {

    private int 		walking;
    private int 		step_counter;
    private int 		step_rate;
    private int 		voice_counter;
    private int 		voice_rate;
    private int 		range;
    private int 		stop_counter;
    private int 		stop_counterNeeded;
    private float 		texture_spd;
    private float 		spd;

    private Transform 	target;
    /// <summary>
    /// These arrays hold the texture pair in use and are replaced in Start. The idle state shows
    /// only element 0.
    /// </summary>
    public Texture2D[]	idle_texture;
    public Texture2D[]	walk_texture;

    public Texture2D[]	idle_texture01;
    public Texture2D[]	idle_texture02;
    public Texture2D[]	idle_texture03;
    public Texture2D[]	idle_texture04;
    public Texture2D[]	idle_texture05;
    public Texture2D[]	idle_texture06;
    public Texture2D[]	idle_texture07;
    public Texture2D[]	idle_texture08;
    public Texture2D[]	idle_texture09;
    public Texture2D[]	idle_texture10;

    public Texture2D[]	walk_texture01;
    public Texture2D[]	walk_texture02;
    public Texture2D[]	walk_texture03;
    public Texture2D[]	walk_texture04;
    public Texture2D[]	walk_texture05;
    public Texture2D[]	walk_texture06;
    public Texture2D[]	walk_texture07;
    public Texture2D[]	walk_texture08;
    public Texture2D[]	walk_texture09;
    public Texture2D[]	walk_texture10;

    public AudioClip 	audio_footstep01;
    public AudioClip 	audio_voice01;
    public AudioClip 	audio_voice02;
    public AudioClip 	audio_voice03;
    public AudioClip 	audio_voice04;
    public AudioClip 	audio_voice05;
    public AudioClip 	audio_voice06;

    private Vector3 destination;

    void Start () {
        target = GameObject.Find("player").transform;
        walking = 1;
        step_counter = 0;
        step_rate = 40;
        stop_counter = 0;
        // Frames to wait at each destination, 0 to 119.
        stop_counterNeeded = Random.Range(0,120);
        voice_counter = 0;
        voice_rate = Random.Range(60,240);
        texture_spd = 6;
        // Distance moved per frame by MoveTowards.
        spd = Random.Range(0.02f, 0.03f);
        // range is 1 to 9 and sets the spread of every destination. The x offset runs from
        // -3·range to 3·range - 1 and the z offset from -range to range - 1, so range 4 gives x
        // -12 to 11 and z -4 to 3.
        range = Random.Range(1, 10);
        destination = new Vector3(transform.position.x + Random.Range(-range * 3, range * 3) ,transform.position.y, transform.position.z + Random.Range(-range, range));

        // i is 1 to 10 and each value has a branch, so both arrays are always replaced.
        int i = Random.Range(1, 11);
        if (i == 1) {
            idle_texture = idle_texture01;
            walk_texture = walk_texture01;
        }
        if (i == 2) {
            idle_texture = idle_texture02;
            walk_texture = walk_texture02;
        }
        if (i == 3) {
            idle_texture = idle_texture03;
            walk_texture = walk_texture03;
        }
        if (i == 4) {
            idle_texture = idle_texture04;
            walk_texture = walk_texture04;
        }
        if (i == 5) {
            idle_texture = idle_texture05;
            walk_texture = walk_texture05;
        }
        if (i == 6) {
            idle_texture = idle_texture06;
            walk_texture = walk_texture06;
        }
        if (i == 7) {
            idle_texture = idle_texture07;
            walk_texture = walk_texture07;
        }
        if (i == 8) {
            idle_texture = idle_texture08;
            walk_texture = walk_texture08;
        }
        if (i == 9) {
            idle_texture = idle_texture09;
            walk_texture = walk_texture09;
        }
        if (i == 10) {
            idle_texture = idle_texture10;
            walk_texture = walk_texture10;
        }
    }

    void Update () {
        transform.LookAt(transform.position + target.transform.rotation * Vector3.forward);
        // The move happens before the clamp below, so when a new destination lands outside the
        // box, the first step heads toward the unclamped point.
        transform.position = Vector3.MoveTowards(transform.position, destination, spd);
        // Only the destination is clamped, never the pedestrian's own position.
        if (destination.z <= -9) {
            destination.z = -9;
        }
        if (destination.z >= 7) {
            destination.z = 7;
        }
        if (destination.x <= -50) {
            destination.x = -50;
        }
        if (destination.x >= -1) {
            destination.x = -1;
        }
        float npcDist = Vector3.Distance(transform.position, destination);
        // Being within 0.1 units counts as arrived. If stop_counterNeeded is 0, the counter
        // reaches 1 on the first arrived frame and a new destination is drawn at once.
        if (npcDist <= 0.1f) {
            walking = -1;
            stop_counter = stop_counter + 1;
            if (stop_counter >= stop_counterNeeded) {
                stop_counter = 0;
                stop_counterNeeded = Random.Range(0,120);
                // The offset is taken from the current position, so the pedestrian keeps drifting
                // within the box instead of returning to its start.
                destination = new Vector3(transform.position.x + Random.Range(-range * 3, range * 3) ,transform.position.y, transform.position.z + Random.Range(-range, range));
                walking = 1;
            }
        }
        voice_counter = voice_counter + 1;
        // The first voice line comes after 60 to 239 frames, and later ones after 60 to 599. Each
        // picks one of six clips at a pitch from 0.5 to 1.5.
        if (voice_counter >= voice_rate) {
            voice_counter = 0;
            voice_rate = Random.Range(60, 600);
            audio.pitch = Random.Range(0.5f, 1.5f);
            int i = Random.Range(1, 7);
            switch (i) {
                case 1:
                    audio.PlayOneShot(audio_voice01);
                    break;
                case 2:
                    audio.PlayOneShot(audio_voice02);
                    break;
                case 3:
                    audio.PlayOneShot(audio_voice03);
                    break;
                case 4:
                    audio.PlayOneShot(audio_voice04);
                    break;
                case 5:
                    audio.PlayOneShot(audio_voice05);
                    break;
                case 6:
                    audio.PlayOneShot(audio_voice06);
                    break;
            }
        }
        if (walking == 1) {
            // Six animation frames per second, looped by the modulo over walk_texture.
            int j = (int)(Time.time * texture_spd) % walk_texture.Length;
            renderer.material.mainTexture = walk_texture[j];
            step_counter = step_counter + 1;
            if (step_counter >= step_rate) {
                step_counter = 0;
                // Each footstep resets the shared source's pitch to 0.7 to 0.9, replacing the
                // voice pitch.
                audio.pitch = Random.Range(0.7f, 0.9f);
                audio.PlayOneShot(audio_footstep01);
            }
        } else {
            renderer.material.mainTexture = idle_texture[0];
        }
    }
    
}
