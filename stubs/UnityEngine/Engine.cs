// Stand-in for the Unity engine, which cannot run here: the scene's objects and components and the
// player loop (Awake, Start, Update, FixedUpdate, Invoke, coroutines, messages), with only the members
// that the game's scripts and example/ call. There is no screen or speaker, so every event a player
// would see or hear is printed as one line with the time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The player loop that Unity runs itself; example/ drives it.
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<(float due, Action run)> timers = new List<(float, Action)>();

		public static void Log(string text)
		{
			Console.WriteLine($"{Time.time,6:0.00}  {text}");
		}

		// A new scene: no objects, no timers, no saved prefs, time zero.
		public static void Reset()
		{
			scene.Clear();
			timers.Clear();
			PlayerPrefs.values.Clear();
			Time.time = 0;
		}

		internal static void After(float delay, Action run)
		{
			timers.Add((Time.time + delay, run));
		}

		// One frame, with KEY down during it: Start once then Update on every active script,
		// then FixedUpdate, then the Invokes and coroutines that are due.
		public static void Frame(KeyCode key = KeyCode.None)
		{
			Time.time += Time.deltaTime;
			Input.down = key;
			var live = scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var behaviour in live)
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
				behaviour.Call("Update");
			}
			foreach (var behaviour in live)
				behaviour.Call("FixedUpdate");
			Input.down = KeyCode.None;
			var due = timers.FindAll(t => t.due <= Time.time);
			timers.RemoveAll(t => t.due <= Time.time);
			foreach (var timer in due)
				timer.run();
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public const float deltaTime = 0.02f;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode down;
		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == down;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log("log: " + message);
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.Log("load scene " + name);
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			Engine.Log($"PlayerPrefs {key} = {value}");
		}

		public static int GetInt(string key) => values.GetValueOrDefault(key);
	}

	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject && Engine.scene.Remove(gameObject))
				Engine.Log(gameObject.name + " destroyed");
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			Engine.scene.Add(this);
		}

		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.activeSelf && o.name == name);

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Log(name + (value ? " shown" : " hidden"));
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}

		// Calls METHODNAME on every script of this object that has it, as Unity's messages do.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.tag == tag;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Calls a script's method by name, public or not; an exception is printed and the frame goes on.
		internal void Call(string method, object value = null)
		{
			var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				Guard(method, () => found.Invoke(this, BindingFlags.DoNotWrapExceptions, null,
					found.GetParameters().Length == 0 ? null : new[] { value }, null));
		}

		public void Invoke(string methodName, float time) => Engine.After(time, () => Call(methodName));

		public void StartCoroutine(IEnumerator routine) => Step(routine);

		// Runs a coroutine to its next yield, and on again after its WaitForSeconds or the next frame.
		void Step(IEnumerator routine) => Guard("coroutine", () =>
		{
			if (routine.MoveNext())
				Engine.After((routine.Current as WaitForSeconds)?.seconds ?? 0, () => Step(routine));
		});

		void Guard(string what, Action run)
		{
			try
			{
				run();
			}
			catch (Exception e)
			{
				Engine.Log($"exception in {GetType().Name}.{what}: {e.GetType().Name}: {e.Message}");
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
