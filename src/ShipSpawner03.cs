/*
 * Every 8 frames, spawns the ship prefab tagged "ship" at z = -200, choosing between two height
 * bands.
 */
using UnityEngine;

public class ShipSpawner03 : MonoBehaviour {

    private int spawn_counter;
    private int spawn_rate;
    private int range;

    public Transform ship001_prefab;

    void Start () {
        spawn_counter = 0;
        spawn_rate = 8;
    }

    void Update () {
        spawn_counter = spawn_counter + 1;
        if (spawn_counter >= spawn_rate) {
            spawn_counter = 0;
            // i is 1 to 4. A roll of 4, one in four, uses the y bounds 7 and 4. Rolls of 1 to 3
            // use the bounds -5 and -15.
            int i = Random.Range(1,5);
            if (i == 4) {
                Transform theShip = Instantiate (ship001_prefab, new Vector3(Random.Range (1, -11), Random.Range (7, 4), -200), transform.rotation) as Transform;
                theShip.tag = "ship";
            } 
            if (i == 1 || i == 2 || i == 3) {
                Transform theShip = Instantiate (ship001_prefab, new Vector3(Random.Range (1, -11), Random.Range (-5,-15), -200), transform.rotation) as Transform;
                theShip.tag = "ship";
            }
        }
    }
	
}
