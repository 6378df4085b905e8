// Stand-in for the Unity engine's player loop, scenes, time, input, saved preferences and the
// platform services the scripts call. The host (example/) registers the scenes and runs the frames.
// What the engine would show or play is printed. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	/// <summary>The loop Unity runs: scene loads, Awake/OnEnable/Start/Update/OnDisable, coroutines, invokes.</summary>
	public static class Engine
	{
		private class Coroutine { public MonoBehaviour owner; public IEnumerator routine; public int frame; public float time; public AsyncOperation operation; }
		private class Invocation { public MonoBehaviour owner; public string method; public float time, repeat; }

		internal static List<GameObject> roots = new List<GameObject>();
		internal static bool building;
		private static readonly List<string> sceneNames = new List<string>();
		private static readonly List<Action> sceneBuilders = new List<Action>();
		private static List<Coroutine> coroutines = new List<Coroutine>();
		private static List<Invocation> invokes = new List<Invocation>();
		internal static int pendingLevel = -1;
		internal static AsyncOperation pendingOperation;
		public static bool quit;
		public static int frameCount;

		public static void AddScene(string name, Action build) { sceneNames.Add(name); sceneBuilders.Add(build); }

		internal static int SceneIndex(string name) { return sceneNames.IndexOf(name); }

		public static IEnumerable<GameObject> Roots { get { return roots.ToList(); } }

		public static IEnumerable<GameObject> AllObjects()
		{
			var stack = new Stack<GameObject>(Enumerable.Reverse(roots));
			while (stack.Count > 0)
			{
				GameObject go = stack.Pop();
				yield return go;
				foreach (Transform child in Enumerable.Reverse(go.transform.children)) stack.Push(child.gameObject);
			}
		}

		/// <summary>Every object goes, the scene's builder runs, then the active objects wake.</summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in roots.ToList()) Object.Destroy(go);
			coroutines = new List<Coroutine>();
			invokes = new List<Invocation>();
			pendingLevel = -1;
			pendingOperation = null;
			Application.loadedLevel = index;
			building = true;
			sceneBuilders[index]();
			building = false;
			foreach (GameObject go in roots.ToList()) Refresh(go);
		}

		/// <summary>Brings the behaviours of an object and its children in line with its active state.</summary>
		internal static void Refresh(GameObject go)
		{
			if (building) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (go.activeInHierarchy && !b.awoken) { b.awoken = true; Call(b, "Awake", null, false); }
				bool on = go.activeInHierarchy && b.enabled;
				if (on && !b.live) { b.live = true; Call(b, "OnEnable", null, false); }
				else if (!on && b.live) { b.live = false; Call(b, "OnDisable", null, false); }
			}
			foreach (Transform child in go.transform) Refresh(child.gameObject);
		}

		/// <summary>One frame: Start, a physics step, Update, invokes, coroutines, then a pending load.</summary>
		public static void Frame()
		{
			frameCount++;
			// deltaTime is a fixed 0.02 seconds times timeScale each frame, unlike Unity, which
			// measures the real frame time; a timeScale of 0 freezes time.
			Time.deltaTime = Time.frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in LiveBehaviours().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start", null, false);
			}
			// Physics here only moves each active body by its velocity: no gravity, forces or
			// collisions, and none of the collision or trigger messages Unity's physics would
			// send.
			foreach (Rigidbody body in AllObjects().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Rigidbody>()).Where(r => r != null))
				body.transform.position += body.velocity * Time.deltaTime;
			foreach (MonoBehaviour b in LiveBehaviours()) if (b.live && b.started) Call(b, "Update", null, false);
			foreach (Invocation inv in invokes.ToList())
			{
				if (inv.owner.destroyed || !inv.owner.gameObject.activeInHierarchy || Time.time < inv.time) continue;
				if (inv.repeat > 0) inv.time += inv.repeat; else invokes.Remove(inv);
				Call(inv.owner, inv.method, null, false);
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (frameCount >= c.frame && Time.time >= c.time && (c.operation == null || c.operation.isDone)) Step(c);
			}
			Input.EndFrame();
			if (pendingOperation != null)
			{
				// Async loading advances a fixed 0.02 a frame, so it finishes after 50 frames,
				// whereas Unity's progress follows the real loading.
				pendingOperation.progress = Math.Min(1f, pendingOperation.progress + 0.02f);
				if (pendingOperation.isDone) pendingLevel = pendingOperation.level;
			}
			if (pendingLevel >= 0) LoadScene(pendingLevel);
		}

		private static List<MonoBehaviour> LiveBehaviours()
		{
			return AllObjects().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
		}

		private static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (!more) { coroutines.Remove(c); return; }
			var wait = c.routine.Current as WaitForSeconds;
			c.frame = frameCount + 1;
			c.time = wait == null ? 0 : Time.time + wait.seconds;
			c.operation = c.routine.Current as AsyncOperation;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvokes(MonoBehaviour owner) { invokes.RemoveAll(i => i.owner == owner); }

		/// <summary>Calls a message method of any access level with none or one argument; true when it exists.</summary>
		internal static bool Call(MonoBehaviour b, string name, object value, bool hasValue)
		{
			MethodInfo method = null;
			for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1)
					.OrderBy(m => m.GetParameters().Length == (hasValue ? 1 : 0) ? 0 : 1).FirstOrDefault();
			if (method == null) return false;
			ParameterInfo[] parameters = method.GetParameters();
			if (parameters.Length == 1 && !hasValue)
			{
				Debug.LogError("Failed to call function " + name + " of class " + b.GetType().Name + ": it requires 1 parameter");
				return true;
			}
			if (parameters.Length == 1 && value is IConvertible && !parameters[0].ParameterType.IsInstanceOfType(value))
				value = Convert.ChangeType(value, parameters[0].ParameterType, CultureInfo.InvariantCulture);
			try
			{
				object result = method.Invoke(b, parameters.Length == 1 ? new[] { value } : null);
				if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return true;
		}

		private static void LogException(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
	}

	public static class Time
	{
		public const float frameTime = 0.02f;
		public static float deltaTime = frameTime;
		public static float time;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		internal int level;
		public float progress;
		public bool isDone { get { return progress >= 1; } }
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void LoadLevel(string name) { LoadLevel(Engine.SceneIndex(name)); }

		public static AsyncOperation LoadLevelAsync(int index)
		{
			Engine.pendingOperation = new AsyncOperation { level = index };
			return Engine.pendingOperation;
		}

		/// <summary>
		/// Quit sets a flag that ends Program's input loop; Unity ignores Quit in the editor and
		/// closes the player elsewhere.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); Engine.quit = true; }
		/// <summary>
		/// Opens nothing, only prints the address.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }
	}

	/// <summary>
	/// Only two keys exist here, unlike Unity's full KeyCode list.
	/// </summary>
	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Input of the current frame; the host sets it before a frame and it clears after.</summary>
	public static class Input
	{
		public static readonly List<KeyCode> keysDown = new List<KeyCode>();
		public static readonly List<int> mouseButtonsUp = new List<int>();
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonUp(int button) { return mouseButtonsUp.Contains(button); }

		internal static void EndFrame()
		{
			keysDown.Clear();
			mouseButtonsUp.Clear();
			touches = new Touch[0];
		}
	}

	/// <summary>Saved settings, kept in a text file (one "key, type, value" line each) so they last between runs.</summary>
	public static class PlayerPrefs
	{
		public static string file = "PlayerPrefs.txt";
		private static Dictionary<string, object> values;

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length == 3))
						values[f[0]] = f[1] == "int" ? int.Parse(f[2]) : f[1] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
				return values;
			}
		}

		private static void Set(string key, object value)
		{
			Values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		private static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static IEnumerable<KeyValuePair<string, object>> All { get { return Values.OrderBy(p => p.Key); } }

		public static void DeleteAll()
		{
			values = new Dictionary<string, object>();
			File.Delete(file);
		}
	}

	public static class Screen
	{
		public static bool fullScreen;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Errors print like plain logs, without Unity's error marking.
		/// </summary>
		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Vibrate"); }
	}
}
