/*
 * Checks the music and tap-sound buttons. Each test builds a screen with Game.NewScreen, adds
 * buttons and behaviours, runs stub frames and taps. It then reads the AudioSources given by
 * Game.Sound and the values saved in Profile. The first test cycles the in-game music button; the
 * second mutes and unmutes one background source on two menu screens in turn.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 18: the background music and tap sounds, through AudioManager.</summary>
public class AudioTest {
	[Fact]
	public void AudioButtonStepsTheMusicAndStoresIt() {
		Game.NewScreen("GameStaffComplete");
		Profile.Create();
		AudioButton button = Game.Button<AudioButton>(0, 0);
		button.icon = button.renderer;
		button.icons = new[] { new Texture(), new Texture(), new Texture(), new Texture(), new Texture() };
		AudioClip tapSound = new AudioClip();
		button.gameObject.AddComponent<SoundFeedback>().tapSound = tapSound;
		Player.Frame(0.1f);
		AudioSource background = Game.Sound(0);
		// One entry per tap count. The clips go bg1 to bg4, then a muted bg4 (i == 4, saved index
		// 4), then bg1 again with saved index 0 and the first icon.
		string[] clips = { "bg1", "bg2", "bg3", "bg4", "bg4", "bg1" };
		for(int i = 0; i < clips.Length; i++) {
			if(i > 0) Game.Tap(button);
			Assert.Equal(clips[i], background.clip.name);
			Assert.Equal(i == 4, background.mute);
			Assert.Equal(i % 5, Profile.GetInt("Current.Bgs"));
			Assert.Same(button.icons[i % 5], button.icon.material.mainTexture);
		}
		// The first pass makes no tap, so five taps give five tap sounds on the second source.
		Assert.Equal(new[] { tapSound, tapSound, tapSound, tapSound, tapSound }, Game.Sound(1).played);
	}

	[Fact]
	public void MenuMusicMutesWithoutStartingOver() {
		Game.NewScreen("Credits");
		BGSBehaviour music = new GameObject("Music").AddComponent<BGSBehaviour>();
		music.clipName = "bg2";
		music.loop = false;
		Player.Frame(0.1f);
		AudioSource background = Game.Sound(0);
		Assert.Equal("bg2", background.clip.name);
		Assert.True(background.isPlaying);
		Assert.False(background.loop);
		foreach(string level in new[] { "MainMenu", "SelectExerciseMode" }) {
			Application.LoadLevel(level);
			Player.Frame(0);
			new GameObject("Camera").AddComponent<Camera>();
			AudioMenuButton button = Game.Button<AudioMenuButton>(0, 0);
			button.icon = button.renderer;
			button.icons = new[] { new Texture(), new Texture() };
			Game.Tap(button);
			Assert.True(background.mute);
			Assert.Same(button.icons[1], button.icon.material.mainTexture);
			Game.Tap(button);
			Assert.False(background.mute);
			Assert.Same(button.icons[0], button.icon.material.mainTexture);
			// Checked on both levels, so the second screen adds no entry: the clip changed to menu
			// once and did not start over.
			Assert.Equal(new[] { "bg2", "menu" }, background.played.ConvertAll(clip => clip.name));
		}
	}
}
