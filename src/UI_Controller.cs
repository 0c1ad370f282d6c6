/*
 * Runs the in-level HUD and menus: each frame it compares the static Constant.EnemyCount with the
 * saved level's goal in EnemyCounter and, when they match, swaps the gameplay view for the
 * level-complete panel. Pausing lowers Time.timeScale and disables FPSInputControllerMobile, and
 * resume_buttin_function restores both. Leaving a level goes through two coroutines that show the
 * loading panel, wait, call the ad manager and load a scene. Before leaving a completed level, the
 * PlayerPrefs level number is raised so the next gameplay load reads the following goal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_Controller : MonoBehaviour
{
    public GameObject Objective_Panel;
    public GameObject pause_panel;
    public GameObject loading_panel;
    public GameObject level_complete_panel;
    public GameObject level_fail_panel;
    public GameObject mini_map;

    public int player_perf;

    public GameObject human_traffic;
    public GameObject car_traffic;
    public GameObject user_controls;

    public Text EnemyCount_Text;
    public int[] EnemyCounter;
    public int playerpref;

    public GameObject SniperPlayer;
    public GameObject UICamera;
    public GameObject Pause_button;
    public GameObject Enemy_Counter;

    private void Awake()
    {

        // The saved level number is 1-based; Update indexes EnemyCounter with it minus one, so
        // level 3 reads EnemyCounter[2]; past the last level it reads the last goal. Each run of a
        // level counts its hits from zero.
        playerpref = Mathf.Min(PlayerPrefs.GetInt(Constant.player_pref,0), EnemyCounter.Length);
        Constant.EnemyCount = 0;
    }
    private void Update()
    {
        // Shows hits over goal, for example "4  / 10" when four of ten are down.
        EnemyCount_Text.text = Constant.EnemyCount +"  / " +EnemyCounter[playerpref-1];


        // The test is equality, so completion starts only when the count lands exactly on the
        // goal.
        if (Constant.EnemyCount == EnemyCounter[playerpref-1])
        {

            StartCoroutine(LevelComplete_Coroutine());
        }
     
    }

    public IEnumerator LevelComplete_Coroutine()
    {
        // This wait runs on scaled time, so it stalls while the game is paused.
        yield return new WaitForSeconds(2);
        SniperPlayer.SetActive(false);
        Pause_button.SetActive(false);
        mini_map.SetActive(false);
        Enemy_Counter.SetActive(false);
        UICamera.SetActive(true);
        level_complete_panel.SetActive(true);
        Constant.EnemyCount = 0;
    }
    public void objective_close_fucntion()
    {
        Objective_Panel.SetActive(false);
        mini_map.SetActive(true);
    }

    public void pause_panel_function()
    {
        admanager.admanager_obj.ad_calling_function();
        Pause_button.SetActive(false);
        SniperPlayer.GetComponent<FPSInputControllerMobile>().enabled = false;
        pause_panel.SetActive(true);
        // The scale is near zero rather than zero, so scaled WaitForSeconds waits barely advance.
        Time.timeScale = 0.0001f;
    }

    public void complete_Maimenu_button_function()
    {
        player_perf = PlayerPrefs.GetInt(Constant.player_pref, 0);
        // Raises the saved level, for example from 3 to 4, so the next gameplay load reads
        // EnemyCounter[3].
        PlayerPrefs.SetInt(Constant.player_pref, player_perf + 1);
        StartCoroutine(Mainmenu_coroutine());
    }

    public void fail_Maimenu_button_function()
    {
        StartCoroutine(Mainmenu_coroutine());
    }

    public void resume_buttin_function()
    {
        SniperPlayer.GetComponent<FPSInputControllerMobile>().enabled = true;
        Pause_button.SetActive(true);
        pause_panel.SetActive(false);
        Time.timeScale = 1;
    }

    public void restart_button_function()
    {
        UICamera.SetActive(true);
        // Time is restored first because the reload's three-second wait uses scaled time, and at
        // the pause rate it would last about 30000 seconds.
        Time.timeScale = 1;
        StartCoroutine(Reload_scene_coroutine());
    }

    public void OnTriggerEnter(Collider other)
    {
        // Any collider entering this object's trigger shows the panel, whatever it is.
        level_complete_panel.SetActive(true);
    }

    public void Next_button_function()
    {
        player_perf = PlayerPrefs.GetInt(Constant.player_pref, 0);
        // This is the same increment as the menu path, but it reloads the gameplay scene so play
        // goes on at the next level.
        PlayerPrefs.SetInt(Constant.player_pref, player_perf + 1);
        StartCoroutine(Reload_scene_coroutine());
    }

    /// <summary>
    /// Unlike resume_buttin_function, this leaves the input component and the pause button as they
    /// were.
    /// </summary>
    public void resume_button_function()
    {
        Time.timeScale = 1;
        pause_panel.SetActive(false);
    }

    public void main_menu_button_function()
    {
        Time.timeScale = 1;
        StartCoroutine(Mainmenu_coroutine());
    }

    public IEnumerator Mainmenu_coroutine()
    {
        Pause_button.SetActive(false);
        Enemy_Counter.SetActive(false);
        mini_map.SetActive(false);
        // The loading panel covers the three-second wait before the ad call and the scene load.
        loading_panel.SetActive(true);
        yield return new WaitForSeconds(3);
        admanager.admanager_obj.ad_calling_function();
        SceneManager.LoadScene("Menu");
    }

    public IEnumerator Reload_scene_coroutine()
    {
        Pause_button.SetActive(false);
        Enemy_Counter.SetActive(false);
        mini_map.SetActive(false);
        loading_panel.SetActive(true);
        yield return new WaitForSeconds(3);
        admanager.admanager_obj.ad_calling_function();
        SceneManager.LoadScene("Sniper_GamePlay");
    }
}
