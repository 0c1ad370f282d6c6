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
}
