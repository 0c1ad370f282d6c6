// One test a job, through the host's scenes and player loop; each asserts what the player sees.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests {
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		Time.timeScale = 1;
		Constant.EnemyCount = 0;
	}

	/// <summary>Launches the game, as its ads are set up in Intro, then opens the scene at a stored level.</summary>
	void Open(int level, string scene)
	{
		PlayerPrefs.SetInt(Constant.player_pref, level);
		Host.Load("Intro");
		Host.Load(scene);
		output.GetStringBuilder().Clear();
	}

	static GameObject Find(string name) => SceneManager.objects.Find(o => o.name == name);

	static bool Shown(string name) => Find(name).activeSelf;

	[Fact]
	public void Launch_goes_from_intro_through_splash_to_the_menu_and_sets_up_the_ads()
	{
		Host.Load("Intro");
		Assert.Equal("Intro", SceneManager.current);
		Assert.Contains("Google ads initialised", output.ToString());
		Assert.Contains("Unity ads initialised", output.ToString());
		Assert.Contains("Banner ad requested", output.ToString());
		Assert.Contains("Interstitial ad requested", output.ToString());
		Host.Run("wait 2");
		Assert.Equal("Splash", SceneManager.current);
		Host.Run("wait 2");
		Assert.Equal("Menu", SceneManager.current);
	}

	[Fact]
	public void Back_from_level_selection_shows_the_loading_screen_then_the_ad_then_the_menu()
	{
		Open(1, "LevelSelection");
		Host.Run("back_funciton");
		Assert.True(Shown("Loading_Screen"));
		Host.Run("wait 2");
		Assert.Contains("Unity ad shown", output.ToString());
		Assert.Equal("Menu", SceneManager.current);
	}
}
