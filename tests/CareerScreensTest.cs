/*
 * Walks the career and practice menus through the stub player. Each test makes a screen with
 * Game.NewScreen, sets Profile values, places buttons and indicator objects, runs frames and taps.
 * It then checks the loaded level name, the indicator texts and the static Options. A level change
 * only removes the old root objects, so Load and Loaded stand in for a scene change: Load asks for
 * the level and runs the frame that swaps it. Indicator, Levels and Practice build the objects
 * each scene would hold.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 8 to 11: the career mode, difficulty and exercise screens, and the practice setup.</summary>
public class CareerScreensTest {
	// The screen just loaded gets its camera, as every scene has one.
	static void Loaded(string level) {
		Assert.Equal(level, Application.loadedLevelName);
		new GameObject("Camera").AddComponent<Camera>();
	}

	static void Load(string level) {
		Application.LoadLevel(level);
		// A zero-second frame carries out the queued level change without moving Time.time.
		Player.Frame(0);
		Loaded(level);
	}

	// An indicator carrying T, under the parent if one is given; T shows on its TextMesh or Renderer.
	static TextMesh Indicator<T>(Component parent) where T : MonoBehaviour, new() {
		GameObject indicator = new GameObject(typeof(T).Name);
		if(parent != null) indicator.transform.parent = parent.transform;
		indicator.AddComponent<Renderer>();
		indicator.AddComponent<T>();
		// The TextMesh is returned because the tests read the indicator's text and, through it,
		// its Renderer.
		return indicator.AddComponent<TextMesh>();
	}

	[Fact]
	public void ExerciseModeButtonLoadsTheModesDifficulty() {
		Game.NewScreen("SelectExerciseMode");
		Profile.Create();
		Profile.SetInt("DifficultyMajorMinor", 1);
		Profile.SetInt("DifficultyGreekModes", 3);
		Profile.SetInt("LastLevelGreekModes", 3);
		// Only greek's mode is set; majorMinor keeps its own. They sit at x -2 and 2 so each has
		// its own tap point.
		ExerciseModeButton majorMinor = Game.Button<ExerciseModeButton>(-2, 0), greek = Game.Button<ExerciseModeButton>(2, 0);
		greek.mode = InputModes.GreekModes;
		TextMesh majorMinorProgress = Indicator<ProgressIndicator>(majorMinor), greekProgress = Indicator<ProgressIndicator>(greek);
		TextMesh majorMinorDifficulty = Indicator<DifficultyIndicator>(majorMinor), greekDifficulty = Indicator<DifficultyIndicator>(greek);
		Player.Frame(0.1f);
		// Progress shows as the texture offset: 0.5 for majorMinor and 0.25 for greek. Difficulty
		// 1 reads Fácil and 3 reads Difícil.
		Assert.Equal(0.5f, majorMinorProgress.renderer.material.mainTextureOffset.x);
		Assert.Equal(0.25f, greekProgress.renderer.material.mainTextureOffset.x);
		Assert.Equal("Fácil", majorMinorDifficulty.text);
		Assert.Equal("Difícil", greekDifficulty.text);
		Game.Tap(greek);
		// Game.Tap must leave the load finished, since Loaded checks the level name at once.
		Loaded("SelectExercise");
		Assert.Equal(InputModes.GreekModes, Options.InputMode);
		// The array is float[], so the integer options compare as floats: 45 for Time, 12 hits, 2
		// for MaxSequencedErrors and 1 for ErrorTime at greek's difficulty 3.
		Assert.Equal(new[] { 45f, 12, 2, 1 }, new[] { Options.Time, Options.MinHits, Options.MaxSequencedErrors, Options.ErrorTime });
		TextMesh mode = Indicator<InputModeIndicator>(null), difficulty = Indicator<DifficultyIndicator>(null);
		InputModeDependent shown = new GameObject("Shown").AddComponent<InputModeDependent>(), hidden = new GameObject("Hidden").AddComponent<InputModeDependent>();
		shown.modes = new[] { InputModes.GreekModes, InputModes.Specials };
		hidden.modes = new[] { InputModes.MajorMinor, InputModes.Minors };
		Player.Frame(0.1f);
		Assert.Equal("Modos Gregos", mode.text);
		Assert.Equal("Difícil", difficulty.text);
		// The object listing the current GreekModes stays active; the one without it is
		// deactivated.
		Assert.True(shown.gameObject.activeSelf);
		Assert.False(hidden.gameObject.activeSelf);
	}

	[Fact]
	public void DifficultyChangeIsConfirmedAndResetsProgress() {
		Game.NewScreen("SelectExerciseMode");
		Profile.Create();
		Profile.SetInt("DifficultyMinors", 1);
		Profile.SetInt("LastLevelMinors", 4);
		ExerciseModeButton minors = Game.Button<ExerciseModeButton>(0, 0);
		minors.mode = InputModes.Minors;
		ChangeDifficultyButton change = Game.Button<ChangeDifficultyButton>(2, 0);
		// As a child of minors, the change button takes that parent's mode, as the next assert
		// shows.
		change.transform.parent = minors.transform;
		Game.Tap(change);
		Assert.Equal(InputModes.Minors, Options.InputMode);
		// Another difficulty than the stored one asks first; the confirmation stores it.
		Loaded("SelectDifficulty");
		DifficultyButton hard = Game.Button<DifficultyButton>(0, 0);
		hard.difficulty = 3;
		Game.Tap(hard);
		// Tapping 3 against the stored 1 does not store it yet; it leads to the confirmation
		// screen instead.
		Assert.Equal(1, Profile.GetInt("DifficultyMinors"));
		Loaded("ChangeDifficultyConfirm");
		Game.Tap(Game.Button<ChangeDifficultyConfirmButton>(0, 0));
		Assert.Equal("SelectExercise", Application.loadedLevelName);
		Assert.Equal(3, Profile.GetInt("DifficultyMinors"));
		// Confirming stores 3 and resets the reached level from 4 to 0.
		Assert.Equal(0, Profile.GetInt("LastLevelMinors"));
		// The stored difficulty goes on at once.
		Load("SelectDifficulty");
		hard = Game.Button<DifficultyButton>(0, 0);
		hard.difficulty = 3;
		Game.Tap(hard);
		// Now the tapped and stored difficulties match, so the tap goes straight to
		// SelectExercise.
		Assert.Equal("SelectExercise", Application.loadedLevelName);
	}

	// Levels 2 (open), 3 (open, the one after LastLevel 2) and 4 (locked) of the SelectExercise
	// screen, started; level 3 is a hearing exercise.
	static ExerciseButton[] Levels() {
		ExerciseButton[] buttons = new ExerciseButton[3];
		for(int i = 0; i < 3; i++) {
			// x = 2i - 2 puts the buttons at -2, 0 and 2, one tap point each.
			buttons[i] = Game.Button<ExerciseButton>(2 * i - 2, 0);
			buttons[i].level = i + 2;
			buttons[i].lockedColor = Color.red;
			buttons[i].gameObject.AddComponent<Animation>();
			buttons[i].lockSymbol = new GameObject("Lock");
			buttons[i].lockSymbol.transform.parent = buttons[i].transform;
		}
		buttons[1].mode = TrainingModes.Hearing;
		buttons[1].clef = Clefs.Bass;
		buttons[1].type = Types.DescMelodic;
		buttons[1].variation = 1;
		buttons[1].root = 5;
		Player.Frame(0.1f);
		return buttons;
	}

	[Fact]
	public void ExerciseButtonsUnlockUpToTheNextLevel() {
		Game.NewScreen("SelectExercise");
		Profile.Create();
		Options.InputMode = InputModes.Specials;
		Profile.SetInt("LastLevelSpecials", 2);
		// LastLevel 2 leaves level 3 as the next open one. The JustUnlocked mark makes it animate,
		// and the mark is reset to -1, so on the later visit it does not.
		Profile.SetInt("JustUnlockedLevelSpecials", 2);
		ExerciseButton[] buttons = Levels();
		Assert.False(buttons[0].animation.isPlaying);
		Assert.False(buttons[0].lockSymbol.activeSelf);
		Assert.True(buttons[1].animation.isPlaying);
		Assert.Equal(-1, Profile.GetInt("JustUnlockedLevelSpecials"));
		Assert.Equal(LayerMask.NameToLayer("Default"), buttons[2].gameObject.layer);
		// Level 4 stays locked: it shows lockedColor, and a tap on it leaves the screen unchanged.
		Assert.Equal(Color.red, buttons[2].renderer.material.color);
		Game.Tap(buttons[2]);
		Assert.Equal("SelectExercise", Application.loadedLevelName);
		Game.Tap(buttons[1]);
		Assert.Equal("GameHearing", Application.loadedLevelName);
		Assert.Equal(GameModes.Carrer, Options.Mode);
		// The tapped button's fields become the Options, with its level 3 and the career mode
		// Carrer.
		Assert.Equal((3, Clefs.Bass, TrainingModes.Hearing, Types.DescMelodic, 1, 5), (Options.Level, Options.Clef, Options.TrainingMode, Options.Type, Options.Variation, Options.Root));
		// The next visit: level 3 is plainly open.
		Load("SelectExercise");
		buttons = Levels();
		Assert.False(buttons[1].animation.isPlaying);
		Assert.False(buttons[1].lockSymbol.activeSelf);
		Game.Tap(buttons[0]);
		Assert.Equal("GameStaffComplete", Application.loadedLevelName);
		TextMesh level = Indicator<LevelIndicator>(null);
		Player.Frame(0.1f);
		// After a tap on level 2, the level indicator on the game screen reads Fase 2.
		Assert.Equal("Fase 2", level.text);
	}

	// The practice screen just loaded, with its selection indicator showing the text, and a button
	// carrying T.
	static T Practice<T>(string level, string shown) where T : MonoBehaviour, new() {
		Loaded(level);
		TextMesh indicator = Indicator<PracticeSelectionIndicator>(null);
		// One frame lets the indicator fill in its text before it is checked.
		Player.Frame(0.1f);
		Assert.Equal(shown, indicator.text);
		return Game.Button<T>(0, 0);
	}

	[Fact]
	public void PracticeScreensSetTheOptions() {
		Game.NewScreen("PracticeSelectMode");
		Options.Mode = GameModes.Carrer;
		new GameObject("Settings").AddComponent<PracticeSettingsController>();
		ModeButton mode = Game.Button<ModeButton>(0, 0);
		mode.mode = InputModes.Specials;
		Player.Frame(0.1f);
		// After one frame the screen has switched Mode from Carrer to Practice.
		Assert.Equal(GameModes.Practice, Options.Mode);
		Game.Tap(mode);
		PracticeTrainingButton training = Practice<PracticeTrainingButton>("PracticeSelectTraining", "Especiais");
		Game.Tap(training);
		PracticeSelectTypeButton type = Practice<PracticeSelectTypeButton>("PracticeSelectType", "Visual\nEspeciais");
		type.type = Types.DescMelodic;
		Game.Tap(type);
		// Each choice goes in front of the earlier ones, one per line: type, then training, then
		// mode.
		PracticeClefButton clef = Practice<PracticeClefButton>("PracticeSelectClef", "Descendentes\nVisual\nEspeciais");
		clef.clef = Clefs.Alto;
		Game.Tap(clef);
		Assert.Equal("GameStaffComplete", Application.loadedLevelName);
		Assert.Equal((InputModes.Specials, TrainingModes.Normal, Types.DescMelodic, Clefs.Alto), (Options.InputMode, Options.TrainingMode, Options.Type, Options.Clef));
		// Back from each screen; the last lands on the training screen again.
		foreach((string from, string to) in new[] { ("PracticeSelectTraining", "PracticeSelectMode"), ("PracticeSelectClef", "PracticeSelectType"), ("PracticeSelectType", "PracticeSelectTraining") }) {
			Load(from);
			Game.Tap(Game.Button<PracticeBackButton>(0, 0));
			Assert.Equal(to, Application.loadedLevelName);
		}
		// Hearing skips the clef.
		training = Practice<PracticeTrainingButton>("PracticeSelectTraining", "Especiais");
		training.trainingMode = TrainingModes.Hearing;
		Game.Tap(training);
		type = Practice<PracticeSelectTypeButton>("PracticeSelectType", "Auditivo\nEspeciais");
		Game.Tap(type);
		// With Hearing, tapping the type loads GameHearing directly, and Type ends as AllMelodic
		// with the button's type left unset.
		Assert.Equal("GameHearing", Application.loadedLevelName);
		Assert.Equal(Types.AllMelodic, Options.Type);
	}
}
