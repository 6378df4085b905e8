using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh through the example's start and plays typed commands.</summary>
static class Play
{
	public static void Start(params (string key, object value)[] prefs)
	{
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "racing-test-prefs.txt");
		PlayerPrefs.DeleteAll();
		foreach (var pref in prefs)
		{
			if (pref.value is int) PlayerPrefs.SetInt(pref.key, (int)pref.value);
			else if (pref.value is float) PlayerPrefs.SetFloat(pref.key, (float)pref.value);
			else PlayerPrefs.SetString(pref.key, (string)pref.value);
		}
		// A new process: the game's static values start over.
		Constants.currentVehicleName = string.Empty;
		Constants.CurrentTrackName = null;
		Constants.IsCommingFromGamePlay = false;
		Constants.moveToMissions = false;
		Time.timeScale = 1;
		Engine.quit = false;
		Program.Start();
	}

	/// <summary>Loads a race scene (1 Silver, 2 Decayed, 3 White) for a mission and car, as the menu leaves them.</summary>
	public static void Race(int scene, int mission, string car = "")
	{
		Constants.currentAcheivementNumber = mission;
		Constants.currentVehicleName = car;
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	public static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		var said = new StringWriter();
		Console.SetOut(said);
		try { foreach (string command in commands) Program.Run(command); }
		finally { Console.SetOut(console); }
		return said.ToString();
	}

	public static GameObject Obj(string name) { return GameObject.Find(name); }

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static MainMenu Menu { get { return Get<MainMenu>("UI Root"); } }

	public static HUDValues Hud { get { return Get<HUDValues>("HUD"); } }

	public static string Text(string name) { return Get<UILabel>(name).text; }
}
