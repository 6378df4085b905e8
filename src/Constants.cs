/*
 * Holds game-wide state and settings as public static fields that any script can read or change:
 * the two volumes, mission and vehicle choices, preference key names, track prices, store product
 * ids and the 25 mission titles.
 */
using UnityEngine;

/// <summary>
/// Values shared by the menu and the race scenes; static fields survive scene loads.
/// </summary>
public class Constants {

	/// <summary>
	/// Both start at 0.5, the default VolumeSlider reads when no volume is saved; its
	/// OnSliderChange overwrites them.
	/// </summary>
	public static float soundVolume = 0.5f;
	public static float musicVolume = 0.5f;

	public static int acheivementsCompleted = 0;
	public static int currentAcheivementNumber = 1;
	public static string currentVehicleName = string.Empty;
	/// <summary>
	/// Unlike currentVehicleName, this starts as null rather than empty.
	/// </summary>
	public static string CurrentTrackName;
	public static bool IsCommingFromGamePlay = false;
	public static bool moveToMissions = false;

	public static string PREF_DIST_UNIT = "DISTANCE_UNIT";
	public static string PREF_COMPLEXITY_LEVEL = "COMPLEXITY_LEVEL";

	public static int DecayedHillPrice = 250;
	public static int WhiteHillPrice = 500;

	public static string RemoveAdProdId = "remove_ads";
	public static string StarterPackProdId = "starter_pack";
	public static string SuperPackProdId = "super_pack";
	public static string MegaPackProdId = "mega_pack";
	public static string SuperMegaPackProdId = "super_mega_pack";
	public static string JumboPackProdId = "jumbo_pack";

	// The title earned for each mission, indexed by the 0-based mission number.
	public static string[] Achievements = {
		"First Drive", "Road Tripper", "Careful Driver", "Survivor", "Safe Hands",
		"Iron Will", "Gem Hunter", "Gem Collector", "Treasure Seeker", "Van Rider",
		"Van Veteran", "Van Collector", "Van Master", "Bruno Rookie", "Bruno Collector",
		"Bruno Guardian", "Bruno Master", "Sprint Rookie", "Sprint Collector", "Sprint Guardian",
		"Sprint Master", "Stallion Rookie", "Stallion Champion", "Stallion Collector", "Hill Legend"
	};
}
