// Stand-in for the Unity engine (UnityEngine): the player loop, time, input and application state.
// Player is the host side that Unity has no equivalent for: a test or the example runs frames and
// gives input with it.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape }
	public enum RuntimePlatform {
		OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer,
		WindowsEditor, IPhonePlayer, Android, LinuxPlayer
	}

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Player {
		internal class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal float resumeAt;
			internal int frame;
			internal bool stopped;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static string levelToLoad;
		static int frame;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static Vector2? click;
		static bool release;
		static readonly List<string> keys = new List<string>();
		static string typed = string.Empty;
		static readonly List<Touch> touches = new List<Touch>();

		/// <summary>What the GUI drew in the last Repaint: the text or texture name, and its screen rect.</summary>
		public static readonly List<(string what, Rect rect)> Drawn = new List<(string what, Rect rect)>();

		public static bool QuitRequested { get; internal set; }

		public static void Click(Vector2 screenPoint) {
			click = screenPoint;
		}

		public static void Key(string name) {
			keys.Add(name);
		}

		public static void Type(string text) {
			typed += text;
		}

		public static void Touch(int fingerId, Vector2 screenPoint, TouchPhase phase) {
			touches.Add(new Touch { fingerId = fingerId, position = screenPoint, phase = phase });
		}

		public static void Reset() {
			foreach(GameObject go in objects.ToArray()) Remove(go);
			toDestroy.Clear();
			levelToLoad = null;
			Application.loadedLevelName = string.Empty;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Screen.width = 960;
			Screen.height = 640;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			click = null;
			release = false;
			keys.Clear();
			typed = string.Empty;
			touches.Clear();
			Input.Set(false, false, false, new List<string>(), new List<Touch>());
			Input.mousePosition = Vector3.zero;
			GUI.focus = null;
			Drawn.Clear();
			QuitRequested = false;
		}

		/// <summary>Runs one frame of the given unscaled length.</summary>
		public static void Frame(float seconds) {
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			bool down = false, up = false, held = false;
			if(release) {
				up = true;
				release = false;
			} else if(click.HasValue) {
				Input.mousePosition = click.Value;
				down = held = release = true;
				click = null;
			} else if(touches.Count > 0) {
				// As on a phone, the first touch also drives the mouse.
				Input.mousePosition = touches[0].position;
				down = touches[0].phase == TouchPhase.Began;
				up = touches[0].phase == TouchPhase.Ended;
				held = !up && touches[0].phase != TouchPhase.Canceled;
			}
			Input.Set(down, up, held, new List<string>(keys), new List<Touch>(touches));
			keys.Clear();
			touches.Clear();
			string chars = typed;
			typed = string.Empty;

			// Awake on every new behaviour of an active object, then Start, until none is left.
			bool any = true;
			// Awake waits for the next Frame here; in Unity it runs as soon as the component is
			// added to an active object.
			while(any) {
				any = false;
				foreach(MonoBehaviour b in Behaviours()) {
					if(!b.awoken && Live(b)) {
						b.awoken = any = true;
						Call(b, "Awake");
					}
				}
				foreach(MonoBehaviour b in Behaviours()) {
					if(b.awoken && !b.started && Live(b)) {
						b.started = any = true;
						Call(b, "Start");
					}
				}
			}

			CallStarted("Update");
			foreach(MonoBehaviour b in Behaviours()) {
				foreach(Routine routine in b.coroutines.ToArray()) {
					if(!routine.stopped && Live(b) && routine.frame < frame && Time.time >= routine.resumeAt) Step(routine);
				}
			}
			CallStarted("LateUpdate");

			// Unity also sends OnGUI a Layout event before each of these; here OnGUI sees only
			// MouseDown, KeyDown and Repaint.
			if(down) RunGUI(new Event { type = EventType.MouseDown });
			foreach(char c in chars) RunGUI(new Event { type = EventType.KeyDown, character = c });
			Drawn.Clear();
			RunGUI(new Event { type = EventType.Repaint });

			foreach(Object target in toDestroy.ToArray()) {
				if(target is GameObject) {
					Remove((GameObject)target);
				} else if(target is Component) {
					target.destroyed = true;
					((Component)target).gameObject.components.Remove((Component)target);
				}
			}
			toDestroy.Clear();
			if(levelToLoad != null) {
				foreach(GameObject go in objects.ToArray()) {
					if(!go.keepOnLoad && go.transform.parent == null) Remove(go);
				}
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
			}
		}

		static void RunGUI(Event e) {
			e.mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			Event.current = e;
			foreach(MonoBehaviour b in Behaviours()) {
				if(b.started && Live(b)) {
					GUI.Begin(b);
					Call(b, "OnGUI");
				}
			}
		}

		static void Remove(GameObject go) {
			foreach(Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			if(go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach(Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
		}

		static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach(GameObject go in objects.ToArray()) {
				if(!go.activeInHierarchy) continue;
				foreach(Component c in go.components) {
					if(c is MonoBehaviour) found.Add((MonoBehaviour)c);
				}
			}
			return found;
		}

		static bool Live(MonoBehaviour b) {
			return !b.destroyed && b.gameObject.activeInHierarchy;
		}

		static void CallStarted(string methodName) {
			foreach(MonoBehaviour b in Behaviours()) {
				if(b.started && Live(b)) Call(b, methodName);
			}
		}

		internal static MethodInfo Find(System.Type type, string methodName) {
			string key = type.FullName + "." + methodName;
			MethodInfo method;
			if(!methods.TryGetValue(key, out method)) {
				for(System.Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
				}
				methods[key] = method;
			}
			return method;
		}

		internal static bool Call(MonoBehaviour b, string methodName) {
			MethodInfo method = Find(b.GetType(), methodName);
			if(method == null) return false;
			object result = method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
			if(result is IEnumerator) {
				Routine routine = new Routine { owner = b, steps = (IEnumerator)result };
				b.coroutines.Add(routine);
				Step(routine);
			}
			return true;
		}

		internal static void Step(Routine routine) {
			routine.frame = frame;
			if(!routine.steps.MoveNext()) {
				routine.owner.coroutines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Input {
		static bool down, up, held;
		static List<string> keys = new List<string>();
		static List<Touch> touches = new List<Touch>();

		internal static void Set(bool down, bool up, bool held, List<string> keys, List<Touch> touches) {
			Input.down = down;
			Input.up = up;
			Input.held = held;
			Input.keys = keys;
			Input.touches = touches;
		}

		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only stored. In Unity, turning this off limits input to a single touch; here every touch
		/// given to Player is reported.
		/// </summary>
		public static bool multiTouchEnabled { get; set; }

		/// <summary>
		/// Only button 0 can ever report true here, whereas Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) {
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && up;
		}

		public static bool GetMouseButton(int button) {
			return button == 0 && held;
		}

		/// <summary>
		/// Any name is just looked up; Unity throws an ArgumentException for a key name it does not
		/// know.
		/// </summary>
		public static bool GetKeyDown(string name) {
			return keys.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key) {
			return keys.Contains(key.ToString().ToLowerInvariant());
		}

		public static int touchCount {
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

		// The screen changes at the end of the frame; the host then makes its objects.
		public static void LoadLevel(string name) {
			Player.levelToLoad = name;
		}

		/// <summary>
		/// Only raises the flag; a Unity player would close, but here the program and its frames go
		/// on.
		/// </summary>
		public static void Quit() {
			Player.QuitRequested = true;
		}
	}

	public static class Screen {
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
	}
}
