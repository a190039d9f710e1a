/*
 * These tests build the help and exit screens by hand, run frames and taps on them, and check the
 * time scale, what is drawn and the other screen objects. HelpScreen assembles the help overlay
 * and the objects around it, and Choice hangs the yes and no buttons under the exit alert. The
 * platform and Options are set before the objects are made, so each visit sees them.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 14 (help overlay, platform texts, hints, mode-dependent objects) and 19 (exit alert).</summary>
public class OverlaysTest {
	/// <summary>
	/// The drawn list reports a texture's name, so tests find each piece by the name given here.
	/// </summary>
	static GameObject Child(string name, GameObject parent, string texture) {
		GameObject go = new GameObject(name);
		go.AddComponent<Renderer>().material.mainTexture = new Texture { name = texture };
		go.transform.parent = parent.transform;
		return go;
	}

	// The screen as its scene makes it: the help overlay with its backdrop and one 4x2 balloon at the
	// centre, the help button, a label with a desktop text, a hint and a career-only object.
	static HelpButton HelpScreen(out TextMesh label, out GameObject hint, out GameObject careerOnly) {
		GameObject overlay = new GameObject("Overlay");
		Child("BG", overlay, "backdrop");
		GameObject balloonObject = Child("Balloon", overlay, "balloon");
		// At this scale the balloon is drawn 256 by 128 at the centre of 960 by 640: x is (960 -
		// 256) / 2 = 352 and y is (640 - 128) / 2 = 256.
		balloonObject.transform.localScale = new Vector3(4, 2, 1);
		HelpBalloon balloon = balloonObject.AddComponent<HelpBalloon>();
		balloon.text = "Tap the staff";
		balloon.textArea = Child("TextArea", balloonObject, null);
		balloonObject.AddComponent<PlatformAlternativeBalloon>().text = "Click the staff";
		label = new GameObject("Label").AddComponent<TextMesh>();
		label.text = "Tap";
		label.gameObject.AddComponent<PlatformAlternativeText>().text = "Click";
		hint = new GameObject("Hint");
		hint.AddComponent<Hints>();
		careerOnly = new GameObject("CareerOnly");
		careerOnly.AddComponent<ModeDependent>().mode = GameModes.Carrer;
		HelpButton help = Game.Button<HelpButton>(6, 4);
		help.overlay = overlay;
		help.skin = new GUISkin();
		return help;
	}

	[Fact]
	public void HelpShowsOnFirstVisitAndOnTap() {
		Game.NewScreen("SelectExercise");
		Application.platform = RuntimePlatform.Android;
		HelpButton help = HelpScreen(out TextMesh label, out GameObject hint, out GameObject careerOnly);
		// On the first visit the help shows by itself and pauses the game with a time scale of 0.
		Player.Frame(0.1f);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains(("backdrop", new Rect(0, 0, 960, 640)), Player.Drawn);
		Assert.Contains(("balloon", new Rect(352, 256, 256, 128)), Player.Drawn);
		Assert.Contains(Player.Drawn, drawn => drawn.what == "Tap the staff");
		Assert.Equal("Tap", label.text);
		// Unity's == reports a destroyed object as null, so the hint is gone here.
		Assert.True(hint == null);
		Assert.False(careerOnly.activeSelf);
		// A tap anywhere on the camera closes the help and restores the time scale.
		Game.Tap(Camera.main);
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Player.Drawn);

		// The next visit to the screen, on a desktop, in career with hints.
		Application.platform = RuntimePlatform.LinuxPlayer;
		Options.Mode = GameModes.Carrer;
		Options.ShowHints = true;
		// The camera survives the level load, so Camera.main still answers on the next visit.
		Object.DontDestroyOnLoad(Camera.main.gameObject);
		Application.LoadLevel("SelectExercise");
		Player.Frame(0.1f);
		help = HelpScreen(out label, out hint, out careerOnly);
		Player.Frame(0.1f);
		// On a later visit the help stays hidden until its button is tapped.
		Assert.Empty(Player.Drawn);
		Assert.Equal("Click", label.text);
		Assert.True(hint != null);
		Assert.True(careerOnly.activeSelf);
		Game.Tap(help);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains(Player.Drawn, drawn => drawn.what == "Click the staff");
	}

	/// <summary>
	/// The choice button goes under the alert's transform.
	/// </summary>
	static ExitButtonConfirmation Choice(GameObject alert, ExitButtonConfirmation.ButtonType type, float x) {
		ExitButtonConfirmation choice = Game.Button<ExitButtonConfirmation>(x, 0);
		choice.type = type;
		choice.alert = alert;
		choice.transform.parent = alert.transform;
		return choice;
	}

	[Fact]
	public void ExitAlertPausesAndYesQuits() {
		Game.NewScreen("MainMenu");
		ExitButton exit = Game.Button<ExitButton>(6, 4);
		exit.alert = new GameObject("Alert");
		ExitButtonConfirmation yes = Choice(exit.alert, ExitButtonConfirmation.ButtonType.Yes, -2);
		ExitButtonConfirmation no = Choice(exit.alert, ExitButtonConfirmation.ButtonType.No, 2);
		Player.Frame(0.1f);
		// Awake hid the button; in the scene something shows it again (nothing in src does).
		exit.gameObject.SetActiveRecursively(true);
		Game.Tap(exit);
		Assert.True(exit.alert.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// This tap resumes time but leaves the alert open, since the No tap that follows still
		// hides it.
		Game.Tap(Camera.main);
		Assert.Equal(1, Time.timeScale);
		Game.Tap(no);
		Assert.False(exit.alert.activeSelf);
		Assert.False(Player.QuitRequested);
		Game.Tap(exit);
		Game.Tap(Camera.main);
		// Only Yes requests the quit; the earlier No left QuitRequested false.
		Game.Tap(yes);
		Assert.True(Player.QuitRequested);
	}
}
