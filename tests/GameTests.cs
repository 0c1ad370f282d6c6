// Tests through the host's scenes and player loop; each asserts what the player sees.
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests {
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so output is captured per test; the static time
	/// scale and enemy count are reset here because statics outlive a test.
	/// </summary>
	public GameTests()
	{
		Console.SetOut(output);
		Time.timeScale = 1;
		Constant.EnemyCount = 0;
	}

	/// <summary>Launches the game, as its ads are set up in Intro, then opens the scene at a stored level.</summary>
	void Open(int level, string scene)
	{
		// The level is stored before Intro loads. The second Load replaces whatever scene Intro
		// scheduled, and Forget drops the output of both loads.
		PlayerPrefs.SetInt(Constant.player_pref, level);
		Host.Load("Intro");
		Host.Load(scene);
		Forget();
	}

	void Forget() => output.GetStringBuilder().Clear();

	/// <summary>
	/// This gives null when the current scene has no object of that name, so Shown then throws
	/// instead of failing an assertion.
	/// </summary>
	static GameObject Find(string name) => SceneManager.objects.Find(o => o.name == name);

	static bool Shown(string name) => Find(name).activeSelf;

	/// <summary>
	/// Names are separated by single spaces, and each name is the assertion message, so a failure
	/// says which object was wrong.
	/// </summary>
	static void Showing(bool shown, string names)
	{
		foreach (var name in names.Split(' ')) {
			Assert.True(shown == Shown(name), name);
		}
	}

	/// <summary>
	/// This gives 0 when no level was ever stored.
	/// </summary>
	static int Stored() => PlayerPrefs.GetInt(Constant.player_pref, 0);

	/// <summary>
	/// The Text read here is the one the host adds to Enemy_Counter.
	/// </summary>
	static string Counter() => Find("Enemy_Counter").GetComponent<Text>().text;

	[Fact]
	public void Launch_goes_from_intro_through_splash_to_the_menu_and_sets_up_the_ads()
	{
		Host.Load("Intro");
		Assert.Equal("Intro", SceneManager.current);
		Assert.Contains("Google ads initialised", output.ToString());
		Assert.Contains("Unity ads initialised", output.ToString());
		Assert.Contains("Banner ad requested", output.ToString());
		Assert.Contains("Interstitial ad requested", output.ToString());
		// "wait 2" runs 20 frames of 0.1 s; the scene is expected to have changed before the
		// command's closing frame returns.
		Host.Run("wait 2");
		Assert.Equal("Splash", SceneManager.current);
		Host.Run("wait 2");
		Assert.Equal("Menu", SceneManager.current);
	}

	[Fact]
	public void Back_from_level_selection_shows_the_loading_screen_then_the_ad_then_the_menu()
	{
		Open(1, "LevelSelection");
		// Run matches the component's method name exactly, so the spelling here must follow the
		// script.
		Host.Run("back_funciton");
		Assert.True(Shown("Loading_Screen"));
		Host.Run("wait 2");
		Assert.Contains("Unity ad shown", output.ToString());
		Assert.Equal("Menu", SceneManager.current);
	}

	[Fact]
	public void Menu_stores_the_first_level_once_and_its_buttons_play_open_the_address_and_quit()
	{
		Open(0, "Menu");
		// Opening with 0 stored expects 1 to be written, while opening with 5 stored expects the 5
		// to be kept.
		Assert.Equal(1, Stored());
		Open(5, "Menu");
		Assert.Equal(5, Stored());
		Host.Run("more_games_function");
		Host.Run("rateus_function");
		// n occurrences of the line split the output into n + 1 pieces, so 2 means both buttons
		// printed it.
		Assert.Equal(2, output.ToString().Split("Opening http://www.google.com").Length - 1);
		var quit = false;
		Application.quitting += () => quit = true;
		Host.Run("exit_function");
		Assert.True(quit);
		Host.Run("play_function");
		Showing(true, "loading_screen");
		Host.Run("wait 3");
		Assert.Equal("LevelSelection", SceneManager.current);
	}

	[Fact]
	public void Level_selection_hides_the_stored_number_of_locks_and_plays_only_the_stored_level()
	{
		// PlayerPrefs survive from earlier tests, so the selected level is reset before the scene
		// loads.
		PlayerPrefs.SetInt(Constant.selected_level, 0);
		Open(3, "LevelSelection");
		// With 3 stored, Lock_1 to Lock_3 are hidden, and Describe lists only the active objects
		// in the order they were made.
		Assert.Equal("[LevelSelection] LevelSelection Lock_4 Lock_5 Lock_6 Lock_7 Lock_8", Host.Describe());
		Host.Run("level_selection_function 2");
		Host.Run("play_level_function");
		Showing(false, "Loading_Screen");
		// Selecting level 2 and pressing play is expected to change nothing: the loading screen
		// stays hidden and the selection stays 0.
		Assert.Equal(0, PlayerPrefs.GetInt(Constant.selected_level, 0));
		Host.Run("level_selection_function 3");
		Assert.Equal(3, PlayerPrefs.GetInt(Constant.selected_level, 0));
		Host.Run("play_level_function");
		Showing(true, "Loading_Screen");
		Host.Run("wait 2");
		Assert.Contains("Interstitial ad shown", output.ToString());
		Assert.Equal("Sniper_GamePlay", SceneManager.current);
	}

	[Fact]
	public void Watching_a_video_raises_the_stored_level_and_hides_one_more_lock_while_there_is_one()
	{
		Open(7, "LevelSelection");
		// With 7 stored, one video gives 8 and hides the last lock. A second video still raises
		// the count to 9 without printing anything.
		Host.Run("watch_rewarded_video_fucntion");
		Assert.Equal(8, Stored());
		Assert.Equal("[LevelSelection] LevelSelection", Host.Describe());
		Host.Run("watch_rewarded_video_fucntion");
		Assert.Equal(9, Stored());
		Assert.Empty(output.ToString());
	}

	[Theory]
	[InlineData(2, "Scout")]
	[InlineData(3, "Ranger")]
	[InlineData(6, "Marine")]
	[InlineData(8, "Scout Ranger Marine")]
	public void Gameplay_shows_the_stored_level_its_enemies_and_the_player_at_their_spawn_points(int level, string enemies)
	{
		Open(level, "Sniper_GamePlay");
		Assert.Equal("Level_" + level, Assert.Single(SceneManager.objects, o => o.activeSelf && o.name.StartsWith("Level_")).name);
		// Contains is a substring test against the three enemy names, and the joined order follows
		// creation order: Scout, Ranger, Marine.
		Assert.Equal(enemies, string.Join(" ", SceneManager.objects.FindAll(o => o.activeSelf && "Scout Ranger Marine".Contains(o.name)).ConvertAll(o => o.name)));
		foreach (var name in (enemies + " SniperPlayer").Split(' ')) {
			// Spawn points come from the host's At, at (x, 0, 10x); for example,
			// SniperPlayer_SpawnPos is at (1, 0, 10). Vector3 equality compares the three fields.
			Assert.Equal(Find(name + "_SpawnPos").transform.position, Find(name).transform.position);
		}
		Showing(true, "SniperPlayer");
		Assert.Equal("Shoot down the enemies", Find("Objective_Panel").GetComponent<Text>().text);
		// "Enemy(Clone)" is the name the stub's Instantiate gives a copy of the Enemy prefab.
		var spawned = Assert.Single(SceneManager.objects, o => o.name == "Enemy(Clone)");
		Assert.Equal(Find("Enemy_Spawner").transform.position, spawned.transform.position);
	}

	[Fact]
	public void The_counter_follows_hits_and_at_the_goal_the_level_completes_two_seconds_later()
	{
		Open(2, "Sniper_GamePlay");
		// The expected counter text has two spaces before the slash; level 2 has a goal of 2.
		Assert.Equal("0  / 2", Counter());
		Host.Run("hit");
		Assert.Equal("1  / 2", Counter());
		Host.Run("hit");
		// Scene time is kept as decimal, so "wait 1.9" is exactly 19 frames, one short of 2 s; the
		// next 0.1 s makes 20 frames, and the level completes.
		Host.Run("wait 1.9");
		Showing(true, "SniperPlayer Pause_button Enemy_Counter");
		Host.Run("wait 0.1");
		Showing(false, "SniperPlayer Pause_button mini_map Enemy_Counter");
		Showing(true, "UICamera level_complete_panel");
		// Completion is expected to reset the static hit count to 0.
		Assert.Equal(0, Constant.EnemyCount);
	}

	[Fact]
	public void Closing_the_objective_shows_the_mini_map()
	{
		Open(1, "Sniper_GamePlay");
		Host.Run("objective_close_fucntion");
		Showing(false, "Objective_Panel");
		Showing(true, "mini_map");
	}

	[Fact]
	public void Pause_stops_scaled_time_and_input_and_each_resume_undoes_its_part()
	{
		Open(1, "Sniper_GamePlay");
		var input = Find("SniperPlayer").GetComponent<FPSInputControllerMobile>();
		Host.Run("pause_panel_function");
		Assert.Contains("Unity ad shown", output.ToString());
		Showing(false, "Pause_button");
		Showing(true, "pause_panel");
		Assert.False(input.enabled);
		// The time scale is compared exactly with the float the pause sets.
		Assert.Equal(0.0001f, Time.timeScale);
		Host.Run("hit");
		// At a scale of 0.0001, 30 frames of 0.1 s advance scaled time by only 0.003 s, so the hit
		// cannot finish the level while paused.
		Host.Run("wait 3");
		Showing(false, "level_complete_panel");
		Host.Run("resume_buttin_function");
		Assert.True(input.enabled);
		Showing(true, "Pause_button");
		Showing(false, "pause_panel");
		Assert.Equal(1, Time.timeScale);
		Host.Run("pause_panel_function");
		// The second resume method is expected to restore time only, leaving the pause panel and
		// button hidden and input off.
		Host.Run("resume_button_function");
		Assert.Equal(1, Time.timeScale);
		Showing(false, "pause_panel Pause_button");
		Assert.False(input.enabled);
	}

	[Fact]
	public void Restart_restores_time_and_reloads_the_level_from_zero_hits_after_the_loading_panel_and_the_ad()
	{
		Open(2, "Sniper_GamePlay");
		Host.Run("hit");
		Host.Run("pause_panel_function");
		// The output is cleared after the pause, so the ad asserted below must come from the
		// restart.
		Forget();
		Host.Run("restart_button_function");
		Assert.Equal(1, Time.timeScale);
		Showing(true, "UICamera loading_panel");
		Host.Run("wait 3");
		Assert.Contains("Unity ad shown", output.ToString());
		Assert.Equal("Sniper_GamePlay", SceneManager.current);
		Showing(false, "UICamera loading_panel pause_panel");
		Assert.Equal("0  / 2", Counter());
	}

	[Fact]
	public void Next_raises_the_stored_level_and_reloads_with_the_next_level_or_the_last()
	{
		Open(1, "Sniper_GamePlay");
		Host.Run("Next_button_function");
		Host.Run("wait 3");
		Assert.Equal(2, Stored());
		Showing(true, "Level_2");
		Assert.Equal("0  / 2", Counter());
		Open(8, "Sniper_GamePlay");
		Host.Run("Next_button_function");
		Host.Run("wait 3");
		Showing(true, "Level_8");
		Assert.Equal("0  / 8", Counter());
	}

	/// <summary>
	/// The third case taps two buttons through params. Only the complete button is expected to
	/// raise the stored level, from 1 to 2.
	/// </summary>
	[Theory]
	[InlineData(2, "complete_Maimenu_button_function")]
	[InlineData(1, "fail_Maimenu_button_function")]
	[InlineData(1, "pause_panel_function", "main_menu_button_function")]
	public void The_menu_buttons_load_the_menu_after_the_loading_panel_and_the_ad(int stored, params string[] taps)
	{
		Open(1, "Sniper_GamePlay");
		foreach (var tap in taps) {
			Host.Run(tap);
		}
		Forget();
		Showing(true, "loading_panel");
		Assert.Equal(1, Time.timeScale);
		Host.Run("wait 3");
		Assert.Contains("Unity ad shown", output.ToString());
		Assert.Equal("Menu", SceneManager.current);
		Assert.Equal(stored, Stored());
	}

	[Fact]
	public void Walking_into_the_trigger_shows_the_complete_panel()
	{
		Open(1, "Sniper_GamePlay");
		// "enter" passes the player's Collider to OnTriggerEnter on every component that has one.
		Host.Run("enter");
		Showing(true, "level_complete_panel");
	}

	[Fact]
	public void The_interstitial_shows_only_once_loaded_and_the_rewarded_video_has_its_placement()
	{
		Open(1, "Intro");
		// The ad manager's static instance gets a new interstitial that is never loaded, so in the
		// stub IsLoaded stays false until RequestInterstitial calls LoadAd.
		admanager.admanager_obj.interstitial = new InterstitialAd("not loaded");
		Host.Run("show_ad");
		Assert.DoesNotContain("Interstitial ad shown", output.ToString());
		Host.Run("RequestInterstitial");
		Host.Run("show_ad");
		Assert.Contains("Interstitial ad shown", output.ToString());
		Host.Run("ShowcompleteRewardedVideo");
		Assert.Contains("Unity ad shown: rewardedVideo", output.ToString());
	}
}
