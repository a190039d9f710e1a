// Stand-in for the Unity engine (UnityEngine): components, assets, the camera and raycasts,
// PlayerPrefs and Resources. Nothing is drawn or heard: each keeps the state the game sets.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public class Material {
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		internal Material Copy() {
			return (Material)MemberwiseClone();
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		// The box of the object's position and localScale.
		public Bounds bounds {
			get { return new Bounds(transform.position, transform.localScale); }
		}
	}

	public class TextMesh : Component {
		public string text = string.Empty;
	}

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	public class TextAsset : Object {
		public string text;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop, mute;
		public float volume = 1;
		/// <summary>Every clip this source started, in order.</summary>
		public List<AudioClip> played = new List<AudioClip>();

		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			played.Add(clip);
		}

		public void PlayOneShot(AudioClip clip) {
			played.Add(clip);
		}
	}

	public class Animation : Component {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}
	}

	public class Collider : Component {
	}

	public struct Ray {
		internal Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class LayerMask {
		public static int NameToLayer(string layerName) {
			// Only these two layer names are known, with Button fixed at 8; any other name gives
			// -1, as Unity gives for an undefined layer.
			return layerName == "Default" ? 0 : layerName == "Button" ? 8 : -1;
		}
	}

	// Orthographic, looking along +z, 10 units high (Unity's default size of 5).
	public class Camera : Component {
		const float HALF_HEIGHT = 5;

		public static Camera main {
			// The first active Camera found counts as main, where Unity picks the camera tagged
			// MainCamera.
			get { return (Camera)FindObjectOfType(typeof(Camera)); }
		}

		float UnitsPerPixel {
			get { return 2 * HALF_HEIGHT / Screen.height; }
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 camera = transform.position;
			return new Vector3((position.x - camera.x) / UnitsPerPixel + Screen.width / 2f, (position.y - camera.y) / UnitsPerPixel + Screen.height / 2f, position.z - camera.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 camera = transform.position;
			return new Ray { origin = new Vector3(camera.x + (position.x - Screen.width / 2f) * UnitsPerPixel, camera.y + (position.y - Screen.height / 2f) * UnitsPerPixel, camera.z) };
		}
	}

	public static class Physics {
		// Hits the nearest active collider on a layer of the mask whose box holds the ray's x and y.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach(GameObject go in Player.objects) {
				Collider c = go.GetComponent<Collider>();
				if(c == null || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				Vector3 p = go.transform.position, s = go.transform.localScale;
				// The ray's direction and the distance play no part here, unlike Unity, which only
				// hits along the ray within that distance.
				if(System.Math.Abs(ray.origin.x - p.x) <= s.x / 2 && System.Math.Abs(ray.origin.y - p.y) <= s.y / 2 && p.z < nearest) {
					nearest = p.z;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	// Kept in a plain file beside the program, one "kind key value" line each, so values survive a
	// restart; tabs, newlines and backslashes in keys and values are escaped.
	public static class PlayerPrefs {
		static readonly string file = Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values {
			get {
				if(values == null) {
					values = new Dictionary<string, object>();
					if(File.Exists(file)) {
						foreach(string line in File.ReadAllLines(file)) {
							string[] parts = line.Split('\t');
							string value = Unescape(parts[2]);
							values[Unescape(parts[1])] = parts[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture) : parts[0] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
						}
					}
				}
				return values;
			}
		}

		static void Save() {
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, object> pair in Values) {
				string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string value = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				lines.Add(kind + "\t" + Escape(pair.Key) + "\t" + Escape(value));
			}
			File.WriteAllLines(file, lines);
		}

		static string Escape(string s) {
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		}

		static string Unescape(string s) {
			return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
		}

		static T Get<T>(string key, T defaultValue) {
			object value;
			return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		static void Set(string key, object value) {
			Values[key] = value;
			Save();
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return Get(key, defaultValue);
		}

		public static float GetFloat(string key, float defaultValue = 0) {
			return Get(key, defaultValue);
		}

		public static string GetString(string key, string defaultValue = "") {
			return Get(key, defaultValue);
		}

		public static void SetInt(string key, int value) {
			Set(key, value);
		}

		public static void SetFloat(string key, float value) {
			Set(key, value);
		}

		public static void SetString(string key, string value) {
			Set(key, value);
		}

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key) {
			Values.Remove(key);
			Save();
		}

		public static void DeleteAll() {
			Values.Clear();
			Save();
		}
	}

	// Loads Resources/<path>.<extension> beside the program: text as a TextAsset, an image as a
	// Texture, a sound as an AudioClip, each named after its file.
	public static class Resources {
		public static Object Load(string path, System.Type type = null) {
			string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			if(!Directory.Exists(folder)) return null;
			foreach(string file in Directory.GetFiles(folder, name + ".*")) {
				Object asset = null;
				switch(Path.GetExtension(file).ToLowerInvariant()) {
				case ".txt":
					asset = new TextAsset { text = File.ReadAllText(file) };
					break;
				case ".png":
				case ".jpg":
					asset = new Texture();
					break;
				case ".wav":
				case ".ogg":
				case ".mp3":
					asset = new AudioClip();
					break;
				}
				if(asset != null && (type == null || type.IsInstanceOfType(asset))) {
					asset.name = name;
					return asset;
				}
			}
			return null;
		}
	}
}
