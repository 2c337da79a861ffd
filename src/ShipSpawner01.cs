/*
 * Every 20 frames, spawns the ship prefab tagged "ship" at z = -200, with x and y drawn between
 * the given integer bounds and the spawner's own rotation.
 */
using UnityEngine;

public class ShipSpawner01: MonoBehaviour {

    private int spawn_counter;
    private int spawn_rate;
    private int range;

    public Transform ship001_prefab;

    void Start () {
        spawn_counter = 0;
        spawn_rate = 20;
    }
	

    void Update () {
        spawn_counter = spawn_counter + 1;
        if (spawn_counter >= spawn_rate) {
            spawn_counter = 0;
            Transform theShip = Instantiate (ship001_prefab, new Vector3(Random.Range (-20, -100), Random.Range (-5,-10), -200), transform.rotation) as Transform;
            theShip.tag = "ship";
        }
    }
	
}
