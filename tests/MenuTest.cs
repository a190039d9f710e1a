/*
 * Drives the intro, the main menu and the career entry by building each screen's components on a
 * fresh Game.NewScreen, then running frames, keys, clicks and taps. Each step is checked by the
 * level that is loaded afterwards.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 3: the intro, the main menu's plain navigation and the career entry.</summary>
public class MenuTest {
	/// <summary>
	/// Runs one frame before Game.Tap, so that components added since the screen loaded have
	/// started before the press and release frames. It returns the level loaded after them.
	/// </summary>
	static string Tapped(MonoBehaviour button) {
		Player.Frame(0.1f);
		Game.Tap(button);
		return Application.loadedLevelName;
	}

	[Fact]
	public void IntroPlaysItsClipAndGoesOnAfterItsTimeOrAClick() {
		Game.NewScreen("Intro");
		new GameObject("Intro").AddComponent<IntroController>();
		Player.Frame(0.1f);
		// After 0.1 + 5.4 = 5.5 s the intro still shows, and after 0.2 s more it has moved on. Its
		// time therefore lies between 5.5 and 5.7 s.
		Player.Frame(5.4f);
		Assert.Equal("Intro", Application.loadedLevelName);
		Assert.Equal("intro", Game.Sound(0).played[0].name);
		Player.Frame(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Game.NewScreen("Intro");
		// A profile whose background sound is Mute. A click skips the intro, and no AudioManager
		// exists.
		Profile.Create();
		Profile.SetInt("Current.Bgs", (int)BGSOptions.Mute);
		new GameObject("Intro").AddComponent<IntroController>();
		Player.Frame(0.1f);
		Player.Click(new Vector2(480, 320));
		Player.Frame(0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(AudioManager)));
	}

	[Fact]
	public void MainMenuResetsOptionsAndItsButtonsLeadOn() {
		Game.NewScreen("MainMenu");
		// Set to Carrer before the menu starts, so the assertion below shows that the menu's first
		// frame resets it to Practice.
		Options.Mode = GameModes.Carrer;
		new GameObject("MainMenu").AddComponent<MainMenuController>();
		new GameObject("Orientation").AddComponent<Orientation>();
		GoButton go = Game.Button<GoButton>(0, 0);
		go.scene = "About";
		Player.Frame(0.1f);
		Assert.Equal(GameModes.Practice, Options.Mode);
		Assert.False(Player.QuitRequested);
		Player.Key("escape");
		Player.Frame(0.1f);
		Assert.True(Player.QuitRequested);
		Assert.Equal("About", Tapped(go));

		Game.NewScreen("GameStaffComplete");
		Assert.Equal("SelectExercise", Tapped(Game.Button<QuitButton>(0, 0)));
	}

	[Fact]
	public void NewCareerCreatesAProfileOrPicksOne() {
		Game.NewScreen("MainMenu");
		// Without a profile, New Career leads to CreateProfile. With one, it leads to
		// SwitchProfile.
		Assert.Equal("CreateProfile", Tapped(Game.Button<NewCarrerButton>(0, 0)));

		Game.NewScreen("MainMenu");
		Profile.Create();
		Assert.Equal("SwitchProfile", Tapped(Game.Button<NewCarrerButton>(0, 0)));
	}
}
