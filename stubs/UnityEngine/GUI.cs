// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI. It draws nothing; in a Repaint
// it records what would be drawn, with its screen rect, in Player.Drawn, and a Button answers true to
// a mouse-down inside its rect.
using System.Collections.Generic;

namespace UnityEngine {
	public enum EventType { MouseDown, KeyDown, Repaint }

	public class Event {
		public static Event current { get; internal set; }
		public EventType type;
		internal Vector2 mousePosition;
		internal char character;
	}

	public class GUIStyle {
		public string name;
		public RectOffset margin = new RectOffset();
	}

	public class GUISkin {
		public GUIStyle label = new GUIStyle();
		public GUIStyle box = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName) {
			foreach(GUIStyle style in customStyles) {
				if(style.name == styleName) return style;
			}
			return null;
		}
	}

	public static class GUI {
		public static GUISkin skin;
		public static Color color;
		public static Matrix4x4 matrix;
		public static int depth;

		// Where the current group or scroll view starts, before the matrix.
		static Vector2 origin;
		static readonly Stack<Vector2> origins = new Stack<Vector2>();
		static MonoBehaviour owner;
		static int textFields;
		internal static object focus;

		internal static void Begin(MonoBehaviour behaviour) {
			owner = behaviour;
			textFields = 0;
			origin = Vector2.zero;
			origins.Clear();
			skin = null;
			color = new Color(1, 1, 1, 1);
			matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
			GUILayout.Begin();
		}

		internal static void Push(Vector2 offset) {
			origins.Push(origin);
			origin = new Vector2(origin.x + offset.x, origin.y + offset.y);
		}

		internal static void Pop() {
			origin = origins.Pop();
		}

		static Rect ToScreen(Rect r) {
			return new Rect((r.x + origin.x) * matrix.scale.x + matrix.translation.x, (r.y + origin.y) * matrix.scale.y + matrix.translation.y, r.width * matrix.scale.x, r.height * matrix.scale.y);
		}

		internal static void Draw(string what, Rect r) {
			if(Event.current.type == EventType.Repaint) Player.Drawn.Add((what, ToScreen(r)));
		}

		internal static bool Pressed(Rect r) {
			return Event.current.type == EventType.MouseDown && ToScreen(r).Contains(Event.current.mousePosition);
		}

		public static bool Button(Rect position, string text) {
			Draw(text, position);
			return Pressed(position);
		}

		public static void Box(Rect position, string text) {
			Draw(text, position);
		}

		public static void DrawTexture(Rect position, Texture image) {
			Draw(image == null ? null : image.name, position);
		}

		/// <summary>
		/// Typed characters never reach a text area here, unlike Unity, where it edits its text as
		/// a TextField does.
		/// </summary>
		public static string TextArea(Rect position, string text) {
			Draw(text, position);
			return text;
		}

		// A click inside takes the keyboard focus; the focused field then takes the typed characters.
		public static string TextField(Rect position, string text) {
			string id = owner.GetHashCode() + "/" + textFields++;
			if(Pressed(position)) {
				focus = id;
			} else if(Event.current.type == EventType.KeyDown && id.Equals(focus)) {
				text += Event.current.character;
			}
			Draw(text, position);
			return text;
		}

		/// <summary>
		/// The name is dropped, unlike Unity, where it names the next control for keyboard focus.
		/// </summary>
		public static void SetNextControlName(string name) {
		}

		public static void BeginGroup(Rect position) {
			Push(new Vector2(position.x, position.y));
		}

		public static void EndGroup() {
			Pop();
		}

		/// <summary>
		/// The scroll position comes back unchanged and both always-show flags are ignored, unlike
		/// Unity, where the user can scroll the view.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) {
			Push(new Vector2(position.x - viewRect.x - scrollPosition.x, position.y - viewRect.y - scrollPosition.y));
			return scrollPosition;
		}

		public static void EndScrollView() {
			Pop();
		}
	}

	public class GUILayoutOption {
		internal float width = -1, height = -1;
	}

	// Items stack downward, each as wide as its area and as high as its lines.
	public static class GUILayout {
		const float LINE_HEIGHT = 20;

		struct Area {
			internal float y, width;
		}

		static Area area;
		static readonly Stack<Area> areas = new Stack<Area>();
		internal static Rect last;

		internal static void Begin() {
			areas.Clear();
			area = new Area { y = 0, width = Screen.width };
		}

		static Rect Next(float height, GUIStyle style) {
			last = new Rect(0, area.y, area.width, height);
			area.y += height + (style == null ? 0 : style.margin.bottom);
			return last;
		}

		static void Enter(Vector2 offset, float width) {
			GUI.Push(offset);
			areas.Push(area);
			area = new Area { y = 0, width = width };
		}

		static void Leave() {
			area = areas.Pop();
			GUI.Pop();
		}

		public static GUILayoutOption Width(float width) {
			return new GUILayoutOption { width = width };
		}

		public static GUILayoutOption Height(float height) {
			return new GUILayoutOption { height = height };
		}

		public static void BeginArea(Rect screenRect) {
			Enter(new Vector2(screenRect.x, screenRect.y), screenRect.width);
		}

		public static void EndArea() {
			Leave();
		}

		public static void BeginVertical() {
		}

		public static void EndVertical() {
		}

		public static void Label(string text, GUIStyle style) {
			GUI.Draw(text, Next(text.Split('\n').Length * LINE_HEIGHT, style));
		}

		public static void Box(Texture image) {
			GUI.DrawTexture(Next(LINE_HEIGHT, null), image);
		}

		public static bool Button(Texture image, GUIStyle style) {
			Rect r = Next(LINE_HEIGHT, style);
			GUI.DrawTexture(r, image);
			return GUI.Pressed(r);
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) {
			float width = area.width, height = LINE_HEIGHT;
			foreach(GUILayoutOption option in options) {
				if(option.width >= 0) width = option.width;
				if(option.height >= 0) height = option.height;
			}
			Rect r = Next(height, null);
			Enter(new Vector2(r.x - scrollPosition.x, r.y - scrollPosition.y), width);
			return scrollPosition;
		}

		public static void EndScrollView() {
			Leave();
		}
	}

	public static class GUILayoutUtility {
		public static Rect GetLastRect() {
			return GUILayout.last;
		}
	}
}
