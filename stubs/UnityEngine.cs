// Stand-in for Unity's engine (UnityEngine), written for this project: objects, components and
// the frame loop that runs the game's MonoBehaviours at a fixed 1/60 s. It draws and plays
// nothing; the host (example/) lays out each level in code and drives the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static Object Instantiate(Object original) => Engine.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);

		/// <summary>Takes effect at the end of the frame; null is ignored.</summary>
		public static void Destroy(Object obj) {
			if (obj != null) Engine.doomed.Add(obj);
		}

		internal Object Copy() => (Object)MemberwiseClone();
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public string tag = "Untagged";
		internal bool self = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		/// <summary>The object's own flag, as in Unity 3: children keep theirs.</summary>
		public bool active {
			get { return self; }
			set {
				if (self == value) return;
				self = value;
				if (value) {
					foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
						if (b.enabled) Engine.Enable(b);
				} else {
					// Deactivation stops the object's coroutines but calls no OnDisable, which
					// Unity would call.
					Engine.coroutines.RemoveAll(r => r.owner.gameObject == this);
				}
			}
		}

		public void SetActiveRecursively(bool state) {
			active = state;
			foreach (Transform child in transform.children.ToList()) child.gameObject.SetActiveRecursively(state);
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!Engine.loading && c is MonoBehaviour b) Engine.Wake(b);
			return c;
		}

		public Renderer renderer => GetComponent<Renderer>();

		/// <summary>Calls the method on every script of this object, whatever its access.</summary>
		public void SendMessage(string methodName) {
			if (!Engine.Send(this, methodName)) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Matches the whole name only; Unity's GameObject.Find also reads a name containing '/' as
		/// a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.self && g.name == name);

		/// <summary>
		/// A tag that no object has gives an empty array here; Unity throws if the tag is not
		/// defined in its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.self && g.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer => gameObject.renderer;
		public Animation animation => GetComponent<Animation>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

		/// <summary>This object's or its children's, skipping inactive objects.</summary>
		public T GetComponentInChildren<T>() where T : class {
			if (!gameObject.self) return null;
			return GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				// Only turning a script on calls anything; Unity also calls OnDisable when a
				// script is turned off.
				if (value && gameObject.self && this is MonoBehaviour b) Engine.Enable(b);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		/// <summary>Runs the named method, instance or static, up to its first yield.</summary>
		public void StartCoroutine(string methodName, object value = null) {
			MethodInfo m = Engine.Method(GetType(), methodName);
			Engine.Begin(this, (IEnumerator)m.Invoke(m.IsStatic ? null : this, value == null ? null : new[] { value }));
		}
	}

	public class Transform : Component {
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Keeps the world position and rotation, as Unity does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set {
				Quaternion q = Quaternion.Normalize(value);
				localRotation = parentTransform == null ? q : Quaternion.Inverse(parentTransform.rotation) * q;
			}
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 right => rotation * Vector3.right;
		public int childCount => children.Count;
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);

		/// <summary>About the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			localRotation = Quaternion.Normalize(localRotation * Quaternion.Euler(xAngle, yAngle, zAngle));
		}

		/// <summary>Along the object's own axes.</summary>
		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}
	}

	/// <summary>
	/// Every Collider here is a box with a size; in Unity the base Collider has no size, which
	/// belongs to BoxCollider.
	/// </summary>
	public class Collider : Component {
		/// <summary>The box's size, centred on the object; rotation is ignored.</summary>
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class Material {
		public Shader shader;
		public Vector2 mainTextureOffset;
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Shader {
		public string name;
		/// <summary>
		/// Any name gives a new Shader; Unity's Shader.Find returns null for a shader it does not
		/// know.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class AnimationState {
		public float time;
		public float speed = 1;
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>
		/// A missing state is created on demand; Unity's Animation indexer returns null for a clip
		/// it does not have.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();
	}

	public class Camera : Behaviour {
		public static Camera mainCamera => Engine.scene.FirstOrDefault(g => g.tag == "MainCamera")?.GetComponent<Camera>();
	}

	/// <summary>The speaker's stand-in: one line when a sound starts or stops. A sound that does
	/// not loop is over as soon as it starts.</summary>
	public class AudioSource : Behaviour {
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() {
			Debug.Log("sound: " + name + " plays");
			isPlaying = loop;
		}
		public void Stop() {
			if (isPlaying) Debug.Log("sound: " + name + " stops");
			isPlaying = false;
		}
	}

	/// <summary>The host's side of the engine: levels, frames and prefabs.</summary>
	public static class Engine {
		/// <summary>Each builds a level's objects, as Unity would load the scene.</summary>
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static bool quit;
		internal static int frame;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Routine> coroutines = new List<Routine>();
		internal static int nextLevel = -1;
		internal static bool loading;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator it;
			float wake;
			int since;

			public bool Due => frame > since && Time.time >= wake;

			public void Advance() {
				since = frame;
				if (!it.MoveNext()) { coroutines.Remove(this); return; }
				wake = it.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			}
		}

		public static void LoadLevel(int index) {
			// The old level's objects leave the list but are not marked destroyed, so a reference
			// kept in a static still tests true. In Unity, such a reference would compare equal to
			// null after the load.
			scene.Clear();
			coroutines.Clear();
			touching.Clear();
			loading = true;
			levels[index]();
			loading = false;
			foreach (MonoBehaviour b in Scripts(scene.ToList())) Wake(b);
		}

		/// <summary>Takes a laid-out object and its children out of the level, to be instantiated.</summary>
		public static GameObject Prefab(GameObject g) {
			foreach (GameObject o in Tree(g)) scene.Remove(o);
			return g;
		}

		public static void Frame() {
			frame++;
			Time.time += Time.deltaTime;
			Triggers();
			List<MonoBehaviour> live = Scripts(scene.Where(g => g.self).ToList());
			foreach (MonoBehaviour b in live.Where(b => b.enabled && !b.started && Alive(b))) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in live) if (b.enabled && Alive(b)) Call(b, "Update");
			foreach (Routine r in coroutines.ToList()) if (coroutines.Contains(r) && r.Due) Run(() => r.Advance());
			foreach (MonoBehaviour b in live) if (b.enabled && Alive(b)) Call(b, "LateUpdate");
			Input.before = new HashSet<KeyCode>(Input.keys);
			foreach (Object o in doomed.ToList()) Remove(o);
			doomed.Clear();
			if (nextLevel >= 0) {
				int level = nextLevel;
				nextLevel = -1;
				LoadLevel(level);
			}
		}

		internal static void Wake(MonoBehaviour b) {
			b.awake = true;
			Call(b, "Awake");
			if (b.enabled && b.gameObject.self) Call(b, "OnEnable");
		}

		internal static void Enable(MonoBehaviour b) {
			if (b.awake) Call(b, "OnEnable");
		}

		static bool Alive(MonoBehaviour b) => b.gameObject.self && !b.destroyed && !b.gameObject.destroyed;

		static List<MonoBehaviour> Scripts(List<GameObject> objects) => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));

		internal static MethodInfo Method(Type type, string name) {
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = m;
		}

		internal static void Begin(MonoBehaviour owner, IEnumerator it) {
			Routine r = new Routine { owner = owner, it = it };
			coroutines.Add(r);
			r.Advance();
		}

		/// <summary>Like Unity, a script's exception is printed and the frame goes on.</summary>
		static void Run(Action action) {
			try { action(); } catch (Exception e) { Debug.Log("Exception: " + (e is TargetInvocationException t ? t.InnerException : e)); }
		}

		static bool Call(MonoBehaviour b, string name, params object[] args) {
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return false;
			Run(() => {
				object result = m.Invoke(m.IsStatic ? null : b, m.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator it) Begin(b, it);
			});
			return true;
		}

		internal static bool Send(GameObject g, string name, params object[] args) {
			bool received = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) received |= Call(b, name, args);
			return received;
		}

		/// <summary>OnTriggerEnter on both objects when two colliders start to overlap.</summary>
		static void Triggers() {
			List<Collider> colliders = scene.Where(g => g.self).SelectMany(g => g.components.OfType<Collider>()).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Vector3 d = a.transform.position - b.transform.position;
					// Any two overlapping boxes count, with no Rigidbody or isTrigger needed as in
					// Unity. Only entering is reported; there is no OnTriggerStay or
					// OnTriggerExit.
					if (Math.Abs(d.x) * 2 > a.size.x + b.size.x || Math.Abs(d.y) * 2 > a.size.y + b.size.y || Math.Abs(d.z) * 2 > a.size.z + b.size.z)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Send(a.gameObject, "OnTriggerEnter", b);
					Send(b.gameObject, "OnTriggerEnter", a);
				}
			}
			touching = now;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Copy(source, null);
			copy.name = source.name + "(Clone)";
			if (position != null) copy.transform.position = position.Value;
			if (rotation != null) copy.transform.rotation = rotation.Value;
			foreach (MonoBehaviour b in Scripts(Tree(copy).ToList())) Wake(b);
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		static GameObject Copy(GameObject source, Transform parent) {
			GameObject g = new GameObject(source.name) { tag = source.tag, self = source.self };
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			g.transform.parentTransform = parent;
			parent?.children.Add(g.transform);
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				// The copy is shallow: arrays and references to objects inside the original's
				// hierarchy still point at the original's. Unity's Instantiate copies such arrays
				// and remaps those references to the new copies.
				Component k = (Component)c.Copy();
				k.gameObject = g;
				if (k is MonoBehaviour b) b.awake = b.started = false;
				g.components.Add(k);
			}
			foreach (Transform child in source.transform.children) Copy(child.gameObject, g.transform);
			return g;
		}

		static void Remove(Object o) {
			o.destroyed = true;
			if (o is Component c) { c.gameObject.components.Remove(c); return; }
			GameObject g = (GameObject)o;
			g.transform.parentTransform?.children.Remove(g.transform);
			foreach (GameObject x in Tree(g).ToList()) {
				x.destroyed = true;
				scene.Remove(x);
				coroutines.RemoveAll(r => r.owner.gameObject == x);
			}
		}
	}
}
