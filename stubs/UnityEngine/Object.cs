// Stand-in for the Unity engine (UnityEngine): the object model. Unity cannot run here; this keeps
// the objects, their hierarchy, components, messages and coroutines so the game's scripts run.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		public string name;
		internal bool destroyed;
		internal bool keepOnLoad;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if(aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public static void Destroy(Object target) {
			Player.toDestroy.Add(target);
		}

		public static void DontDestroyOnLoad(Object target) {
			target.keepOnLoad = true;
		}

		public static Object FindObjectOfType(System.Type type) {
			foreach(GameObject go in Player.objects) {
				if(!go.activeInHierarchy) continue;
				foreach(Component c in go.components) {
					if(type.IsInstanceOfType(c) && !c.destroyed) return c;
				}
			}
			return null;
		}

		public static Object Instantiate(Object original) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Clone(source);
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			if(original is GameObject) return copy;
			return copy.components[source.components.IndexOf((Component)original)];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object copy = Instantiate(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		// Copies the object with its children and components; each Renderer gets its own Material.
		static GameObject Clone(GameObject source) {
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			copy.components.Clear();
			foreach(Component c in source.components) {
				Component cc = (Component)c.MemberwiseClone();
				cc.gameObject = copy;
				copy.components.Add(cc);
				if(cc is Transform) {
					((Transform)cc).children = new List<Transform>();
					((Transform)cc).parentTransform = null;
					copy.transform = (Transform)cc;
				} else if(cc is Renderer) {
					((Renderer)cc).material = ((Renderer)c).material.Copy();
				} else if(cc is AudioSource) {
					((AudioSource)cc).played = new List<AudioClip>();
				} else if(cc is MonoBehaviour) {
					((MonoBehaviour)cc).awoken = ((MonoBehaviour)cc).started = false;
					((MonoBehaviour)cc).coroutines = new List<Player.Routine>();
				}
			}
			foreach(Transform child in source.transform.children) {
				Transform childCopy = Clone(child.gameObject).transform;
				childCopy.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy);
			}
			// Unlike Unity, which names an instantiated copy with a "(Clone)" suffix, this sets
			// the name back to the source's, so the copy is named like the original.
			copy.name = source.name;
			return copy;
		}
	}

	public class GameObject : Object {
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; internal set; }

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			foreach(Component c in components) {
				if(c is T && !c.destroyed) return (T)(object)c;
			}
			return default(T);
		}

		// Like Unity, only active objects are searched.
		public T[] GetComponentsInChildren<T>() {
			List<T> found = new List<T>();
			if(!activeInHierarchy) return found.ToArray();
			foreach(Component c in components) {
				if(c is T && !c.destroyed) found.Add((T)(object)c);
			}
			foreach(Transform child in transform.children) {
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		public void SetActiveRecursively(bool state) {
			activeSelf = state;
			foreach(Transform child in transform.children) {
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if(!Receive(methodName) && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Internal here, while Unity's GameObject.BroadcastMessage is public, so scripts reach it
		/// only through Component.BroadcastMessage.
		/// </summary>
		internal void BroadcastMessage(string methodName, SendMessageOptions options) {
			if(!Broadcast(methodName) && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		bool Broadcast(string methodName) {
			bool received = Receive(methodName);
			foreach(Transform child in transform.children.ToArray()) {
				received |= child.gameObject.Broadcast(methodName);
			}
			return received;
		}

		// Calls the method, whatever its access, on every MonoBehaviour of an active object.
		bool Receive(string methodName) {
			bool received = false;
			if(destroyed || !activeInHierarchy) return false;
			foreach(Component c in components.ToArray()) {
				if(c is MonoBehaviour && !c.destroyed) received |= Player.Call((MonoBehaviour)c, methodName);
			}
			return received;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public Animation animation {
			get { return GetComponent<Animation>(); }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() {
			return gameObject.GetComponentsInChildren<T>();
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			gameObject.BroadcastMessage(methodName, options);
		}
	}

	// A child keeps its offset from its parent, so it follows the parent's position.
	public class Transform : Component {
		internal Vector3 localPosition;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		/// <summary>
		/// Unlike Unity, the parent's rotation and scale play no part: the world position is the
		/// parent's plus the offset, and rotation is a world value not tied to the parent.
		/// </summary>
		public Vector3 position {
			get {
				if(parentTransform == null) return localPosition;
				Vector3 p = parentTransform.position;
				return new Vector3(p.x + localPosition.x, p.y + localPosition.y, p.z + localPosition.z);
			}
			set {
				Vector3 p = parentTransform == null ? Vector3.zero : parentTransform.position;
				localPosition = new Vector3(value.x - p.x, value.y - p.y, value.z - p.z);
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if(parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null) value.children.Add(this);
				position = world;
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		/// <summary>
		/// Matches only a direct child's exact name; Unity's Transform.Find also follows paths like
		/// "a/b" down to grandchildren.
		/// </summary>
		public Transform FindChild(string name) {
			foreach(Transform child in children) {
				if(child.gameObject.name == name) return child;
			}
			return null;
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
		internal List<Player.Routine> coroutines = new List<Player.Routine>();

		// Runs the coroutine's first step at once, as Unity does; the rest follow frame by frame.
		public void StartCoroutine(string methodName) {
			MethodInfo method = Player.Find(GetType(), methodName);
			Player.Routine routine = new Player.Routine { owner = this, steps = (IEnumerator)method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null) };
			coroutines.Add(routine);
			Player.Step(routine);
		}

		public void StopAllCoroutines() {
			foreach(Player.Routine routine in coroutines) routine.stopped = true;
			coroutines.Clear();
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
