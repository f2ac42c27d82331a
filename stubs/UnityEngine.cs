// A stand-in for the Unity engine (Unity 4's API), not the engine itself: only the members that the
// scripts in src/ call, and Host, the host's side that Unity itself lacks. It runs the scripts' messages,
// coroutines and frames; its only physics is a sphere overlap test for triggers, it draws nothing (GUI draws
// are recorded) and it has no transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal virtual bool gone => false;

		/// <summary>
		/// False for null or a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o) => o != null && !o.gone;

		/// <summary>
		/// Copies a GameObject and each of its components, with their field values, and puts the copy into play.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)", false) { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in source.components)
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			Host.Play(copy);
			return copy;
		}

		/// <summary>
		/// The object leaves play at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) => Host.doomed.Add((GameObject)obj);

		public static Object[] FindObjectsOfType(Type type) => Host.objects.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();

		public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		public readonly Transform transform;

		internal readonly List<Component> components = new List<Component>();

		internal bool removed, kept, started;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool play)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			if (play)
				Host.Play(this);
		}

		internal override bool gone => removed;

		public Renderer renderer => GetComponent<Renderer>();

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (Host.objects.Contains(this))
				Host.Send(component, "Awake");
			return component;
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		internal override bool gone => gameObject.gone;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
	}

	/// <summary>
	/// A trigger sphere: two colliders overlap when their centres are no further apart than their radii.
	/// </summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Texture2D mainTexture;
	}

	/// <summary>
	/// A blank placeholder known by its name.
	/// </summary>
	public class Texture2D : Object
	{
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Runs the routine to its first yield at once, and on from there as its waits run out.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Host.Start(this, routine);

		public static void print(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>
		/// A turn of angle degrees about a unit axis; a positive turn about up takes forward (z) towards x.
		/// </summary>
		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float s = (float)Math.Sin(angle * Math.PI / 360);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(angle * Math.PI / 360));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);

		/// <summary>
		/// Nothing is drawn: the draw is recorded, with GUI.color, in Host.draws.
		/// </summary>
		public static void DrawTexture(Rect position, Texture2D image) => Host.draws.Add((image, position, color));
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Input
	{
		internal static string[] keys = { };

		public static bool GetKey(string name) => keys.Contains(name);

		public static bool GetKeyDown(string name) => keys.Contains(name);

		public static bool GetMouseButtonDown(int button) => keys.Contains("mouse" + button);
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// At the end of the frame every object not kept by DontDestroyOnLoad goes and the level's builder runs again.
		/// </summary>
		public static void LoadLevel(int index) => Host.level = index;

		public static void Quit() => Host.quit = true;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed
		{
			set { generator = new System.Random(value); }
		}

		/// <summary>
		/// From min up to, not including, max.
		/// </summary>
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	/// <summary>
	/// The host's side, which Unity itself lacks: it registers level builders, runs frames of a fixed step with
	/// the keys pressed in them, and keeps what GUI.DrawTexture drew in the last frame.
	/// </summary>
	public static class Host
	{
		public const double step = 0.02;

		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();

		public static readonly List<(Texture2D texture, Rect rect, Color color)> draws = new List<(Texture2D, Rect, Color)>();

		/// <summary>
		/// Set by Application.Quit.
		/// </summary>
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>(), doomed = new List<GameObject>();

		internal static int? level;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double at;
			public int frame;
		}

		static readonly List<Routine> routines = new List<Routine>();

		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static double time;

		static int frame;

		/// <summary>
		/// An object out of play, to be copied by Instantiate, as a prefab is.
		/// </summary>
		public static GameObject Prefab(string name) => new GameObject(name, false);

		/// <summary>
		/// Plays one frame with these keys (as Input names them, "mouse0" for the left button) pressed in it.
		/// Game time moves on by step times Time.timeScale at its end.
		/// </summary>
		public static void Frame(params string[] keys)
		{
			Input.keys = keys;
			foreach (var o in objects.Where(o => !o.started).ToArray())
			{
				o.started = true;
				foreach (var component in o.components.ToArray())
				{
					Send(component, "Start");
					Send(component, "Main");
				}
			}
			if (Time.timeScale > 0)
				Overlap();
			foreach (var o in objects.Where(o => o.started).ToArray())
				Broadcast(o, "Update");
			foreach (var routine in routines.ToArray())
				if (!routine.owner || routine.frame < frame && time >= routine.at - 1e-6 && !Resume(routine))
					routines.Remove(routine);
			draws.Clear();
			foreach (var component in objects.SelectMany(o => o.components).ToArray())
			{
				GUI.color = new Color(1, 1, 1, 1);
				Send(component, "OnGUI");
			}
			doomed.ForEach(Remove);
			doomed.Clear();
			if (level is int index)
			{
				level = null;
				objects.Where(o => !o.kept).ToList().ForEach(Remove);
				Application.loadedLevel = index;
				levels[index]();
			}
			time += step * Time.timeScale;
			frame++;
			Input.keys = new string[0];
		}

		/// <summary>
		/// Clears all play and engine state, for tests.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			touching.Clear();
			levels.Clear();
			draws.Clear();
			level = null;
			quit = false;
			time = 0;
			frame = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Application.loadedLevel = 0;
		}

		internal static void Play(GameObject o)
		{
			objects.Add(o);
			Broadcast(o, "Awake");
		}

		static void Remove(GameObject o)
		{
			o.removed = true;
			objects.Remove(o);
		}

		/// <summary>
		/// Calls the component's method of that name, if it has one; one that returns IEnumerator runs as a coroutine.
		/// </summary>
		internal static void Send(Component component, string message, params object[] args)
		{
			var method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method?.Invoke(component, args) is IEnumerator body)
				Start((MonoBehaviour)component, body);
		}

		static void Broadcast(GameObject o, string message, params object[] args)
		{
			foreach (var component in o.components.ToArray())
				Send(component, message, args);
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			if (Resume(routine))
				routines.Add(routine);
		}

		static bool Resume(Routine routine)
		{
			if (!routine.body.MoveNext())
				return false;
			routine.at = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
			routine.frame = frame;
			return true;
		}

		/// <summary>
		/// Sends OnTriggerEnter to both objects of each pair of colliders that begins to overlap.
		/// </summary>
		static void Overlap()
		{
			var colliders = objects.SelectMany(o => o.components.OfType<Collider>()).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					Broadcast(a.gameObject, "OnTriggerEnter", b);
					Broadcast(b.gameObject, "OnTriggerEnter", a);
				}
			touching = now;
		}
	}
}
