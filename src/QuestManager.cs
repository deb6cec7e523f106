/*
 * Advances quests by counting what the player kills or eats against the current quest's targets.
 * updateQuest strips the clone suffix, checks the name against the quest's list, and increments
 * the matching counter on the scene's QuestUIListener through the ref-returning count. Once every
 * target reaches its required count, it pays XP and coins, advances
 * ExperienceManager.currentQuest, saves, and resets the counters. The counters therefore live on
 * the UI component, and the quest index is shared through ExperienceManager.
 */
using System;
using System.Linq;
using PreviewLabs;
using UnityEngine;

/// <summary>
/// Counts the kills and meals that the current quest asks for, and pays the quest once all are met.
/// </summary>
public class QuestManager : MonoBehaviour {

	/// <summary>
	/// The targets of each quest, as QuestUIListener.setUIComponents shows them; a name stands once for
	/// each one needed.
	/// </summary>
	private static readonly string[][] questTargets = {
		new[] { Constants.Rat },
		new[] { Constants.Hare },
		new[] { Constants.Fox },
		new[] { Constants.Deer },
		new[] { Constants.Fox, Constants.Sheep },
		new[] { Constants.Stag, Constants.Goat },
		new[] { Constants.Rat },
		new[] { Constants.WildCat, Constants.Hare },
		new[] { Constants.Anaconda, Constants.Wolf, Constants.Rat },
		new[] { Constants.Carrion },
		new[] { Constants.Lion, Constants.Stag },
		new[] { Constants.Hare },
		new[] { Constants.Lioness, Constants.Deer, Constants.Fox },
		new[] { Constants.Bear, Constants.Wolf },
		new[] { Constants.Carrion },
		new[] { Constants.Buffalo, Constants.Lioness, Constants.WildCat },
		new[] { Constants.Rhino },
		new[] { Constants.Buffalo, Constants.Bear, Constants.Fox },
		new[] { Constants.Lion, Constants.Zebra, Constants.WildCat, Constants.WildCat },
		new[] { Constants.Bear, Constants.Bear, Constants.Lioness, Constants.Lioness, Constants.Buffalo, Constants.Buffalo }
	};

	public void updateQuest(string animalName) {
		// Spawned copies are named like "Rat(Clone)", so stripping the suffix lets them match
		// "Rat".
		string animal = animalName.Replace("(Clone)", "");
		int quest = ExperienceManager.currentQuest;
		// Past the last of the 20 quests, or for an animal that is not a target, nothing is
		// counted.
		if(quest < 0 || quest >= questTargets.Length || !questTargets[quest].Contains(animal)) {
			return;
		}
		QuestUIListener questUI = FindObjectOfType<QuestUIListener>();
		// The ref return lets this increment write straight into the QuestUIListener field.
		count(questUI, animal)++;
		questUI.setUIComponents();
		questUI.BlinkQuestPanel();
		foreach(string target in questTargets[quest]) {
			// A repeated name must be counted that many times. The last quest needs, for example,
			// bearCount of at least 2.
			if(count(questUI, target) < questTargets[quest].Count(t => t == target)) {
				return;
			}
		}
		// Quest index 0 pays 10 XP and 25 coins; index 4 pays 50 XP and 125 coins.
		GameObject.FindWithTag("Manager").GetComponent<ExperienceManager>().saveExp(10 * (quest + 1));
		UserPrefs.totalCoins += 25 + 25 * quest;
		ExperienceManager.currentQuest = quest + 1;
		PlayerPrefs.SetInt("currentQuest", ExperienceManager.currentQuest);
		UserPrefs.Save();
		// The counters are cleared before the refresh, so the panel shows the next quest starting
		// from zero.
		questUI.setCountsToDefaults();
		questUI.setUIComponents();
	}

	/// <summary>
	/// Every name in questTargets has a case here, so the filter in updateQuest keeps the throwing
	/// default from being reached through it.
	/// </summary>
	private static ref int count(QuestUIListener questUI, string animal) {
		switch(animal) {
			case Constants.Rat: return ref questUI.ratCount;
			case Constants.Hare: return ref questUI.hareCount;
			case Constants.Fox: return ref questUI.foxCount;
			case Constants.Deer: return ref questUI.deerCount;
			case Constants.Sheep: return ref questUI.sheepCount;
			case Constants.Stag: return ref questUI.stagCount;
			case Constants.Goat: return ref questUI.goatCount;
			case Constants.WildCat: return ref questUI.wildCatCount;
			case Constants.Anaconda: return ref questUI.anacondaCount;
			case Constants.Wolf: return ref questUI.wolfCount;
			case Constants.Carrion: return ref questUI.carrionCount;
			case Constants.Lion: return ref questUI.lionCount;
			case Constants.Lioness: return ref questUI.lionessCount;
			case Constants.Bear: return ref questUI.bearCount;
			case Constants.Buffalo: return ref questUI.buffaloCount;
			case Constants.Zebra: return ref questUI.zebraCount;
			case Constants.Rhino: return ref questUI.rhinoCuount;
			default: throw new ArgumentException(animal);
		}
	}
}
