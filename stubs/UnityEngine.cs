// Stand-in for the Unity engine, not Unity: the members src/ and the example call, and Host, a plain frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }

	public static class SceneManager
	{
		static Scene active;
		/// <summary>
		/// Only records the name, whereas Unity replaces the loaded objects with the new scene's.
		/// </summary>
		public static void LoadScene(string sceneName) => active.name = sceneName;
		public static Scene GetActiveScene() => active;
	}
}

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) => o != null && !(o is Component c ? c.gameObject : o).destroyed;
		/// <summary>
		/// Marks the object dead at once, whereas Unity destroys it after the current frame's
		/// update loop.
		/// </summary>
		public static void Destroy(Object obj) => obj.destroyed = true;
		public static void DontDestroyOnLoad(Object target) { } // scenes are not unloaded here

		public static GameObject Instantiate(GameObject original)
		{
			var copy = new GameObject(original.name + "(Clone)") { layer = original.layer, tag = original.tag, active = original.active };
			copy.transform.position = original.transform.position;
			foreach (var c in original.components)
				copy.Attach((Component)c.MemberwiseClone());
			return copy;
		}
	}

	public class GameObject : Object
	{
		public int layer;
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();
		public bool activeInHierarchy => active && !destroyed;
		/// <summary>
		/// Only flips the flag; unlike Unity, activating an object never sends the Awake it skipped
		/// while inactive.
		/// </summary>
		public void SetActive(bool value) => active = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
		/// <summary>
		/// Returns null for an unknown tag, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add(this);
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (active)
				Host.Send(c, "Awake");
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component { public Vector3 position; }

	public class Camera : Component { }

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Send(this, methodName));
		public void CancelInvoke() { } // nothing here is scheduled by Invoke
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	// Active objects get Awake on AddComponent; each Frame: Start once, Update, coroutines, LateUpdate.
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<(MonoBehaviour owner, IEnumerator steps, float until)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<Component> started = new HashSet<Component>();
		static float time;

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = Time.unscaledDeltaTime = deltaTime;
			time += deltaTime;
			Each(c => { if (started.Add(c)) Send(c, "Start"); });
			Each(c => Send(c, "Update"));
			foreach (var r in routines.ToArray())
				if (r.until < time && r.owner.gameObject.activeInHierarchy && routines.Remove(r))
					Resume(r.owner, r.steps);
			Each(c => Send(c, "LateUpdate"));
		}

		public static void GUI() => Each(c => Send(c, "OnGUI"));

		public static void Clear()
		{
			objects.Clear();
			routines.Clear();
			started.Clear();
		}

		static void Each(Action<Component> send)
		{
			foreach (var o in objects.ToArray())
				foreach (var c in o.components.ToArray())
					if (o.activeInHierarchy)
						send(c);
		}

		internal static object Send(Component c, string message) => c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);

		internal static void Resume(MonoBehaviour owner, IEnumerator steps)
		{
			if (steps.MoveNext())
				routines.Add((owner, steps, time + (steps.Current is WaitForSeconds w ? w.seconds : 0)));
		}
	}

	public static class Time { public static float deltaTime, unscaledDeltaTime; }

	/// <summary>
	/// Fixed size, unlike Unity, which reports the real screen.
	/// </summary>
	public static class Screen { public static int width = 1280, height = 720; }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	/// <summary>
	/// Ignores its arguments, unlike Unity's Rect, which keeps them.
	/// </summary>
	public struct Rect { public Rect(float x, float y, float width, float height) { } }

	public enum TextAnchor { UpperLeft }

	public struct Color { public float r, g, b, a; public static Color cyan => new Color { g = 1, b = 1, a = 1 }; }

	public class GUIStyleState { public Color textColor; }

	public class GUIStyle { public TextAnchor alignment; public int fontSize; public GUIStyleState normal = new GUIStyleState(); }

	/// <summary>
	/// Prints the text to the console instead of drawing it, ignoring position and style.
	/// </summary>
	public static class GUI { public static void Label(Rect position, string text, GUIStyle style) => Console.WriteLine(text); }

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	// One key=value a line in PlayerPrefs.txt, read at first use.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;
		static Dictionary<string, string> Prefs => prefs ??= !File.Exists(file) ? new Dictionary<string, string>() : File.ReadLines(file)
			.Where(l => l.Contains('=')).Select(l => l.Split('=', 2)).GroupBy(p => p[0].Trim()).ToDictionary(g => g.Key, g => g.Last()[1].Trim());
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static int GetInt(string key) => Prefs.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
		public static void SetInt(string key, int value) => Prefs[key] = value.ToString();
		public static void SetString(string key, string value) => Prefs[key] = value;
		public static void DeleteKey(string key) => Prefs.Remove(key);
		public static void DeleteAll() => Prefs.Clear();
		public static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
	}
}
