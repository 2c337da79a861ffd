/*
 * Every 45 frames, spawns the ship prefab tagged "ship" at x = 200, with y from -2 to 2 and z from
 * 12 to 18, using the spawner's rotation.
 */
using UnityEngine;

public class ShipSpawner02: MonoBehaviour {

    private int spawn_counter;
    private int spawn_rate;
    private int range;

    public Transform ship001_prefab;

    void Start () {
        spawn_counter = 0;
        spawn_rate = 45;
    }
	

    void Update () {
        spawn_counter = spawn_counter + 1;
        if (spawn_counter >= spawn_rate) {
            spawn_counter = 0;
            Transform theShip = Instantiate (ship001_prefab, new Vector3(200, Random.Range (-2f, 2f), Random.Range(12f, 18f) ), transform.rotation) as Transform;
            theShip.tag = "ship";
        }
    }
	
}
