// The start: does the engine's part for the game's scripts. It registers the four scenes, loads the
// main menu, runs the frames and passes on the player's typed input, one command a line.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	public const string Help = "Commands: click BUTTON | send OBJECT METHOD [ARG] | frames N | key NAME | mouseup N | swipe DX DY | " +
		"slide OBJECT VALUE | velocity OBJECT X Y Z | collide OBJECT TAG | stay OBJECT TAG | trigger OBJECT OTHER | show | inspect OBJECT | prefs | quit";

	/// <summary>
	/// Reads one command a line until "quit" is typed, input ends, or a script calls
	/// Application.Quit and sets Engine.quit, which is checked before the next read.
	/// </summary>
	public static void Main()
	{
		Start();
		Console.WriteLine(Help);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
	}

	/// <summary>
	/// Engine.AddScene appends without checking names, so without this flag a second Start would
	/// register the four scenes again.
	/// </summary>
	static bool registered;

	public static void Start()
	{
		if (!registered) Scenes.Register();
		registered = true;
		// Index 0 is MainMenu, the first scene Register adds; the frame that follows gives the new
		// behaviours their Start.
		Engine.LoadScene(0);
		Engine.Frame();
	}

	public static void Run(string line)
	{
		// A quoted argument keeps its spaces and loses its quotes, anything else splits on
		// whitespace: send "UI Root" Play 3 gives send, UI Root, Play and 3.
		string[] a = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		if (a.Length == 0) return;
		// A missing argument reads past the end of a, which prints the usage; a bad number from
		// int.Parse or float.Parse lands in the second catch.
		try { Command(a); }
		catch (IndexOutOfRangeException) { Console.WriteLine("Usage: " + Help); }
		catch (Exception e) { Console.WriteLine("Not done: " + e.Message); }
	}

	static void Command(string[] a)
	{
		switch (a[0])
		{
			case "click": Click(a[1]); break;
			case "send":
				GameObject receiver = Find(a[1]);
				if (receiver == null) return;
				// The optional fourth word goes through Arg, so an argument of 2 arrives as an int
				// and 0.5 as a float.
				if (a.Length > 3) receiver.SendMessage(a[2], Arg(a[3])); else receiver.SendMessage(a[2]);
				break;
			case "frames": for (int i = int.Parse(a[1]); i > 0; i--) Engine.Frame(); break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(a[1], out key)) { Console.WriteLine("Unknown key: " + a[1]); return; }
				// Input.EndFrame clears the key at the end of the frame that follows, so scripts
				// see it during that frame's Update only.
				Input.keysDown.Add(key);
				Engine.Frame();
				break;
			case "mouseup": Input.mouseButtonsUp.Add(int.Parse(a[1])); Engine.Frame(); break;
			case "swipe":
				// A swipe is two frames: a touch Began at (200, 200), then Ended at that point
				// plus DX, DY, so "swipe 100 0" ends at (300, 200).
				Vector2 from = new Vector2(200, 200);
				Input.touches = new[] { new Touch { position = from, phase = TouchPhase.Began } };
				Engine.Frame();
				Input.touches = new[] { new Touch { position = from + new Vector2(Number(a[1]), Number(a[2])), phase = TouchPhase.Ended } };
				Engine.Frame();
				break;
			case "slide":
				GameObject slider = Find(a[1]);
				if (slider) slider.GetComponent<UISlider>().value = Number(a[2]);
				break;
			case "velocity":
				GameObject body = Find(a[1]);
				if (body) body.GetComponent<Rigidbody>().velocity = new Vector3(Number(a[2]), Number(a[3]), Number(a[4]));
				break;
			case "collide":
			case "stay":
				GameObject car = Find(a[1]);
				if (car == null) return;
				// A temporary object, named and tagged with the argument, plays the other party of
				// the collision and is destroyed right after the message.
				GameObject other = new GameObject(a[2]) { tag = a[2] };
				car.SendMessage(a[0] == "collide" ? "OnCollisionEnter" : "OnCollisionStay", new Collision(other), SendMessageOptions.DontRequireReceiver);
				UnityEngine.Object.Destroy(other);
				break;
			case "trigger":
				GameObject first = Find(a[1]), second = Find(a[2]);
				if (first == null || second == null) return;
				first.SendMessage("OnTriggerEnter", second.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
				second.SendMessage("OnTriggerEnter", first.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
				break;
			case "show": foreach (GameObject go in Engine.Roots) Show(go, ""); break;
			case "inspect":
				GameObject target = Find(a[1]);
				if (target) Inspect(target);
				break;
			case "prefs": foreach (var pref in PlayerPrefs.All) Console.WriteLine(pref.Key + " = " + Format(pref.Value)); break;
			default: Console.WriteLine("Unknown command: " + a[0]); break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Tries int first, so whole numbers stay int: "3" gives 3, "0.5" gives 0.5f, and anything else
	/// stays a string.
	/// </summary>
	static object Arg(string s)
	{
		int i;
		float f;
		if (int.TryParse(s, out i)) return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		return s;
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("No active object: " + name);
		return go;
	}

	static bool Clickable(GameObject go) { return go.GetComponent<UIButtonMessage>() != null && go.GetComponent<Collider>().enabled; }

	/// <summary>As NGUI does: a visible button whose collider is on gets "OnClick" in the frame of the tap.</summary>
	static void Click(string name)
	{
		// Several buttons share a name, such as InAppBackBtnClick on each store popup, so only
		// ones active in the hierarchy count, and the first with its collider on is clicked.
		var buttons = Engine.AllObjects().Where(go => go.name == name && go.activeInHierarchy && go.GetComponent<UIButtonMessage>() != null).ToList();
		GameObject button = buttons.FirstOrDefault(Clickable);
		if (button == null)
		{
			Console.WriteLine((buttons.Any() ? "Button is disabled: " : "No visible button: ") + name);
			return;
		}
		button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Engine.Frame();
	}

	static void Show(GameObject go, string indent)
	{
		if (!go.activeInHierarchy) return;
		string line = indent + go.name;
		UILabel label = go.GetComponent<UILabel>();
		UISprite sprite = go.GetComponent<UISprite>();
		if (label != null) line += "  label \"" + label.text + "\"";
		if (sprite != null) line += "  sprite \"" + sprite.spriteName + "\"";
		if (Clickable(go)) line += "  [button]";
		Console.WriteLine(line);
		foreach (Transform child in go.transform) Show(child.gameObject, indent + "  ");
	}

	static void Inspect(GameObject go)
	{
		Transform t = go.transform;
		Console.WriteLine(go.name + " (tag " + go.tag + "): position " + t.position + ", localPosition " + t.localPosition +
			", localScale " + t.localScale + ", eulerAngles " + t.eulerAngles);
		// Public fields come from the whole class chain, properties only from the component's own
		// class; enabled is printed separately for Behaviours.
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			Console.WriteLine("  " + c.GetType().Name);
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				Console.WriteLine("    " + f.Name + " = " + Format(f.GetValue(c)));
			foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				Console.WriteLine("    " + p.Name + " = " + Format(p.GetValue(c)));
			if (c is Behaviour) Console.WriteLine("    enabled = " + ((Behaviour)c).enabled);
		}
	}

	static string Format(object value)
	{
		// An Object whose bool test fails, as Unity gives for a destroyed one, prints as None.
		if (value == null || value is UnityEngine.Object && !(UnityEngine.Object)value) return "None";
		if (value is string) return "\"" + value + "\"";
		// Checked before IEnumerable, which a dictionary also is; its keys and values print
		// without Format.
		if (value is IDictionary) return "{" + string.Join(", ", ((IDictionary)value).Keys.Cast<object>().Select(k => k + ": " + ((IDictionary)value)[k])) + "}";
		// Strings are caught above, since a string is also IEnumerable and would print as a list
		// of chars.
		if (value is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
