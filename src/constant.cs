/*
 * Holds PlayerPrefs key strings such as player_pref and selected_level, plus static int counters
 * shared through the class without an instance.
 */
using UnityEngine;

public class Constant : MonoBehaviour {
	public static string player_pref = "player_pref";
	public static string earned_coin = "earned_coin";
	public static string selected_level = "selected_level";
	public static string no_of_try = "no_of_try";

	public static int pickup_count;
	public static int drop_count;
	public static int check;
	public static int EnemyCount;
}
