// The host: plays Unity's part for the game's scripts. It holds the build list, makes each scene's
// objects in code, runs the frames and feeds the taps and keys that a user types, one a line.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// The word android anywhere in the arguments picks the Android platform; input then runs
		// one command per line until it ends, and the preferences reach the file only after that.
		Start(args.Contains("android"));
		for (string line; (line = Console.ReadLine()) != null;) Run(line);
		PlayerPrefs.Save();
	}

	public static void Start(bool android)
	{
		// The platform is set before any scene is built, so the scripts' Start methods already see
		// it.
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		// Build indices 0 to 2 are the menus, and they are looked up by position in this list.
		Player.scenes = new() { ("MainMenu", MainMenu), ("Levels", LevelsScene), ("LevelSelection", SelectionScene) };
		// Level i gets build index i + 2, so Level1 is scene 3 and Level10 is scene 12.
		for (int i = 1; i <= 10; i++) Player.scenes.Add(("Level" + i, LevelScene));
		Run("scene 0");
	}

	public static void Run(string line)
	{
		// At most two parts, so a name after click may hold spaces, as in click Main Camera.
		string[] words = line.Split(' ', 2, StringSplitOptions.TrimEntries);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "click":
				// Inactive objects are found too; whether the tap lands still depends on the
				// raycast, which needs an active object with an enabled collider.
				var target = Player.objects.FirstOrDefault(o => o.name == arg);
				if (target == null) { Console.WriteLine($"no object {arg}"); return; }
				Input.mousePosition = target.transform.position;
				// Frame clears this at its end, so a click lasts exactly one frame.
				Input.buttonDown = true;
				Player.Frame();
				break;
			case "key":
				// Down and up fall in two frames in a row, so a key takes about 1/30 s of game
				// time; a name outside KeyCode makes Enum.Parse throw.
				Input.keyDown = Enum.Parse<KeyCode>(arg);
				Player.Frame();
				Input.keyUp = Enum.Parse<KeyCode>(arg);
				Player.Frame();
				break;
			case "wait":
				Player.Wait(float.Parse(arg));
				break;
			case "scene":
				// LoadLevel only marks the scene as pending; Load builds it now, and the frame
				// runs the new scripts' Start.
				Application.LoadLevel(int.Parse(arg));
				Player.Load();
				Player.Frame();
				break;
			case "show":
				// Only roots are printed here, and Show walks down to their children.
				foreach (var o in Player.objects.Where(o => o.transform.parent == null)) Show(o.transform, "");
				break;
			default:
				Console.WriteLine("commands: click NAME, key Escape, wait SECONDS, scene N, show");
				break;
		}
	}

	static void Show(Transform t, string indent)
	{
		// Rotation is printed only when it differs from identity.
		Console.WriteLine($"{indent}{t.name} {(t.gameObject.activeSelf ? "active" : "inactive")} at {t.position}"
			+ (t.rotation.Equals(Quaternion.identity) ? "" : $" turned {t.rotation}"));
		// The first component is always the Transform that the GameObject constructor adds, so it
		// is skipped.
		foreach (var c in t.gameObject.GetComponents<Component>().Skip(1))
			Console.WriteLine($"{indent}  + {c.GetType().Name}" + (c is Behaviour b ? (b.enabled ? " on" : " off") : "") + c switch
			{
				TextMesh m => $" \"{m.text}\"",
				SpriteRenderer s => " " + s.color,
				Animation a when a.playing != null => " playing " + a.playing,
				_ => ""
			});
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "    ");
	}

	/// <summary>
	/// Sounds are only printed, so a clip needs no more than its name.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	static GameObject Make(string name, float x, float y, bool collider = false, bool active = true)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		// A BoxCollider here is a unit box around the position, which is how Physics.Raycast hits
		// it.
		if (collider) o.AddComponent<BoxCollider>();
		o.SetActive(active);
		return o;
	}

	static GameObject MainCamera()
	{
		var cam = new GameObject("Main Camera") { tag = "MainCamera" };
		// At z = -10 the camera's rays start in front of objects at z = 0, which the raycast needs
		// in order to hit them.
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		return cam;
	}

	static GameObject Button(string name, float x, float y)
	{
		var o = Make(name, x, y, true);
		o.AddComponent<SpriteRenderer>();
		return o;
	}

	static void MainMenu()
	{
		var menu = MainCamera().AddComponent<MainMenuButtonScript>();
		menu.buttonClick = Clip("buttonClick");
		menu.playButton = Button("Play", 0, 2);
		menu.moreButton = Button("More", 0, 0);
		menu.exitButton = Button("Exit", 0, -2);
	}

	// Ten objects in a row, named NAME1 to NAME10.
	static GameObject[] Row(string name, bool collider, bool active)
	{
		var row = new GameObject[10];
		// x = 2i - 9 runs from -9 to 9 in steps of 2, so the unit boxes never overlap and a tap
		// hits only one.
		for (int i = 0; i < 10; i++) row[i] = Make(name + (i + 1), 2 * i - 9, 0, collider, active);
		return row;
	}

	// An object with the script and the AudioSource that it plays its sounds on.
	static T Scripted<T>(string name, float x = 0, float y = 5) where T : Component, new()
	{
		var o = Make(name, x, y);
		// This AudioSource has no clip, so Sync never plays it on its own.
		o.AddComponent<AudioSource>();
		return o.AddComponent<T>();
	}

	static void LevelsScene()
	{
		MainCamera();
		var levels = Scripted<Levels>("Levels");
		levels.buttonsound = Clip("buttonsound");
		levels.levels = Row("Level", true, true);
		// All level colliders start off; in SelectionTests only the unlocked levels have theirs
		// turned on.
		foreach (var level in levels.levels) level.GetComponent<BoxCollider>().enabled = false;
		levels.locked = Row("Lock", false, true);
		levels.loading = Make("loading", 0, 3, active: false);
		levels.buttonBack = Make("Back", 0, -3, true);
	}

	static void SelectionScene()
	{
		MainCamera();
		var selection = Scripted<LevelSelectionSceneScript>("LevelSelection");
		selection.sound_touch = Clip("sound_touch");
		selection.LevelPictures = Row("Picture", true, true);
		selection.Locks = Row("Lock", false, false);
		selection.levelLockedDialogue = Make("levelLockedDialogue", 0, 3, active: false);
		// As a child of the hidden dialogue, OK is inactive in the hierarchy and can't be tapped
		// until the dialogue shows; it stays at (0, 3).
		Make("OK", 0, 3, true).transform.parent = selection.levelLockedDialogue.transform;
		selection.Backbutton = Make("Backbutton", 0, -3, true);
		selection.loading = Make("loading", 0, -5, active: false);
	}

	// Build scenes 3 to 12, Level1 to Level10, each with what its intro touches.
	static void LevelScene()
	{
		// Load sets loadedLevel before it calls the build, so this is already the new scene's
		// index, from 3 to 12.
		int scene = Application.loadedLevel;
		var cam = MainCamera();
		cam.AddComponent<TimeController>().enabled = false;
		var start = Scripted<LevelStart>("LevelStart");
		start.Cam = cam.GetComponent<Camera>();
		start.levelStartTime = 2;
		var ene = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The enemies stand at x = -4.5, -1.5, 1.5 and 4.5.
			ene[i] = Make("ene" + (i + 1), 3 * i - 4.5f, 0);
			ene[i].AddComponent<Animation>();
			// Each enemy's clip plays when the scene is built, and again whenever its object is
			// switched back on, since Sync plays a clip as its source goes live.
			ene[i].AddComponent<AudioSource>().clip = Clip(scene == 4 && i == 0 ? "engine" : "voice");
		}
		(start.ene1, start.ene2, start.ene3, start.ene4) = (ene[0], ene[1], ene[2], ene[3]);
		start.Md = Make("Md", 0, -3, active: false);
		start.Md.AddComponent<LookAtTarget2>().target = ene[0].transform;
		start.fake = Make("fake", -6, 4, true);
		start.skipbtn = Make("Skip", 6, 4, true);
		var look = cam.AddComponent<LookAtTarget>();
		(look.target, look.setTar, look.setTar6) = (ene[0].transform, start.Md.transform, ene[2].transform);
		// Scene 4, Level2, is the car intro: ene1 becomes a car with a body and four turning
		// tyres.
		if (scene == 4)
		{
			ene[0].AddComponent<CharterScript1>();
			for (int i = 0; i < 5; i++)
			{
				// i = 0 gives body and 1 to 4 give tyre1 to tyre4, each placed at the car's x.
				var part = Make(i == 0 ? "body" : "tyre" + i, ene[0].transform.position.x, 0);
				part.transform.parent = ene[0].transform;
				if (i > 0) part.AddComponent<tyrerotate>();
			}
			// Because these start inactive, their voice clips play only when they are switched on
			// later.
			ene[1].SetActive(false);
			ene[2].SetActive(false);
			var text = Scripted<MessageText>("MissionText", 0, 3);
			text.TM = text.gameObject.AddComponent<TextMesh>();
			text.typeWriterSound = Clip("typewriter");
		}
		if (scene == 5) ene[1].AddComponent<gunparticles6>();
		if (scene == 8 || scene == 11) ene[1].AddComponent<gunparticles4>();
		// Scene 11 adds both gun effects, and this one starts off.
		if (scene == 11) ene[3].AddComponent<gunparticles2>().enabled = false;
		// Level10's first enemy starts hidden; LevelTests expects it to be active once the intro
		// ends.
		if (scene == 12) ene[0].SetActive(false);
	}
}
