// Stand-in for the Unity engine (UnityEngine): plain objects, nothing rendered, a simulated clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = new GameObject(original.name);
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.m_Components.Skip(1))
				copy.Add(c.Clone());
			foreach (Transform child in original.transform.m_Children)
				Instantiate(child.gameObject).transform.SetParent(copy.transform);
			copy.SetActive(original.activeSelf);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) { this.name = name; transform = (Transform)Add(new RectTransform()); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return Add((Component)Activator.CreateInstance(type)); }
		public T GetComponent<T>() { return m_Components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		/// <summary>
		/// Unlike Unity, whose GetComponentsInChildren skips inactive objects by default, this stub
		/// also includes inactive children and their components.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			return m_Components.OfType<T>().Concat(transform.m_Children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}
		public void SetActive(bool value) { activeSelf = value; }
		public void SendMessage(string method, object value)
		{
			foreach (MonoBehaviour b in m_Components.OfType<MonoBehaviour>().ToArray())
				b.Call(method, value);
		}

		internal Component Add(Component c)
		{
			c.gameObject = this;
			m_Components.Add(c);
			if (c is MonoBehaviour b) {
				b.m_Started = false;
				Time.s_Behaviours.Add(b);
				b.Call("Awake", null);
			}
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component
	{
		internal List<Transform> m_Children = new List<Transform>();
		private Transform m_Parent;
		public Vector3 localScale = Vector3.one;

		public int childCount => m_Children.Count;
		public Transform GetChild(int index) { return m_Children[index]; }
		public void SetParent(Transform parent)
		{
			m_Parent?.m_Children.Remove(this);
			m_Parent = parent;
			parent.m_Children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class MonoBehaviour : Component
	{
		internal bool m_Started;

		public void StartCoroutine(IEnumerator routine) { StartCoroutine(routine, null); }
		public void StartCoroutine(string methodName, object value) { StartCoroutine((IEnumerator)Call(methodName, value), methodName); }
		public void StopCoroutine(string methodName) { Time.s_Routines.RemoveAll(r => r.m_Owner == this && r.m_Name == methodName); }

		private void StartCoroutine(IEnumerator routine, string name)
		{
			Time.Routine r = new Time.Routine { m_Owner = this, m_Name = name, m_Steps = routine };
			Time.s_Routines.Add(r);
			r.Step();
		}

		internal object Call(string method, object value)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		internal virtual void Layout() { }
	}

	// The clock: Advance moves it on in frames of deltaTime, each running the layout, Starts and coroutines.
	public static class Time
	{
		/// <summary>
		/// A fixed step of 0.05 seconds that can be assigned here, whereas Unity's deltaTime is
		/// read-only and measured each frame.
		/// </summary>
		public static float deltaTime = 0.05f;
		public static float time;
		internal static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static List<Routine> s_Routines = new List<Routine>();

		internal class Routine
		{
			public MonoBehaviour m_Owner;
			public string m_Name;
			public IEnumerator m_Steps;
			public float m_Wake;

			// Runs to the next yield: null waits a frame, WaitForSeconds its seconds.
			public void Step()
			{
				if (m_Steps.MoveNext())
					m_Wake = time + (m_Steps.Current is WaitForSeconds w ? w.m_Seconds : deltaTime);
				else
					s_Routines.Remove(this);
			}
		}

		public static void Advance(float seconds)
		{
			for (float end = time + seconds - deltaTime / 2; time < end;) {
				time += deltaTime;
				foreach (MonoBehaviour b in s_Behaviours)
					b.Layout();
				foreach (MonoBehaviour b in s_Behaviours.ToArray())
					if (!b.m_Started) {
						b.m_Started = true;
						b.Call("Start", null);
					}
				foreach (Routine r in s_Routines.ToArray())
					if (s_Routines.Contains(r) && time >= r.m_Wake - 0.001f)
						r.Step();
			}
		}
	}

	public class WaitForSeconds
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public class Animator : Component
	{
		private Dictionary<string, bool> m_Params = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { m_Params[name] = value; }
		/// <summary>
		/// A trigger here stays true until SetBool clears it, unlike Unity, where the animator
		/// resets a trigger once a transition consumes it.
		/// </summary>
		public void SetTrigger(string name) { m_Params[name] = true; }
		public bool GetBool(string name) { return m_Params.TryGetValue(name, out bool value) && value; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only sets a flag: no sound plays, and isPlaying doesn't turn false by itself when a clip
		/// would end, unlike Unity.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class TextAsset : Object { public string text; }

	public static class Resources
	{
		// Loads from Assets/Resources in the output: a TextAsset's text, or an AudioClip named after its path.
		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			// Any T other than TextAsset gets an empty AudioClip, which comes back null unless T
			// accepts an AudioClip. Unity instead loads the asset of the requested type.
			Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(file) } : new AudioClip();
			asset.name = path;
			return asset as T;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one => new Vector3(1, 1, 1);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
	}
}
