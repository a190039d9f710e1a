using System;
using System.IO;
using UnityEngine;

// The engine, Options, Score and Profile are static: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helpers: a new screen as a scene would load it, taps through the game's own touch path, and
/// the console log.
/// </summary>
static class Game {
	/// <summary>Clears the engine, the saved data and the game's settings, and loads an empty screen with a camera.</summary>
	public static void NewScreen(string level) {
		Player.Reset();
		Profile.Clear();
		Options.Reset();
		Score.Reset();
		Application.LoadLevel(level);
		Player.Frame(0);
		new GameObject("Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
	}

	/// <summary>An object on the Button layer with a collider, at (x, y), carrying T.</summary>
	public static T Button<T>(float x, float y) where T : MonoBehaviour, new() {
		GameObject go = new GameObject(typeof(T).Name);
		go.layer = LayerMask.NameToLayer("Button");
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<Collider>();
		go.AddComponent<Renderer>();
		return go.AddComponent<T>();
	}

	/// <summary>Clicks at the object's screen position and runs the frames of the press and the release.</summary>
	public static void Tap(Component target) {
		Player.Click(Camera.main.WorldToScreenPoint(target.transform.position));
		Player.Frame(0.1f);
		Player.Frame(0.1f);
	}

	/// <summary>Clicks the centre of a rect the GUI drew (y down) and runs the frame of the press.</summary>
	public static void Click(Rect drawn) {
		Player.Click(new Vector2(drawn.x + drawn.width / 2, Screen.height - (drawn.y + drawn.height / 2)));
		Player.Frame(0.1f);
	}

	/// <summary>AudioManager's sources: 0 the background sound, 1 the effects.</summary>
	public static AudioSource Sound(int index) {
		return ((AudioManager)UnityEngine.Object.FindObjectOfType(typeof(AudioManager))).GetComponentsInChildren<AudioSource>()[index];
	}

	/// <summary>Runs frames of 0.1 s for the given seconds.</summary>
	public static void Run(float seconds) {
		for(float t = 0; t < seconds; t += 0.1f) Player.Frame(0.1f);
	}

	/// <summary>What the run writes to the console.</summary>
	public static string Log(Action run) {
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			run();
		} finally {
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
