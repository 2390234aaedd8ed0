/*
 * Drives the level's scripts through the engine and asserts what they leave: positions, angles,
 * timings, texts, prefs and which objects remain. Most tests load scene 1 with one frame, then
 * step 0.05 s frames while setting Input, clicking or sending messages, so timing bounds allow a
 * frame's slack. Objects made by hand outside a scene build wake at once. Shots counts the Attack
 * messages reaching its object; RiseTime steps until a tower climbs past y -3.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Harness
{
	// Counts the Attack messages that reach its object.
	class Shots : MonoBehaviour
	{
		public int count;

		public void Attack() => count++;
	}

	static float RiseTime(GameObject tower)
	{
		// Steps at most 400 frames, 20 s, while the tower is at or below y -3, and returns the
		// global Time.time. A tower that has already risen returns at once, so calls made in turn
		// give absolute rise times whose differences are the gaps.
		for (int i = 0; i < 400 && tower.transform.position.y <= -3; i++) Engine.Frame(0.05f);
		return Time.time;
	}

	[Fact]
	public void HeroWalksWithTheAxesOnTheGround()
	{
		Level();
		var hero = Find("Hero").transform;
		Input.axes["Vertical"] = 1;
		Run(1);
		// At speed 2 for 20 frames of 0.05 s the hero covers 2 along z; the last argument is the
		// number of decimal places compared.
		Assert.Equal(2, hero.position.z, 1);
		Assert.Equal(0, hero.position.y);
		var animation = hero.GetComponent<Control>().anim;
		Assert.True(animation.IsPlaying("orc_walk"));
		Assert.All(animation.Cast<AnimationState>(), state => Assert.Equal(2, state.speed));
		Input.axes["Vertical"] = 0;
		Engine.Frame(0.05f);
		Assert.True(animation.IsPlaying("orc_idle"));
	}

	[Fact]
	public void JoystickSteersOnlyOnAndroid()
	{
		Level();
		var hero = Find("Hero").transform;
		var control = hero.GetComponent<Control>();
		control.On_JoystickMoveStart();
		control.On_JoystickMove(new MovingJoystick { joystickAxis = new Vector2(1, 0) });
		Run(1);
		Assert.Equal(0, hero.position.x, 3);
		control.android = true;
		control.On_JoystickMoveStart();
		control.On_JoystickMove(new MovingJoystick { joystickAxis = new Vector2(1, 0) });
		Run(1);
		Assert.Equal(2, hero.position.x, 1);
		control.On_JoystickMoveEnd();
		Run(1);
		Assert.Equal(2, hero.position.x, 1);
		Assert.True(control.anim.IsPlaying("orc_idle"));
	}

	[Fact]
	public void RightJoyKeepsTheJoystickOfThePref()
	{
		Level();
		Assert.Null(Find("joy2"));
		Assert.Equal(-5, Find("joy").transform.localPosition.x);
		PlayerPrefs.SetInt("jr", 1);
		// Loading again removes the first load's root objects, so a fresh RightJoy reads the pref.
		Level();
		Assert.Null(Find("joy1"));
		Assert.Equal(5, Find("joy").transform.localPosition.x);
	}

	[Fact]
	public void CameraEasesTowardTheHero()
	{
		Level();
		Find("Hero").transform.position = new Vector3(10, 0, 0);
		Engine.Frame(0.1f);
		// One 0.1 s frame closes a fifth of the 10-unit gap.
		Assert.Equal(2, Find("CameraPoint").transform.position.x, 3);
	}

	[Fact]
	public void AKeyStartsTheRoundAndTowersRiseOnSchedule()
	{
		Level();
		Input.anyKey = true;
		Run(0.8f);
		Assert.Null(Find("TIMER"));
		Run(0.3f);
		Assert.NotNull(Find("TIMER"));
		Assert.True(Get<SpriteRenderer>("bps").color.a < 0);
		var times = Get<GameLogic>("CameraPoint").Tower.Select(RiseTime).ToArray();
		// Zip pairs each tower's time with the one before it, so each of the three gaps, later
		// minus earlier, must lie near 2 s.
		Assert.All(times.Skip(1).Zip(times, (later, earlier) => later - earlier), wait => Assert.InRange(wait, 1.95f, 2.1f));
		// Find still finds CameraPoint; only its GameLogic is gone once the fourth tower has
		// risen.
		Assert.Null(Get<GameLogic>("CameraPoint"));
	}

	[Fact]
	public void ActivatedTowerRisesFacesTheHeroAndAttacksEverySecond()
	{
		Level();
		var gun = Find("Gun");
		var skin = Child(gun, "skin");
		var shots = gun.AddComponent<Shots>();
		Assert.Equal(-3, gun.transform.position.y);
		gun.BroadcastMessage("Activate");
		Assert.True(Get<ParticleEmitter>("Smoke(Clone)").emit);
		Assert.Equal(0.5f, Find("Smoke(Clone)").transform.position.y);
		Run(1.2f);
		Assert.Equal(0, gun.transform.position.y);
		Assert.Equal(15, skin.GetComponent<SkinRotate>().speed);
		// The gun at (-6, 0, 6) faces the hero at the origin: direction (6, 0, -6), and atan2(6,
		// -6) is 135 degrees.
		Assert.Equal(135, gun.transform.eulerAngles.y, 1);
		Assert.Equal(1, shots.count);
		Run(2.2f);
		Assert.Equal(3, shots.count);
	}

	[Fact]
	public void GunShootsAboveItselfAndPushesTheShotForwardUnlessExempt()
	{
		Level();
		var gun = Find("Gun");
		gun.transform.eulerAngles = new Vector3(0, 90, 0);
		gun.GetComponent<StandartBullet>().Attack();
		var shot = Find("GunShell(Clone)").transform;
		// Turned to 90 degrees, the gun's forward is +x, and from (-6, -3, 6) the shot appears 0.9
		// up and 0.9 forward. MineTower at (2, -3, 6) gets only the 0.9 up.
		Assert.Equal("(-5.10, -2.10, 6.00)", shot.position.ToString());
		Assert.Equal(90, shot.eulerAngles.y, 1);
		Find("MineTower").GetComponent<StandartBullet>().Attack();
		Assert.Equal("(2.00, -2.10, 6.00)", Find("MineTowerShell(Clone)").transform.position.ToString());
	}

	[Fact]
	public void StandardBulletSinksOverAnObstacleAndExpires()
	{
		Engine.Build(() =>
		{
			Make("ground", 0, -0.5f, 0, typeof(Collider)).tag = "ground";
			Find("ground").transform.localScale = new Vector3(100, 1, 100);
			Make("rock", 0, 0, 3, typeof(Collider));
		});
		// Made after the build, so both wake at once; the stray at x 200 is far from the rock at z
		// 3.
		var shot = Make("shot", 0, 0.5f, 0, typeof(OnStandartBullet));
		var stray = Make("stray", 200, 0.5f, 0, typeof(OnStandartBullet));
		shot.GetComponent<OnStandartBullet>().speed = 10;
		Run(0.15f);
		Assert.Equal(0.5f, shot.transform.position.y);
		Run(0.15f);
		Assert.True(shot.transform.position.y < 0.5f);
		Run(1);
		Assert.False(shot);
		// The shot is gone by 1.3 s; the stray, with no speed set, outlives it and is gone by 10.1
		// s.
		Assert.True(stray);
		Run(8.8f);
		Assert.False(stray);
	}

	[Fact]
	public void SlowBulletSlowsTheHeroFor3AndAHalfSeconds()
	{
		Level();
		var control = Get<Control>("Hero");
		var shell = UnityEngine.Object.Instantiate(Get<StandartBullet>("SlowTower").bullet, Vector3.zero, Quaternion.identity);
		Run(0.1f);
		// 1.5 is 75% of the full speed 2.
		Assert.Equal(1.5f, control.speed);
		Run(3.6f);
		Assert.False(shell);
		Assert.Equal(2, control.speed);
		Assert.Null(control.GetComponent<SlowOn>());
		// A second slow bullet while slowed keeps 75% of the full speed, and full speed comes back after the last.
		UnityEngine.Object.Instantiate(Get<StandartBullet>("SlowTower").bullet, Vector3.zero, Quaternion.identity);
		Run(1);
		UnityEngine.Object.Instantiate(Get<StandartBullet>("SlowTower").bullet, Vector3.zero, Quaternion.identity);
		Run(3);
		// With bullets at 0 and 1 s and 3.5 s of slowing each, the first would end at 3.5 s, but
		// the second keeps 1.5 at 4 s until about 4.5 s; by 5.2 s the speed is back to 2.
		Assert.Equal(1.5f, control.speed);
		Run(1.2f);
		Assert.Equal(2, control.speed);
	}

	[Fact]
	public void MineShellLobsToTheHeroAndBecomesAMine()
	{
		Level();
		var shell = (GameObject)UnityEngine.Object.Instantiate(Get<StandartBullet>("MineTower").bullet, new Vector3(2, 0.9f, 6), Quaternion.identity);
		// The template is renamed so that Find("Mine") afterwards can only give the mine the shell
		// leaves.
		Find("Mine").name = "template";
		Run(1);
		Assert.True(Child(shell, "skin").transform.position.y > 1.5f);
		Run(2);
		Assert.False(shell);
		Assert.True(Find("Mine").transform.position.magnitude < 0.5f);
		Assert.NotNull(Get<OnMine>("Mine"));
	}

	[Fact]
	public void MineBlastLeavesAnExplosionForFiveSeconds()
	{
		Level();
		var mine = Find("Mine");
		mine.BroadcastMessage("Boom");
		Engine.Frame(0.05f);
		Assert.False(mine);
		var blast = Find("explosion(Clone)");
		Assert.Equal("(20.00, 0.00, 20.00)", blast.transform.position.ToString());
		Run(5);
		Assert.False(blast);
	}

	[Fact]
	public void LaserChargesThenSweepsAndTurnsTheTurretBehindIt()
	{
		Level();
		// A 1 by 4 by 1 box at z 20, centred at y 0; the laser is placed 0.9 up and 0.9 beyond it.
		var turret = Make("turret", 0, 0, 20, typeof(Collider));
		turret.transform.localScale = new Vector3(1, 4, 1);
		var laser = (GameObject)UnityEngine.Object.Instantiate(Get<StandartBullet>("LaserTower").bullet, new Vector3(0, 0.9f, 20.9f), Quaternion.identity);
		var marker = Child(laser, "marker");
		var beam = Child(laser, "lighting").transform;
		Run(1);
		Assert.Equal(100, marker.transform.localPosition.z, 0);
		Run(2.1f);
		Assert.False(marker);
		Assert.Equal(0, beam.localPosition.y);
		float before = laser.transform.eulerAngles.y;
		Run(1);
		// (d + 540) % 360 - 180 folds the change into -180 to 180, so a turn from 355 to 5 counts
		// as 10: (5 - 355 + 540) % 360 - 180 = 10.
		Assert.Equal(10, Math.Abs((laser.transform.eulerAngles.y - before + 540) % 360 - 180), 1);
		Assert.True(beam.localScale.z > 1);
		var aim = Child(laser, "laserpoint").transform.position - turret.transform.position;
		Assert.True((turret.transform.forward - aim * (1 / aim.magnitude)).magnitude < 0.01f);
		Run(2);
		Assert.False(laser);
		// With no turret behind it, the laser still sweeps and goes.
		laser = (GameObject)UnityEngine.Object.Instantiate(Get<StandartBullet>("LaserTower").bullet, new Vector3(40, 0.9f, 0), Quaternion.identity);
		Run(6.2f);
		Assert.False(laser);
	}

	[Fact]
	public void MonsterHeadsWhereTheHeroWasAndReaimsEveryTwoSeconds()
	{
		Level();
		var monster = Find("monster").transform;
		Find("Hero").transform.position = new Vector3(0, 0, -8);
		Run(1.5f);
		// Aimed at the hero's spot when the level started, the origin: direction (-8, 0, 8) gives
		// atan2(-8, 8) = -45, shown as 315, with 1.6 covered in 1.5 s.
		Assert.Equal(315, monster.eulerAngles.y, 1);
		Assert.Equal(1.6f, Vector3.Distance(monster.position, new Vector3(8, 0, -8)), 1);
		Assert.Equal(0, monster.position.y);
		Run(0.6f);
		// Near 2 s it reaims at (0, 0, -8); from roughly (6.5, 0, -6.5) that is atan2(-6.5, -1.5),
		// about 257 degrees.
		Assert.InRange(monster.eulerAngles.y, 250, 265);
	}

	[Fact]
	public void TimerShowsMinutesAndPaddedSecondsAndLowersTheBaricadeAtZero()
	{
		Engine.Load(1);
		var timer = Get<Timer>("TIMER");
		// The Timer is fetched before this frame because Find skips it once it is inactive, so the
		// test activates it by hand.
		Engine.Frame(0.05f);
		timer.gameObject.active = true;
		timer.c = 63.9f;
		Run(0.2f);
		// 63.9 plus 0.2 s is 64.1, or 1 minute and 4 seconds with the seconds padded to two
		// digits; the same total reaches GameMenu.TIME.
		Assert.Equal("1:04", timer.GetComponent<TextMesh>().text);
		Assert.Equal(64.1f, Get<GameMenu>("Main Camera").TIME, 3);
		timer.c = 75.4f;
		Engine.Frame(0.05f);
		Assert.Equal("1:15", timer.GetComponent<TextMesh>().text);
		timer.c = -1;
		Engine.Frame(0.1f);
		Assert.Equal(0, timer.c);
		Assert.Equal(-0.2f, Find("baricade").transform.position.y, 3);
	}

	[Fact]
	public void PauseAndPlaySwapTheMenusAndTheTimeScale()
	{
		Level();
		// b_pause sits at camera-local (-4, 1.23, 5); pausing lowers MenuPause to 0 and lifts
		// b_pause by 100.
		Engine.Click(-4, 1.23f);
		Engine.Frame(0.05f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Find("MenuPause").transform.localPosition.y);
		Assert.Equal(101.23f, Find("b_pause").transform.localPosition.y, 3);
		Engine.Click(0, 0);
		Engine.Frame(0.05f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(100, Find("MenuPause").transform.localPosition.y);
		Assert.Equal(1.23f, Find("b_pause").transform.localPosition.y, 3);
	}

	[Fact]
	public void MenuLoadsTheMainMenuAndNextFadesThenReloads()
	{
		Level();
		Engine.Click(4, 1.23f);
		Engine.Frame(0.05f);
		Assert.Equal(0, Application.loadedLevel);
		Level();
		Get<GameMenu>("Main Camera").TIME = 11;
		// MenuFinish is brought down by hand so that b_next, at (2, 0) within it, takes the click.
		Find("MenuFinish").transform.localPosition = Vector3.zero;
		var plane = Find("end_plane");
		Engine.Click(2, 0);
		Engine.Frame(0.05f);
		Assert.Equal("(0.00, 1.00, 0.00)", Find("triggerC").transform.position.ToString());
		Run(0.4f);
		Assert.InRange(plane.transform.localScale.x, 0, 0.25f);
		Run(0.2f);
		Assert.False(plane);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Find("end_plane").transform.localScale.x);
	}

	[Fact]
	public void FinishShowsTheTimeAndKeepsTheLongestAsTheRecord()
	{
		Level();
		PlayerPrefs.SetFloat("timer", 30);
		var menu = Get<GameMenu>("Main Camera");
		// 65.5 s beats the stored 30 and shows as 1:05; the later 50 s does not replace it, so the
		// record is the longest time.
		menu.TIME = 65.5f;
		menu.BroadcastMessage("Finish");
		Engine.Frame(0.05f);
		Assert.False(Get<GameLogic>("CameraPoint").enabled);
		Assert.Equal(0, Find("MenuFinish").transform.localPosition.y);
		Assert.Null(Find("joy"));
		Assert.Equal("1:05", Get<TextMesh>("t_best_t").text);
		Assert.Equal("New Record!", Get<TextMesh>("t_best2").text);
		menu.TIME = 50;
		menu.BroadcastMessage("Finish");
		Assert.Equal("0:50", Get<TextMesh>("t_best_t").text);
		Assert.Equal("Best Time: 1:05", Get<TextMesh>("t_best2").text);
		Assert.Equal(65.5f, PlayerPrefs.GetFloat("timer"));
	}

	[Fact]
	public void DefeatDolliesTheCameraAndHoldsTheFinishMenu()
	{
		Level();
		Find("Hero").AddComponent<Die>();
		Run(1.9f);
		Assert.Equal(100, Find("MenuFinish").transform.localPosition.y);
		Run(0.3f);
		Assert.Equal(0, Find("MenuFinish").transform.localPosition.y);
		Run(6);
		Assert.InRange(Camera.main.transform.position.z, 0.4f, 0.5f);
	}

	[Fact]
	public void LabelTakesTheLanguageOfThePref()
	{
		GameObject Label(int lang)
		{
			PlayerPrefs.SetInt("lang", lang);
			// TextMesh is listed before Lang because the label wakes at each AddComponent, so the
			// text already exists if Lang reads it when it wakes.
			var label = Make("label", 0, 0, 0, typeof(TextMesh), typeof(Lang));
			(label.GetComponent<Lang>().English, label.GetComponent<Lang>().Russian) = ("Play", "Igrat");
			Engine.Frame(0.05f);
			return label;
		}
		var english = Label(0);
		var russian = Label(1);
		Assert.Equal("Play", english.GetComponent<TextMesh>().text);
		Assert.Equal("Igrat", russian.GetComponent<TextMesh>().text);
		Assert.Null(russian.GetComponent<Lang>());
	}

	[Fact]
	public void AClickAsksTheAdPluginForAnInterstitial()
	{
		var ad = Make("AdmobVNTISInterstitialObject", 0, 0, 0, typeof(InterstitialAd)).GetComponent<InterstitialAd>();
		Make("banner", 0, 0, 0, typeof(b));
		Engine.Frame(0.05f);
		Assert.Equal(0, ad.requests);
		Engine.Click(0, 0);
		Engine.Frame(0.05f);
		Assert.Equal(1, ad.requests);
	}

	[Fact]
	public void MusicObjectSurvivesLevelLoads()
	{
		Engine.Scene(2, "music", () => Make("music", 0, 0, 0, typeof(sound_always)));
		Engine.Load(2);
		var music = Find("music");
		Application.LoadLevel(0);
		Engine.Frame(0.05f);
		Assert.Same(music, Find("music"));
		Assert.NotNull(Find("Play"));
		// Loading its scene again keeps one music object: the new copy goes.
		Application.LoadLevel(2);
		// Frame removes due objects before it carries out a pending load, so a Destroy issued
		// while the load wakes the scene takes effect only at the end of the next frame.
		Engine.Frame(0.05f);
		Engine.Frame(0.05f);
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(sound_always)));
		Assert.Same(music, Find("music"));
	}
}
