using UnityEngine;

public class spawn_enemy : MonoBehaviour {

	public GameObject enemy;
	// Use this for initialization
	void Start () {
		GameObject enemy_obj = null;
		// Spawns one enemy at this object's position with no rotation.
		enemy_obj = Instantiate (enemy, gameObject.transform.position, Quaternion.identity);
	}
}
