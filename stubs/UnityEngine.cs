// Stand-in for the Unity engine, the host that loads these scripts; it is not Unity. It keeps one
// scene's objects in memory, and Host runs Unity's frame loop over them (Awake, Start, Update,
// coroutines) when the example calls it. Only the members that src/ and the example use are here.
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
		bool destroyed;

		/// <summary>
		/// An object tests true while it exists and is not destroyed.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Destroying an object destroys its components with it.
		/// </summary>
		public static void Destroy (Object o)
		{
			o.destroyed = true;
			(o as GameObject)?.components.ForEach (Destroy);
		}

		public static void DontDestroyOnLoad (Object o)
		{
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return Host.Live ().SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add (component);
			return component;
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof(T));
		}

		public static GameObject Find (string name)
		{
			return Host.Live ().FirstOrDefault (g => g.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Host.Live ().FirstOrDefault (g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoke, started;

		public static void print (object message)
		{
			Console.Error.WriteLine (message);
		}

		public void StartCoroutine (string methodName)
		{
			Host.StartCoroutine ((IEnumerator)GetType ().GetMethod (methodName, Host.Any).Invoke (this, null));
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Vector3 eulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform = value;
				value.children.Add (this);
			}
		}

		public Transform GetChild (int index)
		{
			return children[index];
		}

		public void Rotate (float x, float y, float z)
		{
			eulerAngles = new Vector3 (Wrap (eulerAngles.x + x), Wrap (eulerAngles.y + y), Wrap (eulerAngles.z + z));
		}

		/// <summary>
		/// Turns forward (+z) toward the point: y turns about the vertical, x tilts down when positive.
		/// </summary>
		public void LookAt (Vector3 point)
		{
			double dx = point.x - position.x, dy = point.y - position.y, dz = point.z - position.z;
			eulerAngles = new Vector3 (Wrap (-Degrees (Math.Atan2 (dy, Math.Sqrt (dx * dx + dz * dz)))), Wrap (Degrees (Math.Atan2 (dx, dz))), 0);
		}

		static double Degrees (double radians)
		{
			return radians * 180 / Math.PI;
		}

		static float Wrap (double degrees)
		{
			return (float)((degrees % 360 + 360) % 360);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get { return GameObject.FindWithTag ("MainCamera")?.GetComponent<Camera> (); }
		}
	}

	public class AudioSource : Behaviour
	{
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	/// <summary>
	/// Records the scene asked for; no scene file is read. scenes is the build's scene list, by index.
	/// </summary>
	public static class Application
	{
		public static string[] scenes = { };
		public static int loadedLevel;
		public static string loadedLevelName;
		public static int levelLoads;

		public static void LoadLevel (int index)
		{
			LoadLevel (scenes[index]);
		}

		public static void LoadLevel (string name)
		{
			loadedLevel = Array.IndexOf (scenes, name);
			loadedLevelName = name;
			levelLoads++;
		}
	}

	/// <summary>
	/// Kept in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return ints.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// The host's frame loop. Awake, Start and Update are private in the scripts, so they are found by
	/// name, as Unity does.
	/// </summary>
	public static class Host
	{
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Routine> running = new List<Routine> ();

		class Routine
		{
			public IEnumerator steps;
			public float wait;
		}

		/// <summary>
		/// Ends the scene: every object is destroyed and every coroutine dropped. Time and
		/// PlayerPrefs carry over, as they do across Unity's scene loads.
		/// </summary>
		public static void Reset ()
		{
			objects.ForEach (Object.Destroy);
			objects.Clear ();
			running.Clear ();
		}

		internal static List<GameObject> Live ()
		{
			return objects.Where (g => g && g.activeSelf).ToList ();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return Live ().SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
		}

		static void Call (MonoBehaviour behaviour, string method)
		{
			MethodInfo m = behaviour.GetType ().GetMethod (method, Any);
			if (m != null) {
				m.Invoke (behaviour, null);
			}
		}

		/// <summary>
		/// Awake on every active behaviour that has not had it, then Start likewise.
		/// </summary>
		public static void Wake ()
		{
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.awoke)) {
				b.awoke = true;
				Call (b, "Awake");
			}
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
		}

		/// <summary>
		/// One frame: Update on each active behaviour, then one step of each coroutine started
		/// before this frame. WaitForSeconds counts scaled time; any other yield waits one frame.
		/// </summary>
		public static void Frame (float seconds)
		{
			Wake ();
			Time.deltaTime = seconds * Time.timeScale;
			List<Routine> due = running.ToList ();
			Behaviours ().ForEach (b => Call (b, "Update"));
			foreach (Routine r in due) {
				if (running.Contains (r) && (r.wait -= Time.deltaTime) <= 0) {
					Step (r);
				}
			}
		}

		/// <summary>
		/// A coroutine runs at once up to its first yield.
		/// </summary>
		internal static void StartCoroutine (IEnumerator steps)
		{
			Routine r = new Routine { steps = steps };
			running.Add (r);
			Step (r);
		}

		static void Step (Routine r)
		{
			if (!r.steps.MoveNext ()) {
				running.Remove (r);
			} else {
				r.wait = r.steps.Current is WaitForSeconds w ? w.seconds : 0;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		float fill = 1f;

		/// <summary>
		/// Clamped to 0..1, as Unity does.
		/// </summary>
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0f, 1f); }
		}
	}
}
