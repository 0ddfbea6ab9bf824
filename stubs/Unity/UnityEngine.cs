// Stand-in for UnityEngine, the Unity engine: a plain replacement with only the members that src/
// calls, keeping the engine's rules that the scripts rely on. Engine, at the end, is the little extra
// that the example needs to play Unity's part: build scenes, run frames, press the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		/// <summary>
		/// Only a GameObject is queued for destruction here; destroying a component does nothing,
		/// whereas Unity removes it.
		/// </summary>
		public static void Destroy(Object o) { if (o is GameObject g) Engine.destroying.Add(g); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var from = (GameObject)original;
			var clone = new GameObject(from.name + "(Clone)") { tag = from.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var c in from.components) clone.Attach((Component)c.MemberwiseClone());
			return clone;
		}
	}

	public class Component : Object
	{
		internal bool awake, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) { Debug.Log(message); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null)); }
		public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) Engine.routines.Add((this, routine)); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public GameObject(string name) { this.name = name; transform.gameObject = this; Engine.scene.Add(this); }
		public bool activeSelf => active;
		/// <summary>
		/// No OnEnable or OnDisable is sent on a change of activity here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; Engine.Awake(this); }
		/// <summary>
		/// The Transform is not in components, so GetComponent&lt;Transform&gt;() gives null here,
		/// unlike Unity.
		/// </summary>
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
		internal Component Attach(Component c)
		{
			c.gameObject = this;
			c.awake = c.started = false;
			components.Add(c);
			Engine.Awake(this);
			return c;
		}
		public void SendMessage(string methodName, object value = null) { foreach (var c in components.ToArray()) Engine.Send(c, methodName, value); }
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.active && g.name == name);
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public void Translate(Vector3 translation) { position = position + translation; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion { }

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
		public static Color white => new Color(1, 1, 1);
		public static Color black => new Color(0, 0, 0);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
		public static Color cyan => new Color(0, 1, 1);
		public static Color magenta => new Color(1, 0, 1);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f);
		public static Color grey => gray;
		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 1/60 second here, whereas Unity measures each frame's real time.
		/// </summary>
		public static float deltaTime => 1f / 60;
	}

	public static class Input
	{
		/// <summary>
		/// True only for button 0 and only during Engine.Frame(true); Unity reports real presses of
		/// any button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static void LoadLevel(int index) { Engine.nextLevel = index; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only and lost when the program exits, unlike Unity, which saves them to
		/// disk.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) => prefs.TryGetValue(key, out var v) ? (int)v : 0;
		public static string GetString(string key) => prefs.TryGetValue(key, out var v) ? (string)v : "";
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) => assets.TryGetValue(path, out var asset) ? asset : null;
		// Extra: registers an asset, as the project's Resources folder would; a GameObject leaves the scene for a prefab.
		public static void Add(string path, Object asset) { assets[path] = asset; Engine.scene.Remove(asset as GameObject); }
	}

	public static class Physics
	{
		/// <summary>
		/// Tests only each active object's position against the radius, not collider shapes as
		/// Unity does.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Engine.scene.Where(g => g.activeSelf && (g.transform.position - position).magnitude <= radius)
				.SelectMany(g => g.GetComponents<Collider>()).ToArray();
	}

	/// <summary>
	/// Nothing detects contacts here, so OnTriggerEnter and OnCollisionStay arrive only through
	/// SendMessage, unlike Unity's physics.
	/// </summary>
	public class Collider : Component { }

	public class Rigidbody : Component
	{
		/// <summary>
		/// Nothing moves the object by its velocity here, unlike Unity's physics step.
		/// </summary>
		public Vector3 velocity;
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			var away = transform.position - explosionPosition;
			float distance = away.magnitude;
			if (distance > 0 && distance <= explosionRadius)
				velocity = velocity + away * (explosionForce * (1 - distance / explosionRadius) * Time.deltaTime / distance);
		}
	}

	public class Texture : Object { }

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public bool isPlaying;
		public AudioClip lastOneShot; // extra: what PlayOneShot last played, for the example's show
		/// <summary>
		/// No sound plays here, and isPlaying stays true until Stop, whereas Unity clears it when
		/// the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		internal readonly Task fetch;
		public string text, error;
		public WWW(string url) { fetch = Get(url); }
		async Task Get(string url)
		{
			try
			{
				var response = await client.GetAsync(url);
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; }
		}
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	// Extra: what the example needs to play Unity's part. One world, as Unity has.
	public static class Engine
	{
		public static readonly List<Action> levels = new List<Action>();
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly HashSet<GameObject> destroying = new HashSet<GameObject>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		internal static readonly List<Action> nextFrame = new List<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool loading, mouseDown;
		internal static int? nextLevel;

		public static GameObject[] objects => scene.ToArray();

		public static void LoadLevel(int index)
		{
			foreach (var g in objects) Kill(g);
			Console.WriteLine("level " + index + " loaded");
			loading = true;
			levels[index]();
			loading = false;
			foreach (var g in objects) Awake(g);
		}

		public static void Frame(bool mouseButtonDown = false)
		{
			mouseDown = mouseButtonDown;
			var later = nextFrame.ToArray();
			nextFrame.Clear();
			foreach (var action in later) Try(action);
			var running = routines.ToArray();
			foreach (var g in objects) foreach (var c in g.components.ToArray())
				if (g.activeSelf && !c.started) { c.started = true; Send(c, "Start"); }
			foreach (var g in objects) foreach (var c in g.components.ToArray())
				if (g.activeSelf && !g.destroyed && c.started) Send(c, "Update");
			foreach (var r in running)
			{
				if (!routines.Contains(r)) continue;
				// A yielded WWW blocks the whole frame until its download ends, whereas Unity
				// keeps running frames; any other yielded value resumes on the next frame.
				if (r.routine.Current is WWW www) www.fetch.Wait();
				bool more = false;
				Try(() => more = r.routine.MoveNext());
				if (!more) routines.Remove(r);
			}
			foreach (var g in destroying.ToArray()) Kill(g);
			destroying.Clear();
			mouseDown = false;
			if (nextLevel is int index) { nextLevel = null; LoadLevel(index); }
		}

		internal static void Awake(GameObject g)
		{
			if (loading || !g.activeSelf || !scene.Contains(g)) return;
			foreach (var c in g.components.ToArray())
				if (!c.awake) { c.awake = true; Send(c, "Awake"); }
		}

		static void Kill(GameObject g)
		{
			foreach (var c in g.components.ToArray()) Send(c, "OnDestroy");
			g.destroyed = true;
			scene.Remove(g);
			routines.RemoveAll(r => r.owner.gameObject == g);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out var m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return m;
		}

		internal static void Send(Component c, string name, object value = null)
		{
			var m = Method(c.GetType(), name);
			if (m != null) Try(() => m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }));
		}

		// An exception thrown by a script is printed and the frame goes on, as Unity's console does.
		static void Try(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
			}
		}
	}
}
