/*
 * Sets up a gameplay level from the stored progress count. Awake reads the count, and Start keeps
 * the enemy squad for that level, moves it to its spawn point, fills the objective text, and
 * activates and places the sniper player.
 */
using UnityEngine;
using UnityEngine.UI;

public class level_handler : MonoBehaviour {

	public GameObject SniperPlayer;
	public GameObject Scout;
	public GameObject Ranger;
	public GameObject Marine;

	public GameObject SniperPlayer_SpawnPos;
	public GameObject Scout_SpawnPos;
	public GameObject Ranger_SpawnPos;
	public GameObject Marine_SpawnPos;


	public int Enemy_Count;
	public Text Objective_Text;
	public string ObjText_value;
	public GameObject Objective_Panel;
	public int player_pref;
	public GameObject Pause_button;
	public GameObject Enemy_Counter;
	public GameObject MiniMap;

	void Awake()
	{
		player_pref = PlayerPrefs.GetInt (Constant.player_pref, 0);
	}
	void Start () {
		// Levels pair up by count: 1 and 2 keep Scout, 3 and 4 Ranger, 5 and 6 Marine, and the
		// other two squads are deactivated.
		if (player_pref == 1 || player_pref == 2) {
			Ranger.SetActive (false);
			Marine.SetActive (false);
			Scout.transform.position = Scout_SpawnPos.transform.position;
			print (Scout.transform.position.ToString ());
			print (Scout_SpawnPos.transform.position);
		} else if (player_pref == 3 || player_pref == 4) {
			Scout.SetActive (false);
			Marine.SetActive (false);
			Ranger.transform.position = Ranger_SpawnPos.transform.position;
		} else if (player_pref == 5 || player_pref == 6) {
			Scout.SetActive (false);
			Ranger.SetActive (false);
			Marine.transform.position = Marine_SpawnPos.transform.position;
		} else {
			Scout.transform.position = Scout_SpawnPos.transform.position;
			Ranger.transform.position = Ranger_SpawnPos.transform.position;
			Marine.transform.position = Marine_SpawnPos.transform.position;
		}
		Objective_Text.text = ObjText_value;
		SniperPlayer.SetActive (true);
		SniperPlayer.transform.position = SniperPlayer_SpawnPos.transform.position;
	}
}
