using UnityEngine;
using Xunit;

/// <summary>Job 16: the theory page, its sound pictures and its scrolling on touch platforms.</summary>
public class TheoryTest {
	// The Theory screen as its scene makes it: a camera, and the page in a placeholder 640 x 128
	// pixels at (160, 256).
	static void Page() {
		new GameObject("Camera").AddComponent<Camera>();
		TheoryGUI page = new GameObject("TheoryGUI").AddComponent<TheoryGUI>();
		page.skin = new GUISkin { customStyles = new[] { new GUIStyle { name = "title1" }, new GUIStyle { name = "title2" } } };
		page.contentPlaceholder = new GameObject("Content");
		page.contentPlaceholder.AddComponent<Renderer>();
		page.contentPlaceholder.transform.localScale = new Vector3(10, 2, 1);
	}

	// A frame with the finger at the screen height y, left of the page.
	static void Touch(float y, TouchPhase phase) {
		Player.Touch(0, new Vector2(100, y), phase);
		Player.Frame(0.1f);
	}

	static float Top() {
		return Player.Drawn[0].rect.y;
	}

	[Fact]
	public void TheoryButtonShowsThePageAndItsSoundPicturePlays() {
		Game.NewScreen("MainMenu");
		TheoryButton button = Game.Button<TheoryButton>(0, 0);
		button.file = "escalas";
		Game.Tap(button);
		Assert.Equal("Theory", Application.loadedLevelName);
		Assert.Equal("escalas", Options.TheoryFile);
		Page();
		Player.Frame(0.1f);
		Assert.Equal(new[] {
			"Escalas",
			"Uma escala é uma sequência de notas que sobe da tônica até a tônica uma oitava acima.",
			"Cada nota da escala é um grau, numerado em algarismos romanos de I a VII.",
			"Maior e menor",
			"A escala maior segue os intervalos tom, tom, semitom, tom, tom, tom, semitom.",
			"A escala menor natural segue tom, semitom, tom, tom, semitom, tom, tom.",
			"escala_maior",
			"Ouça",
			"Toque na figura para ouvir a escala de Dó maior.",
			"escala_maior",
			"Armadura",
			"A armadura de clave reúne os sustenidos ou bemóis da tonalidade no início da pauta.",
			""
		}, Player.Drawn.ConvertAll(drawn => drawn.what));
		// The sound picture, then the plain picture: only the first plays, and the page does not
		// scroll on a desktop platform.
		foreach(int picture in new[] { 9, 6 }) {
			Game.Click(Player.Drawn[picture].rect);
			Player.Frame(0.1f);
		}
		Assert.Equal(new[] { "escala_maior_som" }, Game.Sound(1).played.ConvertAll(clip => clip.name));
		Assert.Equal(256, Top());
	}

	[Fact]
	public void TouchPlatformScrollsWithDampingWithinTheContent() {
		Game.NewScreen("Theory");
		Application.platform = RuntimePlatform.Android;
		Options.TheoryFile = "escalas";
		Page();
		Touch(300, TouchPhase.Began);
		Assert.Equal(256, Top());
		// A drag up by 20 pixels a frame moves the page up by 70% of it; after the release it
		// goes on by 70% of the last step each frame, until the step is below 1.
		Touch(320, TouchPhase.Moved);
		Assert.Equal(256 - 14, Top(), 3);
		Touch(340, TouchPhase.Moved);
		Touch(340, TouchPhase.Ended);
		Assert.Equal(256 - 28 - 9.8, Top(), 3);
		Game.Run(2);
		Assert.Equal(256 - 28 - 30.78, Top(), 1);
		// Far up: the 260 pixels of content stop with their bottom at the placeholder's; far down:
		// back at the top.
		foreach(float y in new float[] { 640, 40 }) {
			Touch(340, TouchPhase.Began);
			Touch(y, TouchPhase.Moved);
			Touch(y, TouchPhase.Ended);
			Game.Run(1);
			Assert.Equal(y > 340 ? 124 : 256, Top());
			Assert.Equal(y > 340 ? 384 : 516, Player.Drawn[12].rect.y + Player.Drawn[12].rect.height);
		}
	}
}
