// Stand-in for the Unity engine: only the members the scripts and the example call. Host, its own
// part, does the player's work (frames, scene list, devices, services) and is fed by the host.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed Object compares equal to null.
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		/// <summary>
		/// Only a GameObject can be cloned here, and copied components get no Awake call, whereas
		/// Unity clones any Object and calls Awake on active copies.
		/// </summary>
		public static Object Instantiate(Object original) { return Clone((GameObject)original, null); }

		static GameObject Clone(GameObject original, Transform parent)
		{
			var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { layer = original.layer };
			copy.SetActive(original.activeSelf);
			copy.transform.position = original.transform.position;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.parent = parent;
			foreach(var component in original.components.Where(c => !(c is Transform)))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if(clone is MonoBehaviour behaviour)
					behaviour.started = false;
				copy.components.Add(clone);
			}
			foreach(var child in original.transform.children)
				Clone(child.gameObject, copy.transform);
			return copy;
		}

		/// <summary>
		/// Destruction takes effect at once, so the object reads as null on the very next line,
		/// whereas Unity defers Destroy until the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if(obj is Component component)
				component.gameObject.components.Remove(component);
			if(obj is GameObject gameObject)
			{
				GameObject.all.Remove(gameObject);
				foreach(var c in gameObject.components)
					c.destroyed = true;
				foreach(Transform child in gameObject.transform.children.ToArray())
					Destroy(child.gameObject);
				gameObject.transform.parent = null;
			}
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? (GameObject)target).kept = true; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal void Call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Host.Step(this, routine); }
		public void Invoke(string methodName, float time) { Host.Later(this, time, () => Call(methodName)); }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool active { get { return activeSelf; } set { SetActive(value); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes; OnEnable and OnDisable are not called, unlike in Unity.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public void SetActiveRecursively(bool state)
		{
			SetActive(state);
			foreach(var child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			// Awake runs even on an inactive object, whereas Unity delays it until the object
			// first becomes active.
			component.Call("Awake");
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			if(!includeInactive && !activeInHierarchy)
				return new T[0];
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform _parent;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Random
	{
		static System.Random _random = new System.Random();
		public static void InitState(int seed) { _random = new System.Random(seed); }
		public static float Range(float min, float max) { return min + (float)_random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return _random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
		public static void LogWarning(object message) { System.Console.WriteLine("Warning: " + message); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static void LoadLevel(int index) { SceneManager.LoadScene(Host.Scenes[index]); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public static class Input
	{
		/// <summary>
		/// An axis that was never set reads 0 here, where Unity throws for an axis not set up in
		/// its input settings.
		/// </summary>
		public static float GetAxis(string axisName) { return Host.Axes.TryGetValue(axisName, out float value) ? value : 0f; }
		public static bool GetButtonDown(string buttonName) { return Host.Pressed.Contains(buttonName); }
		public static string[] GetJoystickNames() { return Host.Joysticks; }
	}

	public static class LayerMask
	{
		static readonly string[] BuiltIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
		public static int NameToLayer(string layerName) { return System.Array.IndexOf(BuiltIn, layerName); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	// The sign-in service stand-in: signs the local user in unless the host has turned sign-in off.
	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
	}

	public class LocalUser
	{
		public void Authenticate(System.Action<bool> callback) { callback(Host.SignIn); }
	}

	public static class Host
	{
		public const float FrameTime = 0.1f;
		// The build's scene list, as Build Settings hold it, and what is called once a scene has loaded.
		public static string[] Scenes = new string[0];
		public static System.Action<string> SceneLoaded;
		public static bool SignIn = true;
		public static Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static HashSet<string> Pressed = new HashSet<string>();
		public static string[] Joysticks = new string[0];

		static int _frame;
		static List<(MonoBehaviour owner, float due, int frame, System.Action run)> _pending = new List<(MonoBehaviour, float, int, System.Action)>();

		internal static void Later(MonoBehaviour owner, float delay, System.Action run)
		{
			_pending.Add((owner, Time.time + delay, _frame, run));
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if(routine.MoveNext())
				Later(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0f, () => Step(owner, routine));
		}

		public static void Frame()
		{
			_frame++;
			Time.time += FrameTime;
			var live = Object.FindObjectsOfType<MonoBehaviour>();
			System.Action<System.Action<MonoBehaviour>> each = call => {
				foreach(var behaviour in live)
					if(behaviour != null && behaviour.gameObject.activeInHierarchy)
						call(behaviour);
			};
			each(b => { if(!b.started) { b.started = true; b.Call("Start"); } });
			each(b => b.Call("Update"));
			each(b => b.Call("LateUpdate"));
			foreach(var p in _pending.ToArray())
			{
				if(p.owner == null)
					_pending.Remove(p);
				else if(p.frame < _frame && p.due <= Time.time)
				{
					_pending.Remove(p);
					p.run();
				}
			}
			Pressed.Clear();
		}

		public static void Run(float seconds)
		{
			for(int i = 0; i < System.Math.Round(seconds / FrameTime); i++)
				Frame();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class CanvasScaler : Component
	{
		public float scaleFactor = 1f;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		static Scene _active;

		public static Scene GetActiveScene() { return _active; }

		// Makes the scene active and destroys every object not kept by DontDestroyOnLoad.
		public static void LoadScene(string sceneName)
		{
			// The scene loads and SceneLoaded runs at once, and an unlisted name still loads, with
			// build index -1, whereas Unity finishes loading in the next frame and does not load
			// unlisted scenes.
			_active = new Scene { name = sceneName, buildIndex = System.Array.IndexOf(Host.Scenes, sceneName) };
			foreach(var g in GameObject.all.ToArray())
				if(g.transform.parent == null && !g.kept)
					Object.Destroy(g);
			Host.SceneLoaded?.Invoke(sceneName);
		}
	}
}
