using UnityEngine;

public class spawn_enemy : MonoBehaviour {

	public GameObject enemy;
	// Use this for initialization
	void Start () {
		// Spawns one enemy at this object's position with no rotation.
		Instantiate (enemy, gameObject.transform.position, Quaternion.identity);
	}
}
