// Stand-in for the Unity engine: only the members the scripts call, and a player loop the host drives. Not the real Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Also finds objects on inactive GameObjects, since panels are looked up while hidden.
		/// </summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.objects.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public bool activeSelf = true;

		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes here. Unity also calls OnEnable or OnDisable at once, and this
			// stub never calls them. A first activation's Awake waits here for the next
			// Engine.Frame.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Unity calls Awake at once when a component is added to an active object; here Awake
			// waits for the next Engine.Frame.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>
		/// Calls the method of that name, public or private, on each component; the value is converted to its parameter's type.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			// A name that no component has is skipped silently, whereas Unity by default logs a
			// missing-receiver error.
			foreach (Component component in components.ToList())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, Engine.FLAGS);
				if (method != null)
				{
					Engine.Invoke(component, method, value);
				}
			}
		}

		/// <summary>
		/// Finds inactive objects too.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
			{
				found = transform.GetChild(i).GetComponentInChildren<T>();
			}
			return found;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(routine);
		}
	}

	public class ScriptableObject : Object
	{
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation;

		public Vector3 localScale = new Vector3(1, 1, 1);

		private Transform _parent;

		private List<Transform> _children = new List<Transform>();

		public Transform parent
		{
			get { return _parent; }
			set
			{
				// Unlike Unity, a null parent throws here, a former parent keeps this child in its
				// list, and position stays a plain value that does not follow the parent.
				_parent = value;
				value._children.Add(this);
			}
		}

		public int childCount
		{
			get { return _children.Count; }
		}

		public Transform GetChild(int index)
		{
			return _children[index];
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Stored only: nothing moves the transform by it, as Unity's physics would.
		/// </summary>
		public Vector3 velocity;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			// Unity picks the first enabled camera tagged MainCamera; here it is the first camera
			// on an active object in creation order, with no tag or enabled check.
			get { return Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public struct Vector3
	{
		public static Vector3 zero = new Vector3(0, 0, 0);

		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	/// <summary>
	/// Rotations are only copied from one transform to another here, never computed.
	/// </summary>
	public struct Quaternion
	{
	}

	public struct Color
	{
		public static Color white = new Color { r = 1, g = 1, b = 1 };

		public float r, g, b;
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
	}

	public enum KeyCode
	{
		C
	}

	public static class Input
	{
		/// <summary>
		/// The key the host holds down for the coming frame.
		/// </summary>
		public static KeyCode? heldKey;

		public static bool GetKeyDown(KeyCode key)
		{
			return heldKey == key;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime;
	}

	public static class Screen
	{
		public static bool fullScreen;

		public static Resolution currentResolution = new Resolution { width = 1920, height = 1080, refreshRate = 60 };

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			SetResolution(width, height, fullscreen, 0);
		}

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			// Nothing is resized, unlike Unity: only fullScreen is stored and a line is logged.
			fullScreen = fullscreen;
			Debug.Log("Resolution " + width + "x" + height + (fullscreen ? " fullscreen" : " windowed"));
		}
	}

	public static class QualitySettings
	{
		public static int level;

		public static void SetQualityLevel(int index)
		{
			level = index;
			Debug.Log("Quality level " + index);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// There is no browser here, so the address is printed.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("Open " + url);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Saved in a plain file in the working directory, so progress and settings last between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string FILE = "playerprefs.txt";

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			return Load().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Save(key, value.ToString());
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string value;
			return Load().TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Save(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void DeleteAll()
		{
			File.Delete(FILE);
		}

		private static Dictionary<string, string> Load()
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			if (File.Exists(FILE))
			{
				foreach (string line in File.ReadAllLines(FILE))
				{
					values[line.Split('\t')[0]] = line.Split('\t')[1];
				}
			}
			return values;
		}

		private static void Save(string key, string value)
		{
			Dictionary<string, string> values = Load();
			values[key] = value;
			File.WriteAllLines(FILE, values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	/// <summary>
	/// The scene and the player loop: the host plays each frame with Frame and empties the scene with Clear.
	/// </summary>
	public static class Engine
	{
		internal const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static List<GameObject> objects = new List<GameObject>();

		private static List<Routine> _routines = new List<Routine>();

		private static double _time;

		private static int _frame;

		private class Routine
		{
			public IEnumerator steps;

			public int frame;

			public double until;
		}

		public static void Clear()
		{
			objects.Clear();
			_routines.Clear();
		}

		/// <summary>
		/// Awake, then Start, on behaviours that have not had them, then Update and LateUpdate, then the coroutines that are due.
		/// </summary>
		public static void Frame(float seconds)
		{
			_frame++;
			Time.deltaTime = seconds * Time.timeScale;
			_time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Active())
			{
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			}
			foreach (MonoBehaviour behaviour in Active())
			{
				if (behaviour.awoken && behaviour.enabled && !behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Active())
			{
				if (behaviour.started && behaviour.enabled)
				{
					Call(behaviour, "Update");
				}
			}
			foreach (MonoBehaviour behaviour in Active())
			{
				if (behaviour.started && behaviour.enabled)
				{
					Call(behaviour, "LateUpdate");
				}
			}
			// Coroutines resume here after LateUpdate; Unity resumes yield null and WaitForSeconds
			// after Update and before LateUpdate.
			foreach (Routine routine in _routines.ToList())
			{
				if (routine.frame < _frame && routine.until <= _time && !Step(routine))
				{
					_routines.Remove(routine);
				}
			}
			Input.heldKey = null;
		}

		internal static void StartCoroutine(IEnumerator steps)
		{
			Routine routine = new Routine { steps = steps };
			if (Step(routine))
			{
				_routines.Add(routine);
			}
		}

		/// <summary>
		/// An exception is logged and the game goes on, as in Unity.
		/// </summary>
		internal static void Invoke(Component target, MethodInfo method, object value)
		{
			ParameterInfo[] parameters = method.GetParameters();
			try
			{
				object result = method.Invoke(target, parameters.Length == 0 ? null : new object[] { Convert.ChangeType(value, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
				if (result is IEnumerator)
				{
					StartCoroutine((IEnumerator)result);
				}
			}
			catch (Exception e)
			{
				Log(e.InnerException ?? e);
			}
		}

		private static List<MonoBehaviour> Active()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		private static void Call(MonoBehaviour behaviour, string methodName)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, FLAGS);
			if (method != null)
			{
				Invoke(behaviour, method, null);
			}
		}

		/// <summary>
		/// Runs a coroutine to its next yield: null resumes it next frame, WaitForSeconds once that much game time has passed.
		/// </summary>
		private static bool Step(Routine routine)
		{
			try
			{
				if (!routine.steps.MoveNext())
				{
					return false;
				}
			}
			catch (Exception e)
			{
				Log(e);
				return false;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.frame = _frame;
			routine.until = _time + (wait == null ? 0 : wait.seconds);
			return true;
		}

		private static void Log(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}
	}
}
