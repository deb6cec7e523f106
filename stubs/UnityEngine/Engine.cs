// Plain stand-in for the Unity engine (not Unity itself): time, log, touch input, resources, level
// loading and the frame loop. EngineLoop.Step is the one entry that Unity does not have: the host
// calls it to step a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		private static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		// Set by the host: the first touch, seen by the next frame only.
		public static void SetTouch(TouchPhase phase, Vector2 position)
		{
			touches.Clear();
			touches.Add(new Touch { phase = phase, position = position });
		}

		internal static void ClearTouches() { touches.Clear(); }
	}

	// The game's art is missing: every asset is a blank placeholder named, and tagged, after the path's last part.
	public static class Resources
	{
		private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load<GameObject>(path); }

		public static T Load<T>(string path) where T : Object
		{
			if (!assets.TryGetValue(path, out Object asset))
			{
				string name = path.Substring(path.LastIndexOf('/') + 1);
				if (typeof(T) == typeof(GameObject))
					asset = new GameObject(name, false) { tag = name };
				else
					asset = (Object)Activator.CreateInstance(typeof(T));
				asset.name = name;
				assets[path] = asset;
			}
			return asset as T;
		}

		public static void UnloadUnusedAssets() { }
	}

	public static class Application
	{
		// Set by the host: builds the named scene's objects.
		public static Action<string> levelBuilder;

		public static void LoadLevel(string name)
		{
			foreach (GameObject go in GameObject.all.Where(go => go.transform.parent == null).ToArray())
				Object.Destroy(go);
			levelBuilder(name);
		}
	}

	public static class EngineLoop
	{
		private class Pending
		{
			public float due;
			public int frame;
			public Object owner;
			public Action action;
			public string method;
		}

		private static readonly List<Pending> pending = new List<Pending>();
		private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static int frameCount;

		internal static void Schedule(float delay, int frame, Object owner, Action action, string method = null)
		{
			pending.Add(new Pending { due = Time.time + delay, frame = frame, owner = owner, action = action, method = method });
		}

		internal static void Cancel(Object owner, string method)
		{
			pending.RemoveAll(p => p.owner == owner && p.method == method);
		}

		// Calls the named method with these arguments if the behaviour's class has it; an exception is logged, as in Unity.
		internal static bool Call(MonoBehaviour target, string name, object[] args)
		{
			var key = (target.GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type type = key.Item1; type != null && method == null; type = type.BaseType)
					method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				methods[key] = method;
			}
			if (method == null)
				return false;
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = args.Select((a, i) => parameters[i].ParameterType.IsPrimitive ? Convert.ChangeType(a, parameters[i].ParameterType) : a).ToArray();
			try
			{
				method.Invoke(target, values);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		// One frame of the given length: Awake and Start first, then FixedUpdate, Update and LateUpdate on the
		// enabled behaviours of active objects, then the Invokes, coroutines and delayed Destroys that fall due.
		public static void Step(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.awoken))
			{
				b.awoken = true;
				Call(b, "Awake", new object[0]);
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.enabled && !b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start", new object[0]);
				}
			}
			foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate" })
			{
				if (message == "FixedUpdate" && Time.timeScale == 0)
					continue;
				foreach (MonoBehaviour b in behaviours)
				{
					if (b.started && b.enabled && b.gameObject.activeInHierarchy)
						Call(b, message, new object[0]);
				}
			}
			foreach (Pending p in pending.Where(p => p.due <= Time.time && p.frame <= frameCount).OrderBy(p => p.due).ToArray())
			{
				// One that an earlier action cancelled is gone from the list.
				if (pending.Remove(p) && p.owner != null)
					p.action();
			}
			Input.ClearTouches();
		}
	}
}
