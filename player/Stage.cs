// The stages, build index 1 to 60: one plain layout and the same targets for each. The play area
// is 80 x 40 inside walls that also fill the margins around it; stage 1 also runs the tutorial.
using UnityEngine;

public static partial class Player {
	/// <summary>
	/// fills[i] belongs to shapes[i]; grower multiplies it by the grown box, so a circle grown to 4
	/// x 4 counts 4 * 4 * 0.785 = 12.56 units of area.
	/// </summary>
	static readonly string[] shapes = { "triangle", "rectangle", "square", "circle", "pentagon", "hexagon" };
	// How much of its box each shape fills, in the order above.
	static readonly float[] fills = { 0.5f, 1, 1, 0.785f, 0.688f, 0.75f };

	/// <summary>
	/// n is used only for the pause menu's LEVEL and for the tutorial test; layout, shapes and
	/// targets are the same on every stage.
	/// </summary>
	static void Stage (int n) {
		Common();
		Sprite("background", 0, 0, 100, 60).AddComponent<textureAnim>();
		// Wall spans: bottom y -30 to -25, top 15 to 30, left x -50 to -40, right 40 to 50,
		// leaving x -40 to 40 and y -25 to 15, the 80 x 40 given as gamePlace below.
		Box("wallBottom", 0, -27.5f, 100, 5);
		Box("wallTop", 0, 22.5f, 100, 15);
		Box("wallLeft", -45, -5, 10, 40);
		Box("wallRight", 45, -5, 10, 40);
		// At x 46 the sound button lies over the right wall, outside the play area.
		GameObject sound = SoundButton(46, 0);
		GameObject pauseButton = Hidden(Box("pauseButton", 46, 26, 6, 6));
		GameObject cross = Prefab(Sprite("cross", 0, 0, 3, 3));
		cross.AddComponent<destroyer>().lifeTime = 0.5f;

		// The zones that check the place first, each spawning its shape.
		var zones = new Transform[6];
		var icons = new Transform[6];
		for (int i = 0; i < 6; i++) {
			// The rectangle's box is 3 x 2 and every other shape's 2 x 2; its zone gets the same
			// box.
			float w = shapes[i] == "rectangle" ? 3 : 2;
			GameObject shape = Sprite(shapes[i] + "Body", 0, 0, w, 2);
			shape.AddComponent<Collider>();
			shape.AddComponent<Rigidbody>();
			vertel v = shape.AddComponent<vertel>();
			v.rotSpeed = 1;
			v.randomiser = true;
			shape.AddComponent<pauseBoolean>();
			shape.AddComponent<material>();
			grower g = shape.AddComponent<grower>();
			// With speed 1.5 and a step of 0.02, grower scales by 1.03 each fixed frame while the
			// press is held and nothing has been touched: one second, 50 frames, gives about 4.38
			// times, so a 2 x 2 square reaches about 8.8 x 8.8.
			g.speed = 1.5f;
			g.fill = fills[i];
			translater t = Sprite("outline", 0, 0, 1, 1, shape).AddComponent<translater>();
			t.target = shape.transform;
			t.xCount = 0.3f;
			t.yCount = 0.3f;
			// Made a prefab only after its outline child exists, because Prefab takes children out
			// of the scene with it.
			Prefab(shape);
			GameObject zone = Prefab(Obj(shapes[i], 0, 0, w, 2));
			zone.AddComponent<Collider>().isTrigger = true;
			Rigidbody r = zone.AddComponent<Rigidbody>();
			r.isKinematic = true;
			r.useGravity = false;
			verificationZone z = zone.AddComponent<verificationZone>();
			// Each zone is linked to its own shape and to the one shared cross.
			z.obj = shape.transform;
			z.crest = cross.transform;
			zones[i] = zone.transform;
			GameObject icon = Prefab(Sprite(shapes[i] + "Icon", 0, 0, 5, 5));
			icon.AddComponent<reverser>();
			// The icon's gyroRound and destroyer start disabled.
			icon.AddComponent<gyroRound>().enabled = false;
			icon.AddComponent<destroyer>().enabled = false;
			icons[i] = icon.transform;
		}

		GameObject arrow = Sprite("arrow", -46, -20, 4, 4);
		GameObject gyroObject = Obj("gyro", -46, -20);
		gyro gy = gyroObject.AddComponent<gyro>();
		gy.massCenter = Obj("massCenter", 0, 0, 1, 1, gyroObject).transform;
		gy.arrow = arrow.transform;
		// pseudoGrav is on exactly when the host was started without a tilt sensor.
		gy.pseudoGrav = !device;

		GameObject percent = Text("percent", -10, 26);
		percent.AddComponent<Animation>();
		bodyInstanser b = Obj("bodyInstanser", 0, 0).AddComponent<bodyInstanser>();
		b.zadaniePercent = 60;
		b.zadanieTimeMin = 1;
		b.zadanieTimeSec = 30;
		b.zadanieBodys = 4;
		b.gyroArrow = arrow.transform;
		// body lists the zones as square, rectangle, circle, triangle, pentagon, hexagon, while
		// bodyIcons keeps the order of shapes.
		b.body = new[] { zones[2], zones[1], zones[3], zones[0], zones[4], zones[5] };
		b.bodyIcons = icons;
		b.materials = new Material[6];
		for (int i = 0; i < 6; i++)
			b.materials[i] = new Material("shape" + (i + 1));
		b.usedMaterials = new Material[6];
		// Three icon slots, matching the three positions at x -42, -36 and -30.
		b.icons = new Transform[3];
		b.oldIcons = new GameObject[0];
		b.iconsPos = new[] { Obj("slot1", -42, 26).transform, Obj("slot2", -36, 26).transform, Obj("slot3", -30, 26).transform };
		b.iconMat = new Material("iconFront");
		b.percentText = percent;
		b.zadaniePercentText = Text("targetPercent", -2, 26);
		b.bodysText = Text("shapesUsed", 8, 26);
		b.zadanieBodysText = Text("targetShapes", 12, 26);
		b.zadanieTimeText = Text("targetTime", 32, 26);
		b.gamePlace = new Vector2(80, 40);
		b.pauseButton = pauseButton;
		b.crest = cross.transform;
		b.soundButton = sound;
		Text("timer", 24, 26).AddComponent<timer>();

		// The pause menu, hidden until the pause button is pressed.
		GameObject menu = Hidden(Obj("pauseMenu", 0, 0));
		GameObject scroll = Hidden(Sprite("pauseBackground", 0, -5, 80, 40, null));
		scroll.transform.parent = menu.transform;
		scroll.renderer.materials = new[] { new Material("pauseLayer1"), new Material("pauseLayer2"), new Material("pauseLayer3") };
		pauseBackgroundScroll ps = scroll.AddComponent<pauseBackgroundScroll>();
		ps.speed1 = 0.01f;
		ps.speed2 = 0.02f;
		ps.speed3 = 0.03f;
		pauseMenu pm = Obj("pauseControl", 0, 0).AddComponent<pauseMenu>();
		pm.LEVEL = n;
		pm.pauseButton = pauseButton;
		// Children of the hidden pause menu and hidden themselves as well.
		pm.restartButton = Hidden(Box("restartButton", -15, -5, 10, 6, menu));
		pm.playButton = Hidden(Box("playButton", 0, -5, 10, 6, menu));
		pm.exitButton = Hidden(Box("exitButton", 15, -5, 10, 6, menu));
		pm.soundButton = sound;
		// This text is not a child of the pause menu.
		pm.gravityCountText = Text("gravityCount", 0, 0);
		// The menu object is handed over as it is: it stays in the scene, only hidden.
		pm.pauseMenuPrefab = menu;

		// The task panel shown at the start, and again under the result menus.
		GameObject panel = Obj("taskPanel", 0, 0);
		// The plane is not a child of the panel, so it has to be hidden on its own, as stage 1
		// does below.
		GameObject plane = Sprite("plane", 0, 0, 100, 60);
		Text("chapterText", 0, 14, "", panel).AddComponent<tasksText>();
		// The @ lets the class named continue, a C# keyword, be used as a name.
		@continue c = Box("continueButton", 0, -12, 16, 6, panel).AddComponent<@continue>();
		c.zadanie = panel;
		c.plane = plane;
		c.pauseButton = pauseButton;

		stageBraker sb = Obj("stageBraker", 0, 0).AddComponent<stageBraker>();
		// The three task lines are children of the panel and hide with it.
		sb.percentGO = Text("taskPercent", 0, 8, "", panel);
		sb.timerGO = Text("taskTime", 0, 2, "", panel);
		sb.bodysGO = Text("taskShapes", 0, -4, "", panel);
		sb.zadanie = panel;
		sb.pauseButton = pauseButton;
		sb.soundButton = sound;
		sb.trueMat = new Material("starOn");
		sb.falseMat = new Material("starOff");
		sb.winBackMenu = Hidden(Obj("winMenu", 0, 0));
		// The next-stage button also carries a text mesh, besides its sprite and collider.
		sb.nextStageButton = Hidden(Box("nextStageButton", 20, -20, 12, 6, sb.winBackMenu));
		sb.nextStageButton.AddComponent<TextMesh>();
		sb.replayButton = Hidden(Box("replayButton", 0, -20, 12, 6, sb.winBackMenu));
		sb.wExitButton = Hidden(Box("exitButton", -20, -20, 12, 6, sb.winBackMenu));
		sb.stars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// The stars sit at x -10, 0 and 10 inside the win menu.
			sb.stars[i] = Hidden(Sprite("star" + (i + 1), i * 10 - 10, -2, 6, 6, sb.winBackMenu));
			sb.stars[i].AddComponent<Animation>();
		}
		// Not under the win menu, so it is shown and hidden apart from it.
		sb.complete = Hidden(Sprite("complete", 0, 0, 1, 1));
		sb.complete.AddComponent<Animation>().clip = new AnimationClip { name = "complete", length = 1.5f };
		percenter pc = sb.complete.AddComponent<percenter>();
		pc.lifeTime = 0.5f;
		sb.complete.AddComponent<percentAnim>();
		sb.failedBackMenu = Hidden(Obj("failedMenu", 0, 0));
		sb.retryButton = Hidden(Box("retryButton", 10, -20, 12, 6, sb.failedBackMenu));
		sb.fExitButton = Hidden(Box("exitButton", -10, -20, 12, 6, sb.failedBackMenu));
		sb.falsemen = Hidden(Sprite("failed", 0, 0, 40, 10));
		sb.falsemen.AddComponent<Animation>().clip = new AnimationClip { name = "failed", length = 1.5f };
		Obj("musicChanger", 0, 0).AddComponent<musicChanger>();

		if (n == 1) {
			// The tutorial does continue's work, so the task panel and the plane start hidden.
			panel.SetActiveRecursively(false);
			plane.SetActiveRecursively(false);
			tutorialScript tu = Obj("tutorial", 0, 0).AddComponent<tutorialScript>();
			// Only the first tip starts shown.
			tu.tutorialTip1 = Sprite("tip1", 0, 0, 20, 10);
			tu.tutorialTip2 = Hidden(Sprite("tip2", 0, 0, 20, 10));
			tu.tutorialTip3 = Hidden(Sprite("tip3", 0, 0, 20, 10));
			tu.tutorialText = Text("tutorialText", 0, 10);
			tu.tutorialBackgroung = Sprite("tutorialBackground", 0, 10, 60, 6);
			tu.pauseButton = pauseButton;
		}
	}
}
