/*
 * Typed properties over PreviewLabs.PlayerPrefs: each get reads and each set writes the in-memory
 * values, and nothing reaches the file until Save flushes. Missing keys read as 0 or false, except
 * episode and level, which read as 1.
 */
using PreviewLabs;

/// <summary>
/// The player's saved values, kept in PlayerPrefs under the same names; bools are stored as 0 and 1.
/// </summary>
public static class UserPrefs {

	public static int totalCoins {
		get { return PlayerPrefs.GetInt("totalCoins"); }
		set { PlayerPrefs.SetInt("totalCoins", value); }
	}

	public static bool isIgnoreAds {
		// Any stored value other than 1 reads as false.
		get { return PlayerPrefs.GetInt("isIgnoreAds") == 1; }
		set { PlayerPrefs.SetInt("isIgnoreAds", value ? 1 : 0); }
	}

	// Episode and level are 1-based.
	public static int currentEpisode {
		// The default of 1 makes GameManager's timePerLevel index, currentEpisode - 1, start at 0
		// when no value is saved.
		get { return PlayerPrefs.GetInt("currentEpisode", 1); }
		set { PlayerPrefs.SetInt("currentEpisode", value); }
	}

	public static int currentLevel {
		get { return PlayerPrefs.GetInt("currentLevel", 1); }
		set { PlayerPrefs.SetInt("currentLevel", value); }
	}

	public static int HealthBarCounter {
		get { return PlayerPrefs.GetInt("HealthBarCounter"); }
		set { PlayerPrefs.SetInt("HealthBarCounter", value); }
	}

	public static int AttackBarCounter {
		get { return PlayerPrefs.GetInt("AttackBarCounter"); }
		set { PlayerPrefs.SetInt("AttackBarCounter", value); }
	}

	public static int EnergyBarCounter {
		get { return PlayerPrefs.GetInt("EnergyBarCounter"); }
		set { PlayerPrefs.SetInt("EnergyBarCounter", value); }
	}

	public static int Family1Counter {
		get { return PlayerPrefs.GetInt("Family1Counter"); }
		set { PlayerPrefs.SetInt("Family1Counter", value); }
	}

	public static int Family2Counter {
		get { return PlayerPrefs.GetInt("Family2Counter"); }
		set { PlayerPrefs.SetInt("Family2Counter", value); }
	}

	public static bool supportAnimal1 {
		get { return PlayerPrefs.GetInt("supportAnimal1") == 1; }
		set { PlayerPrefs.SetInt("supportAnimal1", value ? 1 : 0); }
	}

	public static bool supportAnimal2 {
		get { return PlayerPrefs.GetInt("supportAnimal2") == 1; }
		set { PlayerPrefs.SetInt("supportAnimal2", value ? 1 : 0); }
	}

	public static int remainingUnlockAnimal {
		get { return PlayerPrefs.GetInt("remainingUnlockAnimal"); }
		set { PlayerPrefs.SetInt("remainingUnlockAnimal", value); }
	}

	/// <summary>
	/// Writes the save file.
	/// </summary>
	public static void Save() {
		// GameManager.PurchasePackage and QuestManager.updateQuest call this after changing
		// values, while ExperienceManager flushes directly.
		PlayerPrefs.Flush();
	}
}
