// Stand-in for the parts of the Unity engine that the level calls (UnityEngine, UnityEngine.UI,
// UnityEngine.Advertisements). It is not Unity: nothing is drawn; Engine runs the frames for the host,
// and each visible change is written as a line of the log, with the scaled time in front.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static string levelToLoad;
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static List<Action> callbacks = new List<Action> ();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static double now;
		static List<Routine> routines = new List<Routine> ();
		static List<Routine> invokes = new List<Routine> ();
		static int frame;
		static bool quiet = true;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string method;
			public double at;
			public int frame;
		}

		public static void Load (Action build)
		{
			objects.Clear ();
			behaviours.Clear ();
			routines.Clear ();
			invokes.Clear ();
			callbacks.Clear ();
			levelToLoad = null;
			bool wasQuiet = quiet;
			quiet = true;
			build ();
			quiet = wasQuiet;
		}

		public static void Press (KeyCode key, float dt)
		{
			keys.Add (key);
			Step (dt);
			keys.Clear ();
		}

		public static void Step (float dt)
		{
			quiet = false;
			frame++;
			List<Action> due = new List<Action> (callbacks);
			callbacks.Clear ();
			foreach (Action callback in due)
			{
				callback ();
			}
			List<MonoBehaviour> waking = new List<MonoBehaviour> ();
			foreach (MonoBehaviour behaviour in behaviours.ToArray ())
			{
				// Awake and Start run on the first Step in which a behaviour's object is active,
				// unlike Unity, which calls Awake when an active object gets the component.
				if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.awoken = true;
					waking.Add (behaviour);
					Call (behaviour, "Awake");
				}
			}
			foreach (MonoBehaviour behaviour in waking)
			{
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray ())
			{
				if (behaviour.awoken && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					Call (behaviour, "Update");
				}
			}
			// deltaTime is set after the Update calls, so each Update sees the previous frame's
			// value, unlike Unity, which sets it before Update.
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			foreach (Routine invoke in invokes.ToArray ())
			{
				if (invokes.Contains (invoke) && Due (invoke))
				{
					invokes.Remove (invoke);
					Call (invoke.owner, invoke.method);
				}
			}
			foreach (Routine routine in routines.ToArray ())
			{
				if (routines.Contains (routine) && Due (routine))
				{
					routines.Remove (routine);
					Resume (routine);
				}
			}
		}

		static bool Due (Routine routine)
		{
			return routine.frame < frame && now >= routine.at - 0.0001;
		}

		static object Call (object target, string method)
		{
			MethodInfo info = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return info == null ? null : info.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps)
		{
			Resume (new Routine { owner = owner, steps = steps });
		}

		internal static void StartCoroutine (MonoBehaviour owner, string method)
		{
			StartCoroutine (owner, (IEnumerator)Call (owner, method));
		}

		static void Resume (Routine routine)
		{
			if (routine.steps.MoveNext ())
			{
				WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
				routine.at = now + (wait == null ? 0 : wait.seconds);
				routine.frame = frame;
				routines.Add (routine);
			}
		}

		internal static void Invoke (MonoBehaviour owner, string method, float time)
		{
			invokes.Add (new Routine { owner = owner, method = method, at = now + time, frame = frame });
		}

		internal static void Log (string line)
		{
			if (!quiet)
			{
				Console.WriteLine (Time.time.ToString ("0.00", CultureInfo.InvariantCulture) + " " + line);
			}
		}

		internal static string Number (float value)
		{
			return value.ToString (CultureInfo.InvariantCulture);
		}
	}

	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object item)
		{
			return item != null && !item.destroyed;
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject item in Engine.objects)
			{
				if (item.activeInHierarchy)
				{
					foreach (Component component in item.components)
					{
						if (type.IsInstanceOfType (component))
						{
							return component;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The object only counts as false at once and stays listed, whereas Unity removes it after
		/// the current frame's updates.
		/// </summary>
		public static void Destroy (Object item)
		{
			if (item)
			{
				item.destroyed = true;
			}
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();

		public RectTransform transform { get; private set; }
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject { get { return this; } }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform> ();
			Engine.objects.Add (this);
		}

		internal bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal string path
		{
			get { return transform.parent == null ? name : transform.parent.name + "/" + name; }
		}

		public void SetActive (bool value)
		{
			if (activeSelf != value)
			{
				activeSelf = value;
				Engine.Log (path + (value ? " on" : " off"));
			}
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour)
			{
				Engine.behaviours.Add (component as MonoBehaviour);
			}
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		/// <summary>
		/// Inactive children are searched too, unlike Unity's GetComponentInChildren, which skips
		/// them by default.
		/// </summary>
		public T GetComponentInChildren<T> () where T : Component
		{
			T found = GetComponent<T> ();
			for (int a = 0; found == null && a < transform.children.Count; a++)
			{
				found = transform.children [a].gameObject.GetComponentInChildren<T> ();
			}
			return found;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartCoroutine (this, routine);
		}

		public void StartCoroutine (string methodName)
		{
			Engine.StartCoroutine (this, methodName);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.Invoke (this, methodName, time);
		}

		public static void print (object message)
		{
			Engine.Log (message.ToString ());
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 position;
		public Vector3 localPosition;
		public Vector3 eulerAngles;

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = eulerAngles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			// A null value throws here and the old parent keeps this child, whereas Unity accepts
			// null to unparent and moves the child.
			set
			{
				parentTransform = value;
				value.children.Add (this);
			}
		}

		public Transform Find (string name)
		{
			return children.Find (child => child.name == name);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y) : this (x, y, 0)
		{
		}

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static implicit operator Vector2 (Vector3 vector)
		{
			return new Vector2 (vector.x, vector.y);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Atan2 (float y, float x)
		{
			return (float)Math.Atan2 (y, x);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		static float scale = 1;

		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.now; } }

		public static float timeScale
		{
			get { return scale; }
			set
			{
				if (scale != value)
				{
					scale = value;
					Engine.Log ("timeScale " + Engine.Number (value));
				}
			}
		}
	}

	/// <summary>
	/// Values live only in memory and are lost at exit, unlike Unity, which saves them to disk.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
			Engine.Log ("prefs " + key + " = " + value);
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel = 1;
		public static bool isEditor { get { return false; } }

		/// <summary>
		/// Only records the name; the host decides whether to rebuild, unlike Unity, which loads
		/// the scene itself.
		/// </summary>
		public static void LoadLevel (string name)
		{
			Engine.levelToLoad = name;
			Engine.Log ("load " + name);
		}

		public static void LoadLevel (int index)
		{
			LoadLevel (index.ToString ());
		}

		public static void OpenURL (string url)
		{
			Engine.Log ("url " + url);
		}
	}

	public static class Screen
	{
		public static ScreenOrientation orientation;
		public static bool lockCursor;
	}

	public static class Input
	{
		public static bool GetKey (KeyCode key)
		{
			return Engine.keys.Contains (key);
		}

		/// <summary>
		/// Same as GetKey, unlike Unity, which is true only on the frame of the press; Engine.Press
		/// holds a key for a single frame, so both agree.
		/// </summary>
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.keys.Contains (key);
		}
	}

	public enum KeyCode
	{
		Escape,
		L
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public enum ScreenOrientation
	{
		LandscapeLeft
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class Animation : Behaviour
	{
		public void Play (string animation)
		{
			Engine.Log (gameObject.path + " plays " + animation);
		}
	}

	public class Animator : Behaviour
	{
		float animationSpeed = 1;

		public float speed
		{
			get { return animationSpeed; }
			set
			{
				if (animationSpeed != value)
				{
					animationSpeed = value;
					Engine.Log (gameObject.path + " speed " + Engine.Number (value));
				}
			}
		}

		public void Play (string state)
		{
			Engine.Log (gameObject.path + " plays " + state);
		}
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip, float volume = 1)
		{
			Engine.Log (gameObject.path + " sounds " + clip.name);
		}
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
	}

	public class Canvas : Behaviour
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string content = string.Empty;

		public string text
		{
			get { return content; }
			set
			{
				if (content != value)
				{
					content = value;
					Engine.Log (gameObject.path + " \"" + value + "\"");
				}
			}
		}
	}

	public class Image : Behaviour
	{
		float fill = 1;

		public RectTransform rectTransform { get { return gameObject.transform; } }

		public float fillAmount
		{
			get { return fill; }
			set
			{
				if (fill != value)
				{
					fill = value;
					Engine.Log (gameObject.path + " fill " + Engine.Number (value));
				}
			}
		}
	}

	public class Button : Behaviour
	{
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize (string gameId)
		{
			initialized = true;
		}

		public static bool IsReady ()
		{
			return initialized;
		}

		public static void Show ()
		{
			Engine.Log ("ad Unity Ads video");
		}

		public static void Show (string placement, ShowOptions options)
		{
			Engine.Log ("ad Unity Ads " + placement);
			// The video is not played: it reports Finished on the next frame, as a callback reaches the game loop.
			Engine.callbacks.Add (() => options.resultCallback (ShowResult.Finished));
		}
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}
}
