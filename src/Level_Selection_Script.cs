/*
 * Hides one lock overlay per stored progress step; a level button arms play only for the level
 * equal to that count, and play or back shows the loading screen, waits two seconds, calls the ad
 * manager, then loads a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level_Selection_Script : MonoBehaviour {


	public int player_pref;
	public GameObject Loading_Screen;
	public GameObject[] level_lock;
	public bool level_check;

	void Awake()
	{
		player_pref = PlayerPrefs.GetInt (Constant.player_pref, 0);
		unlock_level (player_pref);
	}
	public void play_level_function()
	{
		
			if (level_check) {
				StartCoroutine (playlevel_coroutine ());
		}
	}
	public void watch_rewarded_video_fucntion()
	{
		player_pref = PlayerPrefs.GetInt (Constant.player_pref, 0);
		PlayerPrefs.SetInt (Constant.player_pref,player_pref+1);
		player_pref = PlayerPrefs.GetInt (Constant.player_pref, 0);
		unlock_level (player_pref);
	}
	public void back_funciton()
	{
		StartCoroutine (back_coroutine ());
	}

	public void unlock_level(int playerpref)
	{
		// With progress 3, locks 0 to 2 are hidden; the Length bound stops a larger count from
		// indexing past the array.
		for (int i = 0; i < playerpref && i < level_lock.Length; i++) {
			level_lock [i].SetActive (false);
		}
	}

	public void level_selection_function(int level_number)
	{
		player_pref = PlayerPrefs.GetInt (Constant.player_pref, 0);
		// With progress 3, only level 3 is stored as selected; any other number just prints a
		// message.
		if (player_pref == level_number) {
			PlayerPrefs.SetInt (Constant.selected_level, player_pref);
			level_check = true;

		} else {
			print ("watch video to unlock this level..");
		}


	}

	public IEnumerator playlevel_coroutine()
	{
		// Cleared first so another press during the wait cannot start a second load.
		level_check = false;
		Loading_Screen.SetActive (true);
		yield return new WaitForSeconds (2);
		admanager.admanager_obj.show_ad ();
		SceneManager.LoadScene ("Sniper_GamePlay");
	}
	public IEnumerator back_coroutine()
	{
		Loading_Screen.SetActive (true);
		yield return new WaitForSeconds (2);
		admanager.admanager_obj.ad_calling_function ();
		SceneManager.LoadScene ("Menu");
	}
}
