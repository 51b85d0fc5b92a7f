// The start: the host's part of the engine and no more. Each scene is a plain method that creates
// that screen's objects with the real scripts and their inspector values. Build index 0 (the
// intro) is loaded first, then typed commands are read from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static partial class Player {
	// A device with a tilt sensor: the stages take gravity from the tilt, not the arrow keys.
	public static bool device;
	static readonly AudioClip click = new AudioClip { name = "click", length = 1.2f };
	/// <summary>
	/// The three tracks Common gives the music box: its AudioSource starts with the first, and
	/// dontDestroy gets all three as a1, a2 and a3.
	/// </summary>
	static readonly AudioClip[] music = {
		new AudioClip { name = "music1", length = 120 }, new AudioClip { name = "music2", length = 120 }, new AudioClip { name = "music3", length = 120 } };

	public static void Main (string[] args) {
		// Both the current and the default thread culture become invariant, so the numbers Show
		// builds with ToString and string joins use a dot as decimal mark whatever the machine's
		// locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Any argument equal to tilt turns this on; each stage then sets gyro.pseudoGrav to the
		// opposite value.
		device = args.Contains("tilt");
		Boot();
		string line;
		// Reading stops at the end of input or once Application.Quit has set Engine.quit; the Save
		// below writes only if a value changed since the last save.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
		PlayerPrefs.Save();
	}

	public static void Boot () {
		// The world is emptied before the scene list is rebuilt, so nothing of an earlier run is
		// left when the intro loads.
		Engine.Reset();
		Engine.scenes.Clear();
		// Registration order is the build index: intro 0, stage1 to stage60 at 1 to 60, menu 61,
		// stages 62, chapter1 to chapter6 at 63 to 68, so a stage's number is also its index.
		Scene("intro", Intro);
		for (int i = 1; i <= 60; i++) {
			// A fresh copy for each pass: C# shares one loop variable across passes, so capturing
			// i would build every stage with its final value, 61.
			int n = i;
			Scene("stage" + n, () => Stage(n));
		}
		Scene("menu", Menu);
		Scene("stages", Stages);
		for (int i = 1; i <= 6; i++) {
			int n = i;
			Scene("chapter" + n, () => Chapter(n));
		}
		Engine.Load(0);
	}

	/// <summary>
	/// Appends, so the order of calls fixes each build index; Load looks names up with FindIndex,
	/// so a repeated name would only ever reach its first entry.
	/// </summary>
	static void Scene (string name, Action build) { Engine.scenes.Add(new KeyValuePair<string, Action>(name, build)); }

	// down X Y, move X Y, up X Y (screen pixels, origin bottom left), key NAME, tilt X Y, wait SECONDS, show.
	public static void Command (string line) {
		// Runs of spaces give no empty words, and a blank line gives none at all and is skipped.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		// A missing argument reads as 0, so down on its own presses at the bottom left corner.
		Func<int, float> arg = i => w.Length > i ? float.Parse(w[i], CultureInfo.InvariantCulture) : 0;
		switch (w[0]) {
		case "down":
		case "move":
		case "up":
			// All three set the pointer first; Engine.Frame clears down and up after this one
			// frame, while held stays true from down until up, so move between them is a drag.
			Input.mousePosition = new Vector3(arg(1), arg(2), 0);
			if (w[0] == "down") Input.down = Input.held = true;
			if (w[0] == "up") { Input.up = true; Input.held = false; }
			Engine.Frame();
			break;
		case "key":
			// The key lasts one frame, since Frame empties the set afterwards; key with no name
			// adds an empty name.
			Input.keys.Add(w.Length > 1 ? w[1] : "");
			Engine.Frame();
			break;
		case "tilt":
			// One value feeds both tilt readings.
			Input.acceleration = Input.gyro.gravity = new Vector3(arg(1), arg(2), 0);
			Engine.Frame();
			break;
		case "wait":
			// Fifty frames a second: wait 1.5 runs 75 frames, wait 0.005 gives 0.25, which rounds
			// to none, and a quit during the wait ends it early.
			for (int i = (int)Math.Round(arg(1) * 50); i > 0 && !Engine.quit; i--)
				Engine.Frame();
			break;
		case "show":
			Show();
			break;
		default:
			// An unknown word prints this help and runs no frame.
			Console.WriteLine("commands: down X Y, move X Y, up X Y, key up|down|left|right, tilt X Y, wait SECONDS, show");
			break;
		}
	}

	static void Show () {
		Console.WriteLine("scene " + Engine.level);
		// Only objects in the scene list with their own active flag set are listed, so prefabs
		// never show; positions go through the main camera into pixels when one exists, else they
		// stay in world units.
		foreach (GameObject g in Engine.objects.Where(o => o.active)) {
			Vector3 p = Camera.main ? Camera.main.WorldToScreenPoint(g.transform.position) : g.transform.position;
			string s = g.name + " at " + Math.Round(p.x) + " " + Math.Round(p.y);
			TextMesh t = g.GetComponent<TextMesh>();
			if (t) s += " text \"" + t.text.Replace("\n", "\\n") + "\"";
			Renderer r = g.renderer;
			// The texture offset is printed only when its x is not 0.
			if (r && r.material) s += " material " + r.material.name + (r.material.mainTextureOffset.x != 0 ? " offset " + r.material.mainTextureOffset.x.ToString("0.##") : "");
			Vector3 sc = g.transform.lossyScale;
			s += " scale " + sc.x.ToString("0.##") + "x" + sc.y.ToString("0.##");
			float z = g.transform.eulerAngles.z;
			// Rounded before the test: a z of 359.6 rounds to 360, a whole turn, so no rotation is
			// printed.
			if (Math.Round(z) % 360 != 0) s += " rotation " + Math.Round(z);
			AudioSource a = g.audio;
			// A disabled source reads off; an enabled one reads playing, with clip and volume, or
			// stopped.
			if (a) s += " sound " + (!a.enabled ? "off" : a.isPlaying ? "playing " + a.clip.name + " volume " + a.volume.ToString("0.##") : "stopped");
			Console.WriteLine(s);
		}
	}

	static GameObject Obj (string name, float x, float y, float w = 1, float h = 1, GameObject parent = null) {
		var g = new GameObject(name);
		// The parent is set before position and scale, so both are local to it; without a parent
		// they are world values.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		g.transform.localScale = new Vector3(w, h, 1);
		return g;
	}

	static GameObject Sprite (string name, float x, float y, float w = 1, float h = 1, GameObject parent = null) {
		GameObject g = Obj(name, x, y, w, h, parent);
		// The material takes the object's name, which is what Show prints.
		g.AddComponent<Renderer>().material = new Material(name);
		return g;
	}

	// A sprite that takes presses.
	static GameObject Box (string name, float x, float y, float w, float h, GameObject parent = null) {
		GameObject g = Sprite(name, x, y, w, h, parent);
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Text (string name, float x, float y, string text = "", GameObject parent = null) {
		GameObject g = Obj(name, x, y, 1, 1, parent);
		g.AddComponent<TextMesh>().text = text;
		return g;
	}

	static GameObject Hidden (GameObject g) {
		// Set while the scene is still being built, so the object starts inactive.
		g.active = false;
		return g;
	}

	static GameObject Prefab (GameObject g) {
		// Removes the object together with its children, so every child must be attached before
		// this call.
		Engine.Prefab(g);
		return g;
	}

	static void MainCamera () {
		GameObject g = Obj("camera", 0, 0);
		// Replaces Obj's z of 0: the camera sits at z -10 while every other object here is at 0.
		g.transform.localPosition = new Vector3(0, 0, -10);
		g.AddComponent<Camera>();
	}

	// What every menu screen and stage has: the camera, the click sound, the music loader.
	static void Common () {
		MainCamera();
		AudioSource a = Obj("clickSource", 0, 0).AddComponent<AudioSource>();
		a.clip = click;
		// Taken out of the scene at once, so the music box exists only as the object handed to
		// musicLoader below.
		GameObject box = Prefab(Obj("musicBox", 0, 0));
		AudioSource m = box.AddComponent<AudioSource>();
		m.clip = music[0];
		m.playOnAwake = true;
		dontDestroy d = box.AddComponent<dontDestroy>();
		d.a1 = music[0];
		d.a2 = music[1];
		d.a3 = music[2];
		Obj("musicLoader", 0, 0).AddComponent<musicLoader>().musicSource = box;
	}

	static GameObject SoundButton (float x, float y) {
		GameObject g = Box("soundButton", x, y, 6, 6);
		g.AddComponent<buttonSound>();
		return g;
	}

	static void Intro () {
		MainCamera();
		GameObject g = Sprite("intro", 0, 0, 100, 60);
		// The intro skips Common, so it has no click source or music; its animation clip lasts 3
		// seconds.
		g.AddComponent<Animation>().clip = new AnimationClip { name = "intro", length = 3 };
		g.AddComponent<IntroSplash>();
	}

	static void Menu () {
		Common();
		SoundButton(44, 24);
		Sprite("logo", 0, 20, 30, 8).AddComponent<rotation>().y_speed = 30;
		GameObject play = Box("playButton", 0, 6, 24, 8);
		button b = play.AddComponent<button>();
		// Loaded by name, which Engine.Load finds in the list Boot built.
		b.scene = "stages";
		b.isItScene = true;
		creditsButton c = Box("creditsButton", 0, -6, 24, 6).AddComponent<creditsButton>();
		c.isItScene = true;
		c.playButton = play;
		// The credits text sits at the play button's place and the back label at the credits
		// button's.
		c.creditsGo = Text("credits", 0, 6);
		c.backButton = Text("backLabel", 0, -6);
		Box("exitButton", 0, -16, 24, 6).AddComponent<exitbutton>().isItScene = true;
		urlScript u = Box("linkButton", -40, -24, 12, 6).AddComponent<urlScript>();
		u.url = "http://example.com/";
		u.isItUrl = true;
	}

	// The chapter list: six tiles on a scrolled set.
	static void Stages () {
		Common();
		SoundButton(44, 24);
		GameObject set = Obj("chapters", 0, 0);
		set.AddComponent<Rigidbody>().useGravity = false;
		for (int n = 1; n <= 6; n++) {
			GameObject tile = Box("chapter" + n, 0, 0, 30, 30, set);
			menuChaptersSelecter s = tile.AddComponent<menuChaptersSelecter>();
			s.chapter = n;
			// The tiles and the scroller share the key chaptersPos; both strings have to match.
			s.posVar = "chaptersPos";
			s.locked = Sprite("locked", 0, 0, 1, 1, tile);
			s.unLocked = Sprite("unlocked", 0, 0, 1, 1, tile);
			chapterStar star = Text("chapterStars", 0, -0.4f, "", tile).AddComponent<chapterStar>();
			// Chapter n covers stages 10n-9 to 10n: chapter 3 gives 21 to 30.
			star.from = n * 10 - 9;
			star.to = n * 10;
		}
		menuScroller m = Obj("scroller", 0, 0).AddComponent<menuScroller>();
		m.stageSet = set.transform;
		m.posVar = "chaptersPos";
		m.menuLength = -200;
		progress p = Text("progress", 0, -22).AddComponent<progress>();
		p.all = 180;
		p.from = 1;
		p.to = 60;
		Sprite("selectMenuStar", 14, 24, 4, 4);
		Text("nextChapter", 26, 24).AddComponent<zadanieChap>();
		Text("loading", 0, -17);
		GameObject back = Box("back", -40, 24, 12, 6);
		back.AddComponent<backToMenu>().stageText = back;
	}

	// A chapter's stage list: ten tiles on a scrolled set.
	static void Chapter (int n) {
		Common();
		SoundButton(44, 24);
		GameObject set = Obj("stageSet", 0, 0);
		set.AddComponent<Rigidbody>().useGravity = false;
		for (int i = 1; i <= 10; i++) {
			// Stage number 10n-10+i: in chapter 2, i = 1 gives stage 11 and i = 10 gives 20, the
			// range chapterStar uses on the chapter list.
			GameObject tile = Box("stage" + (n * 10 - 10 + i), 0, 0, 30, 30, set);
			menuStageSelecter s = tile.AddComponent<menuStageSelecter>();
			s.stage = n * 10 - 10 + i;
			s.selfPos = i;
			// The same key the scroller below gets, e.g. chapter2Pos for chapter 2.
			s.posVar = "chapter" + n + "Pos";
			s.parent = set;
			// Unlike the chapter tiles, the locked sprite starts hidden here and the unlocked one
			// shown.
			s.locked = Hidden(Sprite("locked", 0, 0, 1, 1, tile));
			s.unLocked = Sprite("unlocked", 0, 0, 1, 1, tile);
			// Each badge is told its stage number; the five materials it can take are given to the
			// stars server just below.
			Sprite("badge", 0, -0.35f, 0.5f, 0.15f, tile).AddComponent<starsMateralClient>().stage = s.stage;
		}
		starsMateralServer server = Obj("starsServer", 0, 0).AddComponent<starsMateralServer>();
		server.star1 = new Material("starsArea");
		server.star2 = new Material("starsAreaTime");
		server.star3 = new Material("starsAll");
		server.star4 = new Material("starsAreaCount");
		server.star5 = new Material("starsNone");
		menuScroller m = Obj("scroller", 0, 0).AddComponent<menuScroller>();
		m.stageSet = set.transform;
		m.posVar = "chapter" + n + "Pos";
		Sprite("selectMenuStar", 14, 24, 4, 4);
		Text("nextStage", 26, 24).AddComponent<zadanie>();
		Text("loading", 0, -17);
		// Only chapter 1 gets the tutorial arrow, whose tip starts hidden.
		if (n == 1)
			Obj("tutorialArrow", 0, 0).AddComponent<tutorialArrow>().arrow = Hidden(Sprite("tutorialArrowTip", 0, -19, 4, 4));
		GameObject back = Box("back", -40, 24, 12, 6);
		back.AddComponent<stageSelectMenu>().stageText = back;
	}
}
