using UnityEngine;

/// <summary>
/// Plays the background sound and the sound effects. One object, made on first use, that lives
/// across screen changes, with one AudioSource for each.
/// </summary>
public class AudioManager : MonoBehaviour {
	const string SOUNDS_FOLDER = "Sounds/";

	private AudioSource bgs;
	private AudioSource sfx;

	private static AudioManager _instance = null;
	private static AudioManager instance {
		get {
			if(_instance == null) {
				GameObject gameObject = new GameObject("AudioManager");
				DontDestroyOnLoad(gameObject);
				_instance = gameObject.AddComponent<AudioManager>();
				_instance.bgs = gameObject.AddComponent<AudioSource>();
				_instance.sfx = gameObject.AddComponent<AudioSource>();
			}
			return _instance;
		}
	}

	public static void PlayBGS(string clip) {
		PlayBGS(clip, true);
	}

	public static void PlayBGS(string clip, bool loop) {
		PlayBGS(clip, loop, false);
	}

	/// <summary>
	/// With keepIfPlaying, a clip that is already playing goes on instead of starting over, so the
	/// menu music runs on across the menu screens.
	/// </summary>
	public static void PlayBGS(string clip, bool loop, bool keepIfPlaying) {
		AudioSource source = instance.bgs;
		if(keepIfPlaying && source.isPlaying && source.clip != null && source.clip.name == clip) return;
		source.clip = Resources.Load(SOUNDS_FOLDER + clip, typeof(AudioClip)) as AudioClip;
		source.loop = loop;
		source.Play();
	}

	public static void SetBGSVolume(float volume) {
		instance.bgs.volume = volume;
	}

	public static void MuteBGS() {
		instance.bgs.mute = true;
	}

	public static void Unmute() {
		instance.bgs.mute = false;
	}

	public static void PlaySFX(AudioClip clip) {
		instance.sfx.PlayOneShot(clip);
	}

	public static void PlaySFX(AudioSource source) {
		source.Play();
	}
}
