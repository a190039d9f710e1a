using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game screen in a terminal. It does the Unity player's part: it makes the objects of
/// the GameStaffComplete screen with their fields set as the scene would, runs frames with the
/// engine stand-in's Player and prints what the screen shows.
/// Arguments: practice MODE, or career MODE DIFFICULTY LEVEL (MODE: MajorMinor, Minors, GreekModes,
/// Specials; DIFFICULTY 0 to 3). Each input line is one action: an empty line taps the screen,
/// 1, 2 ... press the answer keys, finish taps the finish button.
/// </summary>
public static class Program {
	const float FRAME = 1f / 30;
	// The staff: bottom space at y 0, top space at y 2, so a staff step is 0.2 high.
	const float STEP = 0.2f;
	const float FLOOR = -6 * STEP;

	public static void Main(string[] args) {
		if(args.Length < 2 || (args[0] == "career" && args.Length < 4)) {
			Console.WriteLine("usage: practice MODE | career MODE DIFFICULTY LEVEL   (MODE: MajorMinor, Minors, GreekModes, Specials)");
			return;
		}
		Options.InputMode = (InputModes)Enum.Parse(typeof(InputModes), args[1]);
		if(args[0] == "career") {
			Options.Mode = GameModes.Carrer;
			Options.Difficulty = int.Parse(args[2]);
			Options.Level = int.Parse(args[3]);
		} else {
			Options.Mode = GameModes.Practice;
		}
		// What the practice buttons (and a career level) set.
		Options.Type = Types.AllMelodic;
		Options.Clef = Clefs.Treble;
		Options.TrainingMode = TrainingModes.Normal;
		Options.Variation = 0;

		Application.LoadLevel("GameStaffComplete");
		Player.Frame(0);
		GameController game = MakeGameScreen();
		Player.Frame(FRAME);
		if(Options.Mode == GameModes.Carrer) Console.WriteLine(game.briefing.text);
		Console.Write("Respostas:");
		foreach(MajorMinorButton b in game.staff.GetComponent<Staff>().GetComponentsInChildren<MajorMinorButton>()) {
			Console.Write("  " + b.key + " " + (Scales)b.scale);
		}
		Console.WriteLine();
		Show(game);

		FinishButton finish = (FinishButton)UnityEngine.Object.FindObjectOfType(typeof(FinishButton));
		string line;
		while((line = Console.ReadLine()) != null) {
			line = line.Trim();
			if(line == "") Player.Click(Camera.main.WorldToScreenPoint(game.staff.transform.position));
			else if(line == "finish") Player.Click(Camera.main.WorldToScreenPoint(finish.transform.position));
			else Player.Key(line);
			for(int i = 0; i < 90; i++) {
				Player.Frame(FRAME);
				if(ShowResult()) return;
			}
			Show(game);
		}
	}

	/// <summary>
	/// Makes the GameStaffComplete screen for the input mode in Options (variation 0): a camera, the
	/// staff with its notes and answer buttons, the clef, the clock and briefing, help, sound and
	/// finish buttons.
	/// </summary>
	public static GameController MakeGameScreen() {
		Make("Camera", null, 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

		GameObject staffObject = Button("Staff", null, 0, 1, 12, 4);
		staffObject.AddComponent<AudioSource>();
		Staff staff = staffObject.AddComponent<Staff>();
		staff.accidentTextures = new Texture[] { Texture("sustenido"), Texture("bemol"), Texture("bequadro") };
		staff.armatureTextures = new Texture[14];
		for(int i = 0; i < 14; i++) {
			staff.armatureTextures[i] = Texture((i / 2 + 1) + (i % 2 == 0 ? " bemol(is)" : " sustenido(s)"));
		}
		staff.armatureY = new float[] { 1.4f, 1f, 1.2f };
		staff.note = Note(staffObject.transform, -4);
		staff.noteAccident = staff.note.FindChild("Accident");
		staff.auxiliarLines = Lines(staff.note);
		staff.noteSecond = Note(staffObject.transform, 4);
		staff.noteSecondAccident = staff.noteSecond.FindChild("Accident");
		staff.auxiliarLinesSecond = Lines(staff.noteSecond);
		staff.noteRef = Make("NoteRef", staffObject.transform, -4, 10 * STEP).transform;
		staff.armature = Make("Armature", staffObject.transform, -5, 1).transform;
		staff.armature.gameObject.AddComponent<Renderer>();
		staff.noteAudios = new AudioClip[NoteArrays.AllNotes.Length];
		for(int i = 0; i < staff.noteAudios.Length; i++) {
			staff.noteAudios[i] = new AudioClip { name = NoteArrays.AllNotes[i].ToString() };
		}

		// The answer buttons, each named by its scale number, as Staff finds the right one.
		int[] first = { 0, 2, 5, 12 }, count = { 2, 3, 7, 8 };
		int mode = (int)Options.InputMode;
		Transform buttons = Make("Buttons", staffObject.transform, 0, -3.2f).transform;
		buttons.gameObject.SetActiveRecursively(false);
		for(int i = 0; i < count[mode]; i++) {
			GameObject b = Button("" + (first[mode] + i), buttons, -6 + 1.7f * i, -3.2f, 1.5f, 0.8f);
			b.AddComponent<AudioSource>();
			MajorMinorButton answer = b.AddComponent<MajorMinorButton>();
			answer.staff = staff;
			answer.scale = first[mode] + i;
			answer.key = "" + (i + 1);
		}
		staff.buttonsMajorMinor = staff.buttonsMinors = buttons;
		staff.buttonsGreekModes = staff.buttonsSpecials = new Transform[] { buttons, buttons, buttons };

		Make("Clef", null, -6, 1).AddComponent<Renderer>().gameObject.AddComponent<Clef>().clefTextures = new Texture[] { Texture("sol"), Texture("fá"), Texture("dó") };

		GameObject overlay = Make("HelpOverlay", null, 0, 0);
		Make("BG", overlay.transform, 0, 0).AddComponent<Renderer>().material.mainTexture = Texture("fundo");
		GameObject balloonObject = Make("Balloon", overlay.transform, 0, 1);
		balloonObject.AddComponent<Renderer>().material.mainTexture = Texture("balão");
		HelpBalloon balloon = balloonObject.AddComponent<HelpBalloon>();
		balloon.text = "Ouça a escala e toque no botão do seu nome. Toque na pauta para ouvir de novo.";
		balloon.textArea = Make("BalloonText", balloonObject.transform, 0, 1);
		balloon.textArea.AddComponent<Renderer>();
		HelpButton help = Button("HelpButton", null, 6.5f, 3.5f, 0.8f, 0.8f).AddComponent<HelpButton>();
		help.overlay = overlay;
		help.skin = new GUISkin();

		AudioButton audioButton = Button("AudioButton", null, 5.5f, 3.5f, 0.8f, 0.8f).AddComponent<AudioButton>();
		audioButton.icon = audioButton.renderer;
		audioButton.icons = new Texture[] { Texture("bg1"), Texture("bg2"), Texture("bg3"), Texture("bg4"), Texture("mudo") };
		Button("FinishButton", null, 4.5f, 3.5f, 0.8f, 0.8f).AddComponent<FinishButton>();

		GameController game = Make("GameController", null, 0, 0).AddComponent<GameController>();
		game.staff = staffObject;
		game.helpButton = help;
		game.overlay = Make("TapToStart", null, 0, 0);
		game.time = Make("Clock", null, 6, 4.5f).AddComponent<TextMesh>();
		game.briefing = Make("Briefing", game.overlay.transform, 0, 2).AddComponent<TextMesh>();
		game.briefing.text = "Acerte %r% escalas\nCom até %w% erros seguidos/Sem errar duas vezes seguidas\nEm %m% min %s% s";
		game.briefingLabel = Make("BriefingLabel", game.overlay.transform, 0, 3).AddComponent<TextMesh>();
		game.briefingLabel.text = "Objetivo";
		return game;
	}

	static GameObject Make(string name, Transform parent, float x, float y) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	// An object that takes taps: on the Button layer, with a collider of that size.
	static GameObject Button(string name, Transform parent, float x, float y, float width, float height) {
		GameObject go = Make(name, parent, x, y);
		go.layer = LayerMask.NameToLayer("Button");
		go.transform.localScale = new Vector3(width, height, 1);
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>();
		return go;
	}

	static Texture Texture(string name) {
		return new Texture { name = name };
	}

	// A note head on the bottom space, with its degree numeral, accidental and three ledger lines.
	static Transform Note(Transform staff, float x) {
		GameObject note = Make("Note", staff, x, 0);
		note.AddComponent<Renderer>();
		GameObject degree = Make("Degree", note.transform, x, -2);
		degree.AddComponent<Renderer>();
		degree.AddComponent<TextMesh>();
		Make("Accident", note.transform, x - 0.3f, 0).AddComponent<Renderer>();
		for(int i = 0; i < 3; i++) Make("AuxiliarLine", note.transform, x, 0).AddComponent<Renderer>();
		return note.transform;
	}

	static Transform[] Lines(Transform note) {
		List<Transform> lines = new List<Transform>();
		for(int i = 0; i < note.childCount; i++) {
			if(note.GetChild(i).gameObject.name == "AuxiliarLine") lines.Add(note.GetChild(i));
		}
		return lines.ToArray();
	}

	static void Show(GameController game) {
		Staff staff = game.staff.GetComponent<Staff>();
		Console.WriteLine("Relógio " + game.time.text + "   acertos " + Score.Hits + "   erros " + Score.Misses);
		if(game.helpButton.IsVisible()) Console.WriteLine("Ajuda: Enter fecha");
		else if(game.overlay != null) Console.WriteLine("Enter para começar");
		if(staff.armature.gameObject.activeSelf) Console.WriteLine("Armadura: " + staff.armature.renderer.material.mainTexture.name);
		List<Transform> notes = new List<Transform>();
		for(int i = 0; i < staff.transform.childCount; i++) {
			Transform t = staff.transform.GetChild(i);
			if(t.FindChild("Degree") != null && t.gameObject.activeSelf && t.renderer.enabled) notes.Add(t);
		}
		notes.Sort((a, b) => a.position.x.CompareTo(b.position.x));
		List<string> shown = new List<string>();
		foreach(Transform t in notes) {
			string s = "passo " + Mathf.FloorToInt((t.position.y - FLOOR) / STEP + 0.5f);
			Transform accident = t.FindChild("Accident"), degree = t.FindChild("Degree");
			if(accident.gameObject.activeSelf) s += " " + accident.renderer.material.mainTexture.name;
			if(degree.renderer.enabled) s += " " + degree.GetComponent<TextMesh>().text;
			shown.Add(s);
		}
		if(shown.Count > 0) Console.WriteLine("Notas: " + string.Join(", ", shown));
	}

	// Once the game has loaded a result screen, makes its controller, runs a frame and prints it.
	static bool ShowResult() {
		string level = Application.loadedLevelName;
		if(level != "Victory" && level != "Defeat" && level != "PracticeReport") return false;
		GameObject screen = Make(level, null, 0, 0);
		TextMesh hits = Make("Hits", null, 0, 0).AddComponent<TextMesh>();
		TextMesh misses = Make("Misses", null, 0, 0).AddComponent<TextMesh>();
		TextMesh time = Make("Time", null, 0, 0).AddComponent<TextMesh>();
		if(level == "Victory") {
			VictoryController c = screen.AddComponent<VictoryController>();
			c.hitsField = hits;
			c.missesField = misses;
		} else if(level == "Defeat") {
			DefeatController c = screen.AddComponent<DefeatController>();
			c.hitsField = hits;
			c.missesField = misses;
		} else {
			PracticeReportController c = screen.AddComponent<PracticeReportController>();
			c.timeField = time;
			c.hitsField = hits;
			c.missesField = misses;
		}
		Player.Frame(FRAME);
		Console.WriteLine(level + ": acertos " + hits.text + ", erros " + misses.text + (level == "PracticeReport" ? ", tempo " + time.text : ""));
		return true;
	}
}
