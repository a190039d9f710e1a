using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 12 and 13: the game screen plays scale rounds, checks the answers, runs the clock and ends the game.</summary>
public class GameScreenTest {
	// The game screen as Program.Main makes it; its help overlay shows.
	static GameController Open(GameModes mode, InputModes input = InputModes.MajorMinor) {
		Game.NewScreen("GameStaffComplete");
		Options.InputMode = input;
		Options.Mode = mode;
		if(mode == GameModes.Carrer) Options.Difficulty = 1;
		GameController game = Program.MakeGameScreen();
		Player.Frame(0.1f);
		return game;
	}

	// Scale and root of the game's "Selected: <scale> <root>" line.
	static int[] Selected(string log) {
		return log.Split("Selected: ")[1].Split(' ', '\n').Take(2).Select(int.Parse).ToArray();
	}

	// A click closes the help, the next one starts the game; returns the scale and root drawn.
	static int[] Begin(GameController game) {
		Game.Tap(game);
		return Selected(Game.Log(() => Game.Tap(game)));
	}

	// The visible notes left to right: staff step, accidental sign, ledger lines, numeral if shown.
	static string Shown(Staff staff) {
		return string.Join(", ", staff.GetComponentsInChildren<Transform>().Where(t => t.FindChild("Degree") != null && t.renderer.enabled).OrderBy(t => t.position.x).Select(t => {
			Transform accident = t.FindChild("Accident"), degree = t.FindChild("Degree");
			return Mathf.FloorToInt((t.position.y + 1.2f) / .2f + .5f) + (accident.gameObject.activeSelf ? accident.renderer.material.mainTexture.name : "")
				+ " " + t.GetComponentsInChildren<Transform>().Count(l => l.gameObject.name == "AuxiliarLine")
				+ (degree.renderer.enabled ? " " + degree.GetComponent<TextMesh>().text : "");
		}));
	}

	// The same for the scale as NoteArrays spells it, ascending and descending (treble: step 0 is
	// E2, ledger lines from steps 5 and 17 out).
	static string[] Expected(Staff staff, int[] selected) {
		string[] numerals = "I II III IV V VI VII I".Split(' ');
		return new[] { false, true }.Select(descending => string.Join(", ", NoteArrays.GetScaleInClef(selected[0], selected[1], Clefs.Treble, descending).Select((n, i) => {
			int step = n.Octave * 7 + (int)n.Note - 16;
			return step + (n.Accident == Accidents.None ? "" : staff.accidentTextures[(int)n.Accident - 1].name)
				+ " " + Enumerable.Range(0, 3).Count(l => step > 16 + 2 * l || step < 6 - 2 * l)
				+ (Options.ShowDegrees ? " " + numerals[descending ? 7 - i : i] : "");
		}))).ToArray();
	}

	[Fact]
	public void RoundShowsAndPlaysAScaleAndScoresTheAnswers() {
		GameController game = Open(GameModes.Practice);
		Staff staff = game.staff.GetComponent<Staff>();
		MajorMinorButton[] answers = staff.GetComponentsInChildren<MajorMinorButton>();
		// The rounds draw Cb major (flats, a ledger line below), then B minor (sharps, one above).
		UnityEngine.Random.seed = 47;
		int[] selected = Begin(game);
		int direction = System.Array.IndexOf(Expected(staff, selected), Shown(staff));
		Assert.NotEqual(-1, direction);
		Assert.Equal(Color.magenta, staff.note.renderer.material.color);
		Game.Run(.3f);
		Assert.Equal(Color.black, staff.note.renderer.material.color);
		Assert.Equal(staff.noteAudios[NoteArrays.GetSoundIndexInScale(selected[0], selected[1], 1, Clefs.Treble, direction == 1)], staff.audio.played[1]);

		MajorMinorButton right = answers[selected[0]];
		Game.Tap(right);
		Assert.True(right.renderer.material.color.r < .5f);
		Assert.Equal(1, Score.Hits);
		selected = Selected(Game.Log(() => Game.Run(.6f)));
		Assert.Contains(Shown(staff), Expected(staff, selected));

		// A wrong answer: the miss comes after ErrorTime (2 s), then a new scale; the keys answer too.
		right = answers[selected[0]];
		MajorMinorButton wrong = answers[1 - selected[0]];
		Game.Tap(wrong);
		Assert.True(wrong.renderer.material.color.g < .5f);
		Assert.True(right.renderer.material.color.r < .5f);
		Game.Run(1.5f);
		Assert.Equal(0, Score.Misses);
		selected = Selected(Game.Log(() => Game.Run(.6f)));
		Assert.Equal(1, Score.Misses);
		Player.Key(answers[selected[0]].key);
		Player.Frame(.1f);
		Assert.Equal(2, Score.Hits);
	}

	[Fact]
	public void TapOnTheStaffWhileAnAnswerShowsDoesNotStopTheRound() {
		GameController game = Open(GameModes.Practice);
		Staff staff = game.staff.GetComponent<Staff>();
		MajorMinorButton[] answers = staff.GetComponentsInChildren<MajorMinorButton>();
		int[] selected = Begin(game);
		Game.Tap(answers[1 - selected[0]]);
		Game.Tap(staff);
		string log = Game.Log(() => Game.Run(2));
		Assert.Equal(1, Score.Misses);
		Assert.Contains("Selected: ", log);
		selected = Selected(log);
		Assert.Contains(Shown(staff), Expected(staff, selected));
		Game.Tap(answers[selected[0]]);
		Assert.Equal(1, Score.Hits);
	}

	[Fact]
	public void ClockCountsUpInPracticeAndDownInCareerUntilTheResult() {
		GameController game = Open(GameModes.Practice);
		Begin(game);
		Game.Run(3);
		Assert.Equal("00:03", game.time.text);
		Game.Tap((FinishButton)UnityEngine.Object.FindObjectOfType(typeof(FinishButton)));
		Assert.Equal("PracticeReport", Application.loadedLevelName);

		// Difficulty 01: 90 s, 8 hits, up to 5 misses in a row.
		game = Open(GameModes.Carrer);
		Assert.Equal("Acerte 8 escalas\nCom até 5 erros seguidos\nEm 1 min 30 s", game.briefing.text);
		Begin(game);
		Game.Run(3);
		Assert.Equal("01:26", game.time.text);
		Game.Run(88);
		Assert.Equal("Defeat", Application.loadedLevelName);
	}

	[Fact]
	public void CareerEndsByHitsAtTimeOverOrByMissesInARow() {
		foreach((int minHits, int hits, string result) in new[] { (0, 0, "PracticeReport"), (2, 1, "Defeat"), (2, 2, "Victory") }) {
			Begin(Open(GameModes.Carrer));
			Options.Time = 1;
			Options.MinHits = minHits;
			for(int i = 0; i < hits; i++) Score.AddHit();
			Game.Run(1);
			Assert.Equal(result, Application.loadedLevelName);
		}
		foreach(int limit in new[] { 0, 3 }) {
			Begin(Open(GameModes.Carrer));
			Options.MaxSequencedErrors = limit;
			Score.AddMiss();
			Score.AddMiss();
			Game.Run(1);
			Assert.Equal("GameStaffComplete", Application.loadedLevelName);
			Score.AddMiss();
			Game.Run(1);
			Assert.Equal(limit == 0 ? "GameStaffComplete" : "Defeat", Application.loadedLevelName);
		}
	}

	[Fact]
	public void StaffReplaysOnTapFollowsTheTypeAndShowsSignatureAndNumeralsByOptions() {
		// C minor scales: three flats; the seed draws the melodic one, whose A and B take naturals.
		GameController game = Open(GameModes.Practice, InputModes.Minors);
		Staff staff = game.staff.GetComponent<Staff>();
		Options.Root = 0;
		Options.Type = Types.DescMelodic;
		Options.ShowDegrees = true;
		UnityEngine.Random.seed = 0;
		int[] selected = Begin(game);
		Assert.True(staff.armature.gameObject.activeSelf);
		Assert.Equal("3 bemol(is)", staff.armature.renderer.material.mainTexture.name);
		Assert.Equal(Expected(staff, selected)[1], Shown(staff));
		Game.Run(3);
		Assert.Equal(new[] { "C None 4", "C None 3" }, new[] { staff.audio.played[0].name, staff.audio.played[7].name });
		Game.Tap(staff);
		Game.Run(3);
		Assert.Equal(16, staff.audio.played.Count);

		game = Open(GameModes.Practice, InputModes.Minors);
		staff = game.staff.GetComponent<Staff>();
		// Hearing training hides the signature; numerals hide without ShowDegrees.
		Options.Root = 0;
		Options.TrainingMode = TrainingModes.Hearing;
		Begin(game);
		Assert.False(staff.armature.gameObject.activeSelf);
		Assert.DoesNotContain("I", Shown(staff));
	}
}
