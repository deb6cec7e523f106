using PreviewLabs;
using UnityEngine;

/// <summary>
/// Keeps the saved quest, XP and XP level, and shows the XP on the HUD.
/// </summary>
public class ExperienceManager : MonoBehaviour {

	public static int currentQuest;

	// Shows the saved XP on the HUD at load.
	void Start () {
		saveExp(0);
	}

	public void loadQuest() {
		currentQuest = PlayerPrefs.GetInt("currentQuest");
	}

	/// <summary>
	/// Adds to the XP of the current level; the first level needs 100 XP and each one after it 100 more.
	/// </summary>
	public void saveExp(int exp) {
		EventHandler eventHandler = GameObject.FindGameObjectWithTag("Attack").GetComponent<EventHandler>();
		int level = PlayerPrefs.GetInt("currentExpLevel");
		int currentExp = PlayerPrefs.GetInt("currentExp") + exp;
		while(currentExp >= expForLevel(level)) {
			currentExp -= expForLevel(level);
			level++;
			PlayerPrefs.SetInt("currentExpLevel", level);
			eventHandler.setFullStatsOnLevelUp();
		}
		PlayerPrefs.SetInt("currentExp", currentExp);
		eventHandler.expGain((float)currentExp / expForLevel(level), level);
		PlayerPrefs.Flush();
	}

	private int expForLevel(int level) {
		return 100 * (level + 1);
	}
}
