/*
 * Once the player comes within 2 units, stores the arrival position and rotation in GameManager
 * and then loads scene gotoScene, so the next scene's PlayerSpawn can read that pose.
 */
using UnityEngine;

public class SceneGoTo : MonoBehaviour {

    public int gotoScene;
    private Transform player;

    public Vector3 new_player_position;
    public Vector3 new_player_rotation;

    void Start () {
        player = GameObject.Find("player").transform;
    }
    
    void Update () {
        float dist = Vector3.Distance(transform.position, player.transform.position);
        if (dist <= 2) {
            GameManager.managerInstance.player_position = new_player_position;
            GameManager.managerInstance.player_rotation = new_player_rotation;
            Application.LoadLevel(gotoScene);
        }
    }

}
