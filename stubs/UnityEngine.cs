// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement and
// UnityEngine.Advertisements), not the engine itself: only what the scripts in src/ call, plus
// Engine, the frame loop that the host (example/ and tests) drives in Unity's place.
// What a player would see (a URL opened, quit, a scene asked for) is written as a console line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public bool activeSelf = true;
		public string tag;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform> (); } }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				if (b.awoken)
					b.Call (value ? "OnEnable" : "OnDisable");
		}

		/// <summary>Calls the named method, private or public, on every script of this object.</summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				b.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = gameObject.components.OfType<T> ().ToList ();
			foreach (Transform child in transform.children)
				found.AddRange (child.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public void SetParent (Transform parent)
		{
			parent.children.Add (this);
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Call (string methodName, params object[] args)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Camera : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		/// <summary>Set by the host: the collider this wheel stands on, or null.</summary>
		public Collider ground;

		public bool GetGroundHit (out WheelHit hit)
		{
			hit = new WheelHit { collider = ground && ground.gameObject.activeSelf ? ground : null };
			return hit.collider;
		}
	}

	public struct WheelHit
	{
		public Collider collider;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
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

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	/// <summary>Saved values by key, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0)
		{
			return values.TryGetValue (key, out object v) && v is float f ? f : defaultValue;
		}

		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static void DeleteAll () { values.Clear (); }
		public static void Save () { }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static void OpenURL (string url) { Console.WriteLine ("Open URL: " + url); }
		public static void Quit () { Console.WriteLine ("Application quit"); }
		public static void LoadLevel (int index) { SceneManagement.SceneManager.LoadScene (index); }
		public static void LoadLevel (string name) { SceneManagement.SceneManager.LoadScene (name); }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	/// <summary>The host's loop: Unity's order of messages to the scripts of the active objects.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();

		/// <summary>A new scene is loaded: the objects of the last one are gone.</summary>
		public static void Clear ()
		{
			objects.Clear ();
		}

		/// <summary>Awake and OnEnable once, Start once, then FixedUpdate and Update, each frame.</summary>
		public static void Frame (float deltaTime, int count = 1)
		{
			Time.deltaTime = deltaTime;
			for (int i = 0; i < count; i++) {
				Each (b => !b.awoken, b => { b.awoken = true; b.Call ("Awake"); b.Call ("OnEnable"); });
				Each (b => b.enabled && !b.started, b => { b.started = true; b.Call ("Start"); });
				Each (b => b.enabled, b => b.Call ("FixedUpdate"));
				Each (b => b.enabled, b => b.Call ("Update"));
			}
		}

		static void Each (Func<MonoBehaviour, bool> when, Action<MonoBehaviour> message)
		{
			foreach (GameObject o in objects.ToList ())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToList ())
					if (o.activeSelf && when (b))
						message (b);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
		public RectTransform rectTransform = new RectTransform ();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene last asked for, by build index or name, for the host to load.</summary>
		public static string requested;

		public static void LoadScene (int sceneBuildIndex)
		{
			LoadScene ("" + sceneBuildIndex);
		}

		public static void LoadScene (string sceneName)
		{
			Console.WriteLine ("Load scene: " + sceneName);
			requested = sceneName;
		}
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>Unity Ads: the scripts only name the namespace; nothing of it is called.</summary>
	public static class Advertisement
	{
	}
}
