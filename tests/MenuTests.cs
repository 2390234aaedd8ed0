/*
 * Drives the main menu through `Engine` clicks and frames and checks the results in `PlayerPrefs`,
 * `AudioListener`, sprites, transforms and the loaded level. Most tests start from `MainMenu()`,
 * then click, step frames and assert. The sprite checks compare against `MainMenuScript.spr1`,
 * whose entries stand for the two checkbox states.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Harness
{
	/// <summary>
	/// Loads scene 0 and steps one 0.05 frame, so the menu's state exists before any test reads or
	/// clicks it.
	/// </summary>
	static void MainMenu()
	{
		Engine.Load(0);
		Engine.Frame(0.05f);
	}

	[Fact]
	public void MainMenuShowsBestTimeAndSwitchesSoundOnAtFirstLaunch()
	{
		MainMenu();
		// With no saved "timer", the best time renders as "0:00".
		Assert.Equal("0:00", Get<TextMesh>("best").text);
		Assert.Equal(1, PlayerPrefs.GetInt("sounds"));
		Assert.Equal(1, AudioListener.volume);
		var sprites = Get<MainMenuScript>("Main Camera").spr1;
		Assert.Same(sprites[0], Get<SpriteRenderer>("checkbox").sprite);
		Assert.Same(sprites[1], Get<SpriteRenderer>("checkbox2").sprite);
	}

	[Fact]
	public void MainMenuWithASavedBestLeavesSoundAsSaved()
	{
		// 75 saved seconds are expected to render as 1 minute 15 seconds, "1:15".
		PlayerPrefs.SetFloat("timer", 75);
		PlayerPrefs.SetInt("jr", 1);
		MainMenu();
		Assert.Equal("1:15", Get<TextMesh>("best").text);
		// No "sounds" pref is set in this test, and volume ends at 0.
		Assert.Equal(0, AudioListener.volume);
		Assert.Same(Get<MainMenuScript>("Main Camera").spr1[1], Get<SpriteRenderer>("checkbox").sprite);
	}

	[Fact]
	public void TogglesFlipPrefsAndCheckboxes()
	{
		MainMenu();
		var sprites = Get<MainMenuScript>("Main Camera").spr1;
		Engine.Click(5, 1);
		Engine.Frame(0.05f);
		Assert.Equal(1, PlayerPrefs.GetInt("jr"));
		Assert.Same(sprites[1], Get<SpriteRenderer>("checkbox").sprite);
		Engine.Click(5, 2);
		Engine.Frame(0.05f);
		Assert.Equal(0, PlayerPrefs.GetInt("sounds"));
		Assert.Same(sprites[0], Get<SpriteRenderer>("checkbox2").sprite);
		Assert.Equal(0, AudioListener.volume);
		// One play is counted for each of the two toggle clicks.
		Assert.Equal(2, Get<AudioSource>("Main Camera").plays);
	}

	[Fact]
	public void PlayFadesTheCoverInThenLoadsLevelOne()
	{
		MainMenu();
		Engine.Click(0, 0);
		Engine.Frame(0.05f);
		// One frame after Play, the cover sits at local y 0 and "options" has moved to y 900.
		Assert.Equal(0, Find("bp_loading").transform.localPosition.y);
		Assert.Equal(900, Find("options").transform.position.y);
		// The load comes after about 0.55 s and by about 1.15 s, so it waits for the fade.
		Run(0.5f);
		Assert.Equal(0, Application.loadedLevel);
		Run(0.6f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("Hero"));
	}

	[Fact]
	public void ExitSaysGoodLuckIgnoresFurtherClicksAndQuits()
	{
		MainMenu();
		Engine.Click(5, -4);
		Engine.Frame(0.05f);
		Assert.Equal("Good luck!", Get<TextMesh>("best_t 1").text);
		// This click would start Play; level 0 staying loaded after quit shows it was ignored.
		Engine.Click(0, 0);
		Run(1.1f);
		Assert.True(Engine.quit);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectOpensClosesAndLoadsTheClickedLevel()
	{
		MainMenu();
		var panel = Find("menu_level").transform;
		// This level click comes while the panel is closed, and no level loads.
		Engine.Click(20, 0);
		Run(0.1f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Click(10, 0);
		Engine.Frame(0.05f);
		// Two frames are needed for the panel to reach y 100.
		Engine.Frame(0.05f);
		Assert.Equal(100, panel.position.y);
		Engine.Click(20, 95);
		Engine.Frame(0.05f);
		Assert.Equal(0, panel.position.y);
		Engine.Click(10, 0);
		Engine.Frame(0.05f);
		Engine.Click(20, 100);
		Engine.Frame(0.05f);
		Assert.Equal(1, Application.loadedLevel);
		// The menu is reloaded so the exit click below starts from a closed panel.
		MainMenu();
		Engine.Click(10, -2);
		Engine.Frame(0.05f);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelIconsAreNamedByLevelNumber()
	{
		Engine.Build(() =>
		{
			var icon = Engine.Prefab("icon");
			icon.tag = "button";
			var levels = Make("levels", 3, 0, 0, typeof(LevelGeneration)).GetComponent<LevelGeneration>();
			(levels.LevelIcon, levels.LevelCount, levels.StartName) = (icon, 7, 4);
		});
		var parent = Find("levels").transform;
		for (int level = 4; level <= 10; level++)
		{
			Assert.Same(parent, Find("" + level).transform.parent);
			Assert.Equal("button", Find("" + level).tag);
		}
		Assert.Null(Find("11"));
		// No object keeps the prefab's name "icon", so each copy is renamed.
		Assert.Null(Find("icon"));
	}

	[Fact]
	public void RunningMenuCharacterTurnsAt12AndMinus11()
	{
		MainMenu();
		var runner = Find("runner");
		float min = 0, max = 0;
		// 160 frames of 0.05 is 8 s, time for the runner to turn at both ends.
		for (int i = 0; i < 160; i++)
		{
			Engine.Frame(0.05f);
			min = System.Math.Min(min, runner.transform.position.x);
			max = System.Math.Max(max, runner.transform.position.x);
		}
		Assert.InRange(max, 12, 12.5f);
		Assert.InRange(min, -11.5f, -11);
		Assert.True(Child(runner, "skin").GetComponent<Animation>().IsPlaying("orc_walk"));
	}
}
