/*
 * Base for the test classes. Each helper turns a scene name, object name or world point into text
 * commands for Player.Command, so a test reads as a script of presses, waits and key strokes.
 * Assertions then look at objects, TextMesh texts or lines the player printed.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player afresh, with empty PlayerPrefs, and drives it with typed commands.
public abstract class Game {
	protected Game () {
		// Invariant culture keeps decimal points in commands such as wait 0.1 and in the numbers
		// the game writes to texts, whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerPrefs.DeleteAll();
		Player.device = false;
		Player.Boot();
	}

	protected static void Load (object scene) {
		Engine.Load(scene);
		Do("wait 0.1");
	}

	// A stage with its task panel closed.
	protected static void Play (int stage) {
		Load(stage);
		Tap("continueButton");
		Do("wait 0.1");
	}

	protected static void Do (params string[] commands) {
		foreach (string c in commands) Player.Command(c);
	}

	protected static GameObject Find (string name) { return GameObject.Find(name); }

	protected static T Script<T> (System.Predicate<T> pick) where T : Component {
		foreach (GameObject g in Engine.objects) {
			var s = (T)g.GetComponent(typeof(T));
			if (s && pick(s)) return s;
		}
		return null;
	}

	protected static string Text (string name) { return Find(name).GetComponent<TextMesh>().text; }

	protected static string At (string name) { return At(Find(name).transform.position); }

	static string At (Vector3 world) {
		Vector3 p = Camera.main.WorldToScreenPoint(world);
		// Screen coordinates are rounded to whole numbers, so each pointer command holds two
		// integers separated by a space.
		return Mathf.Round(p.x) + " " + Mathf.Round(p.y);
	}

	protected static void Tap (string name) {
		string at = At(name);
		Do("down " + at, "up " + at);
	}

	// Presses at world x, y for some seconds, then lets go.
	protected static void Hold (float x, float y, float seconds) {
		string at = At(new Vector3(x, y, 0));
		Do("down " + at, "wait " + seconds, "up " + at);
	}

	protected static bool Printed (string line) { return Engine.printed.Contains(line); }
}
