// Stand-in for the Unity engine (UnityEngine): a plain replacement written for this project, not
// Unity's code, so that the game's scripts build and run without Unity. It holds the members the
// scripts call, and the host's part in Engine: scenes, prefabs, frames. Nothing is drawn or heard,
// and there is no physics simulation: the host delivers collisions and triggers with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		/// <summary>
		/// Only a GameObject is ever destroyed: Frame drops a due entry for a component without
		/// effect, unlike Unity, which removes that component.
		/// </summary>
		public static void Destroy(Object obj, float t) { Engine.destroys.Add(Tuple.Create(obj, Time.time + t)); }

		/// <summary>Clones the object's GameObject with its components and children, and returns
		/// the clone of what was passed; references inside the copy point at the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var root = Engine.Clone(original as GameObject ?? ((Component)original).gameObject, null, map);
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object v = f.GetValue(c) as Object, w;
						if (v != null && map.TryGetValue(v, out w)) f.SetValue(c, w);
					}
			root.name += "(Clone)";
			root.transform.position = position;
			root.transform.rotation = rotation;
			// The copy's scripts get Awake and OnEnable at the next Frame, not inside Instantiate
			// as in Unity.
			return map[original];
		}

		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		bool _active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return _active; } }
		public bool active { get { return _active; } set { _active = value; } }
		/// <summary>
		/// Only sets the flag: no OnEnable or OnDisable runs, unlike Unity's SetActive; scripts
		/// first activated here still wake at the next Frame.
		/// </summary>
		public void SetActive(bool value) { _active = value; }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		internal bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool live
		{
			get
			{
				var t = transform;
				while (t.parent != null) t = t.parent;
				return !destroyed && !t.gameObject.prefab;
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.m_Type0.IsInstanceOfType)) AddComponent(r.m_Type0);
			return Attach((Component)Activator.CreateInstance(type));
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.live && o.activeInHierarchy && o.name == name);
		}

		/// <summary>Calls the method of that name, private or not, on each script of the object,
		/// with the argument when it takes one.</summary>
		public void SendMessage(string methodName, object value)
		{
			// A method that no script has is skipped silently, where Unity's default
			// RequireReceiver logs an error.
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (awoken && gameObject.live && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class Transform : Component
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// Transforms carry no scale, so unlike Unity a parent's scale never affects a child's
			// world position.
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		/// <summary>Keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
	}

	/// <summary>The host's part: what Unity itself does around the scripts.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Tuple<Object, float>> destroys = new List<Tuple<Object, float>>();
		static readonly Dictionary<int, Tuple<string, Action>> scenes = new Dictionary<int, Tuple<string, Action>>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static Tuple<int, string> pendingLevel;
		static bool inFrame;

		/// <summary>The live objects: not destroyed, not prefabs.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.live).ToList(); } }

		/// <summary>A fresh engine: no objects or scenes, empty PlayerPrefs, time and input at rest.</summary>
		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			scenes.Clear();
			pendingLevel = null;
			inFrame = false;
			Time.deltaTime = Time.time = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Screen.width = 800;
			Screen.height = 480;
			PlayerPrefs.store.Clear();
			Input.Reset();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			GUI.matrix = Matrix4x4.Scale(new Vector3(1, 1, 1));
			GUI.click = null;
			Application.loadedLevel = 0;
			Application.loadedLevelName = null;
			Application.quitAsked = false;
			Application.urlAsked = null;
			EasyButton.ResetEvents();
			EasyTouch.ResetEvents();
		}

		public static void AddScene(int index, string name, Action build) { scenes[index] = Tuple.Create(name, build); }

		/// <summary>Marks an asset: its scripts do not run until Instantiate makes a live copy.</summary>
		public static T Prefab<T>(T obj) where T : Object
		{
			(obj as GameObject ?? (obj as Component).gameObject).prefab = true;
			return obj;
		}

		/// <summary>Does what a scene file does: each null public field and null array element of
		/// an engine type gets a new object of its type, components on a new GameObject named after
		/// the field.</summary>
		public static void Fill(Component c)
		{
			foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				var a = f.GetValue(c) as Array;
				if (a != null)
				{
					for (int i = 0; i < a.Length; i++)
						if (a.GetValue(i) == null) a.SetValue(New(f.FieldType.GetElementType(), f.Name + i), i);
				}
				else if (f.GetValue(c) == null) f.SetValue(c, New(f.FieldType, f.Name));
			}
		}

		static object New(Type t, string name)
		{
			if (!typeof(Object).IsAssignableFrom(t)) return null;
			if (t == typeof(GameObject)) return new GameObject(name);
			if (t == typeof(Transform)) return new GameObject(name).transform;
			if (typeof(Component).IsAssignableFrom(t)) return new GameObject(name).AddComponent(t);
			var o = (Object)Activator.CreateInstance(t);
			o.name = name;
			return o;
		}

		/// <summary>One frame of that many seconds: Awake and OnEnable, then Start, for new scripts;
		/// FixedUpdate (not while timeScale is 0), Update, OnGUI; then the destroys that are due.</summary>
		public static void Frame(float seconds)
		{
			inFrame = true;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;
			var all = Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			Wake(all);
			foreach (var b in all.Where(b => b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy))
			{
				b.started = true;
				Call(b, "Start");
			}
			// FixedUpdate runs once per frame with that frame's deltaTime, and OnGUI once, whereas
			// Unity runs FixedUpdate zero or more times on a fixed step and OnGUI once per GUI
			// event.
			if (Time.timeScale != 0) Run(all, "FixedUpdate");
			Run(all, "Update");
			Run(all, "OnGUI");
			foreach (var d in destroys.Where(d => d.Item2 <= Time.time).ToList())
			{
				destroys.Remove(d);
				if (d.Item1 is GameObject) Kill((GameObject)d.Item1);
			}
			Input.EndFrame();
			GUI.click = null;
			inFrame = false;
			if (pendingLevel != null) Load(pendingLevel.Item1, pendingLevel.Item2);
		}

		/// <summary>Awake and OnEnable for the active scripts that have not had them.</summary>
		static void Wake(List<MonoBehaviour> all)
		{
			foreach (var b in all.Where(b => !b.awoken && b.gameObject.activeInHierarchy))
			{
				b.awoken = true;
				Call(b, "Awake");
				if (b.enabled) Call(b, "OnEnable");
			}
		}

		static void Run(List<MonoBehaviour> all, string message)
		{
			foreach (var b in all)
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, message);
		}

		internal static void Call(Behaviour b, string message, object arg = null)
		{
			var key = Tuple.Create(b.GetType(), message);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		static void Kill(GameObject g)
		{
			if (g.destroyed) return;
			foreach (var t in g.transform.children.ToList()) Kill(t.gameObject);
			foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => b.awoken))
			{
				if (b.enabled && g.activeInHierarchy) Call(b, "OnDisable");
				Call(b, "OnDestroy");
			}
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			if (g.transform._parent != null) g.transform._parent.children.Remove(g.transform);
			objects.Remove(g);
		}

		internal static GameObject Clone(GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			var c = new GameObject(o.name) { active = o.activeSelf };
			map[o] = c;
			map[o.transform] = c.transform;
			c.transform._parent = parent;
			if (parent != null) parent.children.Add(c.transform);
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localRotation = o.transform.localRotation;
			foreach (var k in o.components.Skip(1))
			{
				// A memberwise copy: private and non-serialized fields keep their values and lists
				// are shared with the original, unlike Unity, which copies serialized fields only.
				var n = (Component)k.Copy();
				var b = n as Behaviour;
				if (b != null) b.awoken = b.started = false;
				map[k] = c.Attach(n);
			}
			foreach (var t in o.transform.children) Clone(t.gameObject, c.transform, map);
			return c;
		}

		/// <summary>Within a frame the load waits for its end, as in Unity.</summary>
		internal static void LoadLevel(int index, string name)
		{
			if (inFrame)
			{
				pendingLevel = Tuple.Create(index, name);
				return;
			}
			Load(index, name);
		}

		static void Load(int index, string name)
		{
			pendingLevel = null;
			foreach (var g in Objects) Kill(g);
			objects.Clear();
			destroys.Clear();
			Tuple<string, Action> scene;
			scenes.TryGetValue(index, out scene);
			Application.loadedLevel = index;
			Application.loadedLevelName = name ?? (scene == null ? null : scene.Item1);
			if (scene != null) scene.Item2();
			Wake(Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList());
		}

		internal static int IndexOf(string name)
		{
			return scenes.Where(s => s.Value.Item1 == name).Select(s => s.Key).DefaultIfEmpty(-1).First();
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		/// <summary>What was asked of the host: nothing quits or opens here.</summary>
		public static bool quitAsked;
		public static string urlAsked;

		public static void LoadLevel(int index) { Engine.LoadLevel(index, null); }
		/// <summary>
		/// An unknown name gives index -1 and an unknown index loads an empty scene, where Unity
		/// logs an error and loads nothing.
		/// </summary>
		public static void LoadLevel(string name) { Engine.LoadLevel(Engine.IndexOf(name), name); }
		public static void Quit() { quitAsked = true; }
		public static void OpenURL(string url) { urlAsked = url; }
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1, realtimeSinceStartup;
		internal static float time;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> store = new Dictionary<string, int>();

		/// <summary>
		/// Values stay in memory until Engine.Reset, unlike Unity, which saves them between runs;
		/// only ints are kept.
		/// </summary>
		public static int GetInt(string key) { int v; return store.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { store[key] = value; }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		public static void InitState(int seed) { rng = new System.Random(seed); }
		/// <summary>The max is left out.</summary>
		public static int Range(int min, int max) { return min < max ? rng.Next(min, max) : min; }
		/// <summary>The max is included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * (float)(rng.Next(int.MaxValue) / (double)(int.MaxValue - 1)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum KeyCode { Space, UpArrow, DownArrow, LeftArrow, RightArrow, Escape }

	/// <summary>Returns what the host set; a Down holds for the next frame only.</summary>
	public static class Input
	{
		public static Vector3 acceleration;
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly HashSet<string> buttonsDown = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetButtonDown(string name) { return buttonsDown.Contains(name); }
		/// <summary>
		/// An axis or button the host never set reads 0 or false, where Unity throws
		/// ArgumentException for one that is not set up.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }

		public static void SetKey(KeyCode key, bool pressed)
		{
			if (!pressed) held.Remove(key);
			else if (held.Add(key)) down.Add(key);
		}
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void PressButton(string name) { buttonsDown.Add(name); }

		internal static void EndFrame() { down.Clear(); buttonsDown.Clear(); }
		internal static void Reset() { EndFrame(); held.Clear(); axes.Clear(); acceleration = Vector3.zero; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;

		/// <summary>A force over one physics step of 0.02 s, on a mass of 1.</summary>
		public void AddForce(Vector3 force) { velocity += force * 0.02f; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float height;
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>The only ground is the plane y = 0.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			if (ray.origin.y < 0 || ray.direction.y >= 0) return false;
			hit.distance = ray.origin.y / -ray.direction.y;
			hit.point = ray.origin + ray.direction * hit.distance;
			return true;
		}
	}

	public struct AnimatorStateInfo
	{
		public int nameHash { get; internal set; }
	}

	public enum AvatarTarget { Root }

	public struct MatchTargetWeightMask
	{
		public Vector3 positionXYZWeight;
		public float rotationWeight;

		public MatchTargetWeightMask(Vector3 positionXYZWeight, float rotationWeight)
		{
			this.positionXYZWeight = positionXYZWeight;
			this.rotationWeight = rotationWeight;
		}
	}

	/// <summary>Keeps parameters and the state the host plays; it animates nothing.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		int state;
		public float speed = 1;
		public int layerCount = 1;

		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}

		public void Play(string stateName) { state = StringToHash(stateName); }
		/// <summary>
		/// layerIndex is ignored: each layer reports the one state last given to Play.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { nameHash = state }; }

		public void SetFloat(string name, float value) { floats[name] = value; }
		/// <summary>Moves toward the value by deltaTime / dampTime of the way.</summary>
		public void SetFloat(string name, float value, float dampTime, float deltaTime)
		{
			float v = GetFloat(name);
			floats[name] = v + (value - v) * Mathf.Clamp01(deltaTime / dampTime);
		}
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		/// <summary>
		/// Does nothing, unlike Unity, which sets the layer's weight.
		/// </summary>
		public void SetLayerWeight(int layerIndex, float weight) { }

		public Vector3 rootPosition { get { return transform.position; } }
		public Quaternion rootRotation { get { return transform.rotation; } }

		public void MatchTarget(Vector3 matchPosition, Quaternion matchRotation, AvatarTarget targetBodyPart, MatchTargetWeightMask weightMask, float startNormalizedTime, float targetNormalizedTime)
		{
			// Moves the object at once by the weighted share of the gap; the rotation, body part
			// and time window are ignored, unlike Unity, which matches over that window.
			Vector3 p = transform.position, w = weightMask.positionXYZWeight;
			transform.position = new Vector3(p.x + (matchPosition.x - p.x) * w.x, p.y + (matchPosition.y - p.y) * w.y, p.z + (matchPosition.z - p.z) * w.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;

		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, since nothing plays; in Unity it turns false when a
		/// clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		/// <summary>
		/// The delay is ignored: isPlaying turns true at once.
		/// </summary>
		public void Play(ulong delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader, where Unity returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		Material _material;

		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Vector2 pixelOffset;
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.Scale(new Vector3(1, 1, 1));
		/// <summary>A click the host gives, in screen pixels from the top left; gone after the frame.</summary>
		public static Vector2? click;

		public static void Box(Rect position, string text) { }

		public static bool Button(Rect position, string text)
		{
			if (click == null) return false;
			Vector2 a = matrix.MultiplyPoint(position.x, position.y), b = matrix.MultiplyPoint(position.x + position.width, position.y + position.height), c = click.Value;
			return c.x >= a.x && c.x <= b.x && c.y >= a.y && c.y <= b.y;
		}
	}

	public static class GUILayout
	{
		public static void Label(string text) { }
	}
}
