using UnityEngine;
using UnityEngine.SceneManagement;

public class Levels_manager : MonoBehaviour {

	public GameObject[] levels;
	public int player_pref;
	public GameObject prop_camera;




	void Awake()
	{
		player_pref = PlayerPrefs.GetInt (Constant.player_pref, 0);
	}
	void Start () {
		// Stored value n activates levels[n - 1], so 1 maps to the first entry; past the last level, the last one.
		levels [Mathf.Min (player_pref, levels.Length) - 1].SetActive (true);
	}
}
