/*
 * Drives a flat, camera-facing NPC that uses a NavMeshAgent to walk between six waypoints set in
 * the inspector, showing walk or idle textures and playing footsteps while it moves. Every timer
 * counts Update calls, not seconds. The integer flags walking and pause use 1 for on and -1 for
 * off. A voice line heard within 3 units of the player sets pause, which stops walking for
 * pause_duration frames. Reaching a waypoint idles the agent until new_nav_rate frames pass and a
 * new waypoint index is drawn.
 */
using UnityEngine;

public class NPC001 : MonoBehaviour {

    private int nav_target;
    private int new_nav_counter;
    private int new_nav_rate;
    private int walking;
    private int pause;
    private int step_counter;
    private int step_rate;
    private int voice_counter;
    private int voice_rate;
    private int pause_counter;
    private int pause_duration;
    private float texture_spd;

    private Transform target;
    public Transform nav_targetA;
    public Transform nav_targetB;
    public Transform nav_targetC;
    public Transform nav_targetD;
    public Transform nav_targetE;
    public Transform nav_targetF;
    private NavMeshAgent agent;
    public Texture2D[]	idle_texture01;
    public Texture2D[]	walk_texture01;
    public AudioClip 	audio_footstep01;
    public AudioClip 	audio_voice01;

    void Start () {
        target = GameObject.Find("player").transform;
        agent = GetComponent<NavMeshAgent>();
        // Random.Range with ints excludes the upper bound, so this yields 0 to 5, one of the six
        // waypoints.
        nav_target = Random.Range(0, 6);
        new_nav_counter = 0;
        // Frames to wait at a reached waypoint, 180 to 479. A new value is drawn with each new
        // waypoint.
        new_nav_rate = Random.Range(180, 480);
        walking = -1;
        pause = -1;
        step_counter = 0;
        step_rate = 40;
        // Starting at 150 against a rate of 480 means the first voice line plays after 330 frames
        // near the player instead of 480.
        voice_counter = 150;
        voice_rate = 480;
        pause_counter = 0;
        pause_duration = 180;
        texture_spd = 6;
    }
	
    void Update () {
        // Turns the NPC to face the same way the player faces rather than toward the player, so
        // the flat sprite stays parallel to the player's view.
        transform.LookAt(transform.position + target.transform.rotation * Vector3.forward);
        if (walking == 1) {
            agent.speed = 2f;
            // Time.time times 6 gives six frames per second. At 2.5 s with four textures, 15 % 4
            // picks index 3.
            int i = (int)(Time.time * texture_spd) % walk_texture01.Length;
            renderer.material.mainTexture = walk_texture01[i];
            step_counter = step_counter + 1;
            if (step_counter >= step_rate) {
                step_counter = 0;
                audio.pitch = Random.Range(0.2f, 0.3f);
                audio.PlayOneShot(audio_footstep01);
            }
        } else {
            agent.speed = 0f;
            renderer.material.mainTexture = idle_texture01[0];
        }
        float npcDist = Vector3.Distance(transform.position, target.transform.position);
        if (npcDist < 3) {
            voice_counter = voice_counter + 1;
            if (voice_counter >= voice_rate) {
                voice_counter = 0;
                audio.pitch = 1f;
                audio.PlayOneShot(audio_voice01);
                // Stops walking. The pause block below counts down and turns walking back on after
                // pause_duration frames.
                pause = 1;
                walking = -1;
            }
        }
        if (pause == 1) {
            pause_counter = pause_counter + 1;
            if (pause_counter >= pause_duration) {
                pause_counter = 0;
                pause = -1;
                walking = 1;
            }
        }
        // The destination is set again every frame. A nav_target outside 0 to 5 sets no
        // destination.
        switch(nav_target) {
            case 0:
                agent.SetDestination (nav_targetA.transform.position);
                break;
            case 1:
                agent.SetDestination (nav_targetB.transform.position);
                break;
            case 2:
                agent.SetDestination (nav_targetC.transform.position);
                break;
            case 3:
                agent.SetDestination (nav_targetD.transform.position);
                break;
            case 4:
                agent.SetDestination (nav_targetE.transform.position);
                break;
            case 5:
                agent.SetDestination (nav_targetF.transform.position);
                break;
        }
        // This check runs after the pause block, so if the agent has no distance left, a walking =
        // 1 set there is cleared again in the same frame. The newly drawn index can repeat the
        // current waypoint.
        if (agent.remainingDistance == 0) {
            walking = -1;
            new_nav_counter = new_nav_counter + 1;
            if (new_nav_counter >= new_nav_rate) {
                new_nav_counter = 0;
                new_nav_rate = Random.Range(180, 480);
                nav_target = Random.Range(0, 6);
            }
        } else if(pause == -1) {
            walking = 1;
        }
    }
    
}
