/*
 * Makes sure a GameManager exists, creating one from the prefab when no clone is found by name.
 * Then places the player at the position and rotation stored there and starts its audio.
 */
using UnityEngine;

public class PlayerSpawn : MonoBehaviour {

    public GameManager	manager01_prefab;

    void Start () {
        if (GameObject.Find("_GameManager_prefab(Clone)") == null) {
            GameManager theGameManager = Instantiate(manager01_prefab, transform.position, transform.rotation) as GameManager;
            theGameManager.tag = "manager";
        }
        transform.position = GameManager.managerInstance.player_position;
        transform.localEulerAngles = GameManager.managerInstance.player_rotation;
        audio.Play();
    }

}
