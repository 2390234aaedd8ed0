// The engine's part, done by hand on the stand-in engine (stubs/): builds the game's two scenes from
// the scripts, named as the scripts look them up, then plays one short session and prints what the
// scripts computed. Art is left out: no meshes, textures or sounds.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.Scene(0, "0", MainMenu);
		Engine.Scene(1, "1", Level);
	}

	/// <summary>
	/// Parts are added in the order given. Inside Engine.Build nothing wakes until the whole scene
	/// stands, but outside a build each AddComponent wakes the object at once, so a script listed
	/// before a part it reads when it wakes would wake without that part.
	/// </summary>
	public static GameObject Make(string name, Transform parent, float x, float y, float z, params Type[] parts)
	{
		var g = new GameObject(name);
		// The parent is set before the local position because the parent setter keeps the world
		// position; the x, y, z given are therefore offsets from the parent.
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		foreach (var part in parts) g.AddComponent(part);
		return g;
	}

	// A clickable button: a collider tagged "button", 5 in front of the camera when under it.
	static GameObject Button(string name, Transform parent, float x, float y, float z = 5)
	{
		// The box has scale 1, so a click must fall within half a unit of the button's x and y.
		var g = Make(name, parent, x, y, z, typeof(Collider));
		g.tag = "button";
		return g;
	}

	static GameObject Camera(Transform parent, float y, float z, params Type[] scripts)
	{
		var g = Make("Main Camera", parent, 0, y, z, typeof(Camera), typeof(AudioSource));
		g.tag = "MainCamera";
		foreach (var script in scripts) g.AddComponent(script);
		return g;
	}

	public static void MainMenu()
	{
		// The menu camera stands at (0, 0, -10) with no parent, so its buttons at z 0 lie 10 along
		// its forward, and a click at x, y reaches the button placed at that x, y.
		var camera = Camera(null, 0, -10, typeof(MainMenuScript), typeof(Menu));
		camera.GetComponent<MainMenuScript>().spr1 = new[] { new Sprite { name = "unchecked" }, new Sprite { name = "checked" } };
		Make("bp_loading", null, 0, 50, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
		Button("Play", null, 0, 0, 0);
		Make("best", null, 0, -2, 0, typeof(TextMesh));
		Make("best_t 1", null, 0, -3, 0, typeof(TextMesh));
		var options = Make("options", null, 0, 0, 0).transform;
		Make("checkbox", options, 4, 1, 0, typeof(SpriteRenderer));
		Make("checkbox2", options, 4, 2, 0, typeof(SpriteRenderer));
		Button("rightjoy", null, 5, 1, 0);
		Button("sounds", null, 5, 2, 0);
		Button("exit", null, 5, -4, 0);
		// Level select: the panel sits at x 20; b_play raises it to y 100.
		var panel = Make("menu_level", null, 20, 0, 0).transform;
		var icon = Engine.Prefab("LevelIcon");
		icon.AddComponent<Collider>();
		icon.tag = "button";
		var levels = Make("levels", panel, 0, 0, 0, typeof(LevelGeneration)).GetComponent<LevelGeneration>();
		(levels.LevelIcon, levels.LevelCount, levels.StartName) = (icon, 1, 1);
		Button("b_play", null, 10, 0, 0);
		Button("b_back", panel, 0, -5, 0);
		Button("b_exit", null, 10, -2, 0);
		var runner = Make("runner", null, 0, 0, 5, typeof(RunningMenu));
		Make("skin", runner.transform, 0, 0, 0, typeof(Animation)).GetComponent<Animation>().AddClip("orc_walk");
		Make("point", null, 15, 0, 5);
	}

	public static void Level()
	{
		var hero = Make("Hero", null, 0, 0, 0, typeof(Control));
		hero.GetComponent<Control>().speed = 2;
		var animation = Make("skin", hero.transform, 0, 0, 0, typeof(Animation)).GetComponent<Animation>();
		animation.AddClip("orc_walk");
		animation.AddClip("orc_idle");
		Make("point", Make("MovePointer", null, 0, 0, 0).transform, 0, 0, 0);
		// Which of joy1 and joy2 stays depends on the "jr" pref, as the joystick test shows.
		var joysticks = Make("joysticks", null, 0, 0, 0, typeof(RightJoy)).transform;
		Make("joy1", joysticks, -5, 0, 0);
		Make("joy2", joysticks, 5, 0, 0);
		var cameraPoint = Make("CameraPoint", null, 0, 0, 0, typeof(GameLogic), typeof(CameraPointer));
		// A child of CameraPoint, so it moves with it, 10 above and 10 behind.
		var camera = Camera(cameraPoint.transform, 10, -10, typeof(GameMenu)).transform;
		// Buttons under the camera sit 5 along its forward at the x, y that Engine.Click takes, so
		// Click(-4, 1.23f) hits b_pause while the camera is unrotated.
		Button("b_pause", camera, -4, 1.23f);
		Button("b_menu", camera, 4, 1.23f);
		// The pause menu waits 100 up, so a click at 0, 0 misses b_play until the menu is brought
		// down.
		Button("b_play", Make("MenuPause", camera, 0, 100, 0).transform, 0, 0);
		var finish = Make("MenuFinish", camera, 0, 100, 0).transform;
		Button("b_next", finish, 2, 0);
		Make("t_best_t", finish, 0, 2, 5, typeof(TextMesh));
		Make("t_best2", finish, 0, 3, 5, typeof(TextMesh));
		Make("end_plane", camera, 0, 0, 6);
		Make("bps", camera, 5, 0, 5, typeof(SpriteRenderer));
		// Find skips inactive objects, and the tests find TIMER only after the round has started.
		Make("TIMER", camera, 0, 4, 5, typeof(TextMesh), typeof(Timer)).GetComponent<Timer>().main = true;
		Make("baricade", null, 0, 0, 8);
		Make("Smoke", null, 0, -10, 0, typeof(ParticleEmitter));
		Make("Mine", null, 20, 0, 20, typeof(OnMine)).GetComponent<OnMine>().expl = Engine.Prefab("explosion");
		Make("triggerC", null, 0, 0, 30);
		// A flat box whose top is at y 0: centre -0.5, height 1, 100 wide each way.
		var ground = Make("ground", null, 0, -0.5f, 0, typeof(Collider));
		(ground.tag, ground.transform.localScale) = ("ground", new Vector3(100, 1, 100));
		string[] names = { "Gun", "SlowTower", "MineTower", "LaserTower" };
		Type[] shells = { typeof(OnStandartBullet), typeof(OnSlowBullet), typeof(OnMineBullet), typeof(OnLaser) };
		var logic = cameraPoint.GetComponent<GameLogic>();
		(logic.Tower, logic.TowerDelay) = (new GameObject[4], new[] { 0.02f, 1.02f, 2.02f, 3.01f });
		for (int i = 0; i < 4; i++)
		{
			// Towers stand at x -6, -2, 2 and 6, z 6, 4 tall; the tests see them wait at y -3 and
			// rise to 0.
			var tower = logic.Tower[i] = Make(names[i], null, -6 + 4 * i, 0, 6, typeof(Tower), typeof(StandartBullet), typeof(Collider));
			tower.transform.localScale = new Vector3(1, 4, 1);
			(tower.GetComponent<Tower>().AtkSpd, tower.GetComponent<Tower>().StartY) = (1, -3);
			Make("skin", tower.transform, 0, 0, 0);
			// Copies get "(Clone)" after the prefab's name, which is how Main finds
			// "GunShell(Clone)".
			var shell = tower.GetComponent<StandartBullet>().bullet = Engine.Prefab(names[i] + "Shell");
			shell.AddComponent(shells[i]);
		}
		logic.Tower[0].GetComponent<StandartBullet>().bullet.GetComponent<OnStandartBullet>().speed = 8;
		Make("skin", logic.Tower[2].GetComponent<StandartBullet>().bullet.transform, 0, 0, 0);
		var laser = logic.Tower[3].GetComponent<StandartBullet>().bullet;
		laser.GetComponent<OnLaser>().rotate = true;
		Make("laserpoint", laser.transform, 0, 0, 20);
		Make("marker", laser.transform, 0, 0, 0);
		Make("lighting", laser.transform, 0, -50, 0);
		Make("pos", Make("monster", null, 8, 0, -8, typeof(MonsterForYou)).transform, 0, 0, 0);
	}
}

public static class Program
{
	/// <summary>
	/// Steps 0.05 s frames; the 0.001 margin keeps float sums from adding a frame, so Run(1.2f)
	/// runs 24 frames and Run(0.05f) runs one. It stops early once Application.Quit has been
	/// called.
	/// </summary>
	static void Run(float seconds)
	{
		for (float t = 0; t < seconds - 0.001f && !Engine.quit; t += 0.05f) Engine.Frame(0.05f);
	}

	static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

	static void Main()
	{
		Scenes.Register();
		Engine.Load(0);
		// Start runs only inside a frame, so one frame passes before the menu's text is read.
		Run(0.05f);
		Console.WriteLine("main menu: best time " + Text("best") + ", sounds " + PlayerPrefs.GetInt("sounds"));
		// From the menu camera this click's ray runs along z and hits Play at the origin; Frame
		// clears the press after one frame.
		Engine.Click(0, 0);
		Run(1.2f);
		Console.WriteLine("clicked Play: level " + Application.loadedLevel + " loaded");
		Input.anyKey = true;
		Run(1.2f);
		Input.anyKey = false;
		Console.WriteLine("key pressed: round started, TIMER shown: " + (GameObject.Find("TIMER") != null));
		Input.axes["Horizontal"] = 1;
		Run(3);
		var hero = GameObject.Find("Hero");
		Console.WriteLine("hero walked to " + hero.transform.position + ", walking: " + hero.transform.GetComponent<Control>().anim.IsPlaying("orc_walk"));
		Input.axes["Horizontal"] = 0;
		Run(7);
		foreach (var name in new[] { "Gun", "SlowTower", "MineTower", "LaserTower" })
			Console.WriteLine(name + " at " + GameObject.Find(name).transform.position);
		Console.WriteLine("hero speed " + hero.GetComponent<Control>().speed + " (slowed by SlowOn: " + (hero.GetComponent<SlowOn>() != null) + "), gun shell at " + GameObject.Find("GunShell(Clone)").transform.position);
		Engine.Click(-4, 1.23f);
		Run(0.5f);
		// At time scale 0 each frame's deltaTime is 0 and Time.time stands still.
		Console.WriteLine("paused: time scale " + Time.timeScale + ", timer " + Text("TIMER"));
		Engine.Click(0, 0);
		Run(0.5f);
		Console.WriteLine("resumed: time scale " + Time.timeScale + ", timer " + Text("TIMER"));
		Engine.Click(4, 1.23f);
		// Two frames: the click is seen and level 0 loads at the end of the first; the second runs
		// the new scene's Start before "best" is read.
		Run(0.1f);
		Console.WriteLine("clicked b_menu: level " + Application.loadedLevel + " loaded, best time " + Text("best"));
	}
}
