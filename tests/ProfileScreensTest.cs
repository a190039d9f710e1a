/*
 * Builds the profile screens from their controller, GUI and button components on placeholder
 * objects. It drives them with taps, typed text and clicks on the rects the GUI drew, then checks
 * the stored profiles and the next level. ScreenWithProfiles creates its profiles after the screen
 * loads, so the last name is current and the list getters give names newest first.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Jobs 4 to 7: creating, switching, deleting and clearing profiles, and the profile on screen.</summary>
public class ProfileScreensTest {
	/// <summary>Loads the screen with a profile for each name, the last one current.</summary>
	static void ScreenWithProfiles(string level, params string[] names) {
		// NewScreen clears all earlier profiles, so the names get ids 0, 1, … in the given order.
		Game.NewScreen(level);
		foreach(string name in names) {
			Profile.Create();
			Profile.SetString("Name", name);
		}
	}

	static string Tapped(MonoBehaviour button) {
		Player.Frame(0.1f);
		Game.Tap(button);
		return Application.loadedLevelName;
	}

	/// <summary>
	/// Stands for an area on screen: its position and x scale say where and how wide. The GUI
	/// components get these objects as their field, list, item and delete-button areas.
	/// </summary>
	static GameObject Placeholder(float x, float y, float width) {
		GameObject placeholder = new GameObject("Placeholder");
		placeholder.AddComponent<Renderer>();
		placeholder.transform.position = new Vector3(x, y, 0);
		placeholder.transform.localScale = new Vector3(width, 1, 1);
		return placeholder;
	}

	/// <summary>The CreateProfile screen's name field and its OK button.</summary>
	static SendMessageButton CreateProfileScreen(GameObject field) {
		GameObject screen = new GameObject("CreateProfile");
		screen.AddComponent<CreateProfileController>();
		CreateProfileGUI gui = screen.AddComponent<CreateProfileGUI>();
		gui.skin = new GUISkin();
		gui.nameFieldPlaceholder = field;
		// The OK button, placed below the field, sends the CreateProfile message to the screen
		// object.
		SendMessageButton ok = Game.Button<SendMessageButton>(0, -3);
		ok.target = screen;
		ok.message = "CreateProfile";
		// Lets the new components start before anything is typed or tapped.
		Player.Frame(0.1f);
		return ok;
	}

	[Fact]
	public void TypedNameMakesANewProfile() {
		ScreenWithProfiles("CreateProfile", "Ana");
		GameObject field = Placeholder(0, 0, 6);
		SendMessageButton ok = CreateProfileScreen(field);
		// Tapping the field focuses it. The typed 25 characters are stored as the first 20,
		// "Bartolomeu de Gusmao", as a new profile with id 1 after Ana's 0.
		Game.Tap(field.transform);
		Player.Type("Bartolomeu de Gusmao Lima");
		Assert.Equal("SelectExerciseMode", Tapped(ok));
		Assert.Equal(new[] { "Bartolomeu de Gusmao", "Ana" }, Profile.GetStringList("Name"));
		Assert.Equal(1, Profile.Id);
	}

	[Fact]
	public void EmptyNameCreatesNothingAndCancelLeadsBack() {
		Game.NewScreen("CreateProfile");
		SendMessageButton ok = CreateProfileScreen(Placeholder(0, 0, 6));
		// With nothing typed, OK stays on CreateProfile and creates no profile.
		Assert.Equal("CreateProfile", Tapped(ok));
		Assert.Empty(Profile.IdsList);
		// Cancel leads to MainMenu when no profile exists, and to SwitchProfile when one does.
		Assert.Equal("MainMenu", Tapped(Game.Button<ProfileCreateCancelButton>(0, 3)));

		ScreenWithProfiles("CreateProfile", "Ana");
		Assert.Equal("SwitchProfile", Tapped(Game.Button<ProfileCreateCancelButton>(0, 3)));
	}

	/// <summary>The SwitchProfile screen with three profiles; returns the names it lists.</summary>
	static List<(string what, Rect rect)> SwitchProfileScreen(AudioClip click) {
		ScreenWithProfiles("SwitchProfile", "Ana", "Bia", "Caio");
		SwitchProfileGUI gui = new GameObject("SwitchProfile").AddComponent<SwitchProfileGUI>();
		gui.skin = new GUISkin();
		gui.clickAudio = click;
		gui.listPlaceholder = Placeholder(0, 0, 8);
		gui.itemPlaceholder = Placeholder(-1, 1, 5);
		gui.deleteButtonPlaceholder = Placeholder(3, 1, 1);
		Player.Frame(0.1f);
		// Player.Drawn holds each drawn text with its rect. Dropping the empty texts and the "X"
		// delete buttons leaves the listed names.
		return Player.Drawn.FindAll(d => d.what != "" && d.what != "X");
	}

	[Fact]
	public void SwitchProfileListsNamesNewestFirstAndPicksOne() {
		AudioClip click = new AudioClip();
		var names = SwitchProfileScreen(click);
		Assert.Equal(new[] { "Caio", "Bia", "Ana" }, names.ConvertAll(d => d.what));
		// GUI y grows downward, so newest first means rising y down the list.
		Assert.True(names[0].rect.y < names[1].rect.y && names[1].rect.y < names[2].rect.y);
		// Clicking the second name makes Bia current and plays the click clip once on the effects
		// source (index 1).
		Game.Click(names[1].rect);
		Assert.Equal("SelectExerciseMode", Application.loadedLevelName);
		Assert.Equal("Bia", Profile.GetString("Name"));
		Assert.Equal(new[] { click }, Game.Sound(1).played);

		SwitchProfileScreen(click);
		// The third X is in Ana's row, so Ana becomes current before the confirm screen opens.
		Game.Click(Player.Drawn.FindAll(d => d.what == "X")[2].rect);
		Assert.Equal("DeleteProfileConfirm", Application.loadedLevelName);
		Assert.Equal("Ana", Profile.GetString("Name"));
	}

	[Fact]
	public void DeleteCancelAndClearProfiles() {
		ScreenWithProfiles("DeleteProfileConfirm", "Ana", "Bia");
		// Confirming deletes the current profile, Bia (id 1), together with its Profile1Name key.
		Assert.Equal("SwitchProfile", Tapped(Game.Button<ProfileDeleteButton>(0, 0)));
		Assert.Equal(new[] { "Ana" }, Profile.GetStringList("Name"));
		Assert.False(PlayerPrefs.HasKey("Profile1Name"));

		ScreenWithProfiles("DeleteProfileConfirm", "Ana", "Bia");
		// Ana is made current, yet after Cancel Bia, current before the Switch, is current again
		// and both profiles remain.
		Profile.Switch(0);
		Assert.Equal("SwitchProfile", Tapped(Game.Button<ProfileDeleteCancelButton>(0, 0)));
		Assert.Equal("Bia", Profile.GetString("Name"));
		Assert.Equal(2, Profile.IdsList.Length);

		ScreenWithProfiles("SwitchProfile", "Ana", "Bia");
		// Clear removes every profile and its keys, then leads to MainMenu.
		Assert.Equal("MainMenu", Tapped(Game.Button<ProfileClearButton>(0, 0)));
		Assert.Empty(Profile.IdsList);
		Assert.False(PlayerPrefs.HasKey("Profile0Name"));
	}

	[Fact]
	public void DeletingTheLastProfileLeadsToTheMainMenu() {
		ScreenWithProfiles("DeleteProfileConfirm", "Ana");
		// With no profile left, the next screen is MainMenu and no id is current.
		Assert.Equal("MainMenu", Tapped(Game.Button<ProfileDeleteButton>(0, 0)));
		Assert.Empty(Profile.IdsList);
		Assert.Equal(-1, Profile.Id);
	}

	/// <summary>A text showing the profile's Name, shown only with a profile (or only without one).</summary>
	static TextMesh ProfileName(bool showWhenProfile) {
		// ProfileValue writes the profile's Name into the text. ProfileDependent hides the object
		// unless a profile's presence matches showWhenProfile.
		GameObject text = new GameObject("Name");
		text.AddComponent<ProfileValue>().key = "Name";
		text.AddComponent<ProfileDependent>().showWhenProfile = showWhenProfile;
		return text.AddComponent<TextMesh>();
	}

	[Fact]
	public void ProfileObjectsFollowTheActiveProfile() {
		ScreenWithProfiles("SelectExerciseMode", "Ana");
		Profile.SetInt("LastLevel", 4);
		TextMesh shown = ProfileName(true), hidden = ProfileName(false);
		TextMesh variables = new GameObject("Variables").AddComponent<TextMesh>();
		// ProfileVariables replaces each %key% with the value read with the matching type, here
		// Ana and the int 4.
		variables.text = "%Name%: fase %LastLevel%";
		ProfileVariables filler = variables.gameObject.AddComponent<ProfileVariables>();
		filler.keys = new[] { "Name", "LastLevel" };
		filler.types = new[] { ProfileVariables.ValueTypes.StringValue, ProfileVariables.ValueTypes.IntValue };
		Player.Frame(0.1f);
		Assert.Equal("Ana", shown.text);
		Assert.True(shown.gameObject.activeSelf);
		Assert.False(hidden.gameObject.activeSelf);
		// The hidden object's text stays empty.
		Assert.Equal("", hidden.text);
		Assert.Equal("Ana: fase 4", variables.text);

		Game.NewScreen("MainMenu");
		// With no profile, the object made for that case shows and the other hides.
		shown = ProfileName(false);
		hidden = ProfileName(true);
		Player.Frame(0.1f);
		Assert.True(shown.gameObject.activeSelf);
		Assert.False(hidden.gameObject.activeSelf);
	}
}
