/*
 * Finds the GameManager by object name on first access, caches it, and holds the stored player
 * position and rotation.
 */
using UnityEngine;


public class GameManager : MonoBehaviour {
	#region Singleton
    private static GameManager _instance;
  
    public static GameManager managerInstance {
        get {
            if (_instance == null)
                _instance = GameObject.Find("_GameManager_prefab(Clone)").GetComponent<GameManager>();
			
            return _instance;
        }
    }
    #endregion
	
	public Vector3 player_position;
	public Vector3 player_rotation;
}
