/*
 * Checks the victory, defeat and practice report screens, and the credits. Score is set once and
 * kept through the three Application.LoadLevel calls, which the Defeat and report assertions rely
 * on. Victory also records the level in the profile.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 15 (victory, defeat and practice report screens) and 17 (scrolling credits).</summary>
public class ResultsTest {
	/// <summary>
	/// A bare TextMesh for a controller to write its value into.
	/// </summary>
	static TextMesh Field() {
		return new GameObject("Field").AddComponent<TextMesh>();
	}

	// The Victory screen after a career game of that level.
	static VictoryController Victory(int level) {
		// LoadLevel instead of Game.NewScreen keeps Score and the profile. Options.Level is set
		// before the controller's first frame reads it.
		Application.LoadLevel("Victory");
		Player.Frame(0);
		Options.Level = level;
		VictoryController victory = new GameObject("Victory").AddComponent<VictoryController>();
		victory.hitsField = Field();
		victory.missesField = Field();
		Player.Frame(0.1f);
		return victory;
	}

	[Fact]
	public void ResultScreensPlayTheirClipShowTheScoreAndRaiseTheLevel() {
		Game.NewScreen("GameStaffComplete");
		Profile.Create();
		Options.InputMode = InputModes.Minors;
		Score.AddHit();
		Score.AddHit();
		Score.AddMiss();
		// 75.5 s shows on the report as 01:15, with the half second dropped.
		Score.UpdateTimer(75.5f);
		VictoryController victory = Victory(3);
		Assert.Equal("victory", Game.Sound(0).clip.name);
		Assert.Equal("2", victory.hitsField.text);
		Assert.Equal("1", victory.missesField.text);
		// Under InputModes.Minors the keys end in Minors. Level 3 is stored as both the last and
		// the just-unlocked level.
		Assert.Equal(3, Profile.GetInt("LastLevelMinors"));
		Assert.Equal(3, Profile.GetInt("JustUnlockedLevelMinors"));
		// A later victory at the lower level 2 lowers neither value.
		Victory(2);
		Assert.Equal(3, Profile.GetInt("LastLevelMinors"));
		Assert.Equal(3, Profile.GetInt("JustUnlockedLevelMinors"));

		Application.LoadLevel("Defeat");
		Player.Frame(0);
		DefeatController defeat = new GameObject("Defeat").AddComponent<DefeatController>();
		defeat.hitsField = Field();
		defeat.missesField = Field();
		Player.Frame(0.1f);
		Assert.Equal("defeat", Game.Sound(0).clip.name);
		Assert.Equal("2", defeat.hitsField.text);
		Assert.Equal("1", defeat.missesField.text);

		Application.LoadLevel("PracticeReport");
		Player.Frame(0);
		PracticeReportController report = new GameObject("Report").AddComponent<PracticeReportController>();
		report.hitsField = Field();
		report.missesField = Field();
		report.timeField = Field();
		Player.Frame(0.1f);
		// The practice report plays the intro clip.
		Assert.Equal("intro", Game.Sound(0).clip.name);
		Assert.Equal("2", report.hitsField.text);
		Assert.Equal("1", report.missesField.text);
		Assert.Equal("01:15", report.timeField.text);
	}

	[Fact]
	public void CreditsScrollUpAndTheTopLineGoesToTheEnd() {
		Game.NewScreen("About");
		AboutGUI about = new GameObject("About").AddComponent<AboutGUI>();
		// The styles title1 and title2 match the 1: and 2: prefixes of the text lines, and the
		// prefixes are not drawn.
		about.skin = new GUISkin { customStyles = new[] { new GUIStyle { name = "title1" }, new GUIStyle { name = "title2" } } };
		about.text = new TextAsset { text = "1:Credits\n2:Music\nAna" };
		about.creditsPlaceholder = new GameObject("Placeholder");
		about.creditsPlaceholder.AddComponent<Renderer>().transform.localScale = new Vector3(4, 4, 1);
		Player.Frame(0.1f);
		// The first line starts at the bottom of the 256-high area that begins at y 192.
		Assert.Equal(("Credits", new Rect(352, 448, 256, 20)), Player.Drawn[0]);
		Game.Run(1);
		// Over the 1 s run the line rose from y 448 to 398, about 50 pixels a second.
		Assert.Equal(398, Player.Drawn[0].rect.y);
		Game.Run(4.7f);
		// Once the top line leaves the area, it is drawn again after the last line.
		Assert.Equal("Music Ana Credits", string.Join(" ", Player.Drawn.ConvertAll(drawn => drawn.what)));
	}
}
