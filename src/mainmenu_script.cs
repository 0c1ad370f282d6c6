/*
 * Main menu buttons: Awake sets the stored progress count to 1 when it is missing or 0, so the
 * first level starts unlocked; play shows the loading screen, waits three seconds and loads
 * LevelSelection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainmenu_script : MonoBehaviour {
	public GameObject loading_screen;

	void Awake()
	{
		if (PlayerPrefs.GetInt (Constant.player_pref, 0) == 0) {
			PlayerPrefs.SetInt (Constant.player_pref, 1);
		}
	}
	public void play_function()
	{
		StartCoroutine (play_coroutine ());
	}
	public void more_games_function()
	{
		Application.OpenURL("http://www.google.com");
	}
	public void rateus_function()
	{
		Application.OpenURL("http://www.google.com");
	}
	public IEnumerator play_coroutine()
	{
		loading_screen.SetActive (true);
		yield return new WaitForSeconds (3);
		SceneManager.LoadScene ("LevelSelection");
	}
	public void exit_function()
	{
		Application.Quit ();
	}
}
