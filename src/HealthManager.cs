using UnityEngine;

/// <summary>
/// The prey's health bars: hits, hiding and removal.
/// </summary>
public class HealthManager : MonoBehaviour {

	/// <summary>
	/// One hit takes 0.25 of the bar, plus animalAttackUpgradeFactor percent per upgrade bar of the
	/// attacker: the player (attackFrom 0) or companion 1 or 2 (attackFrom 1).
	/// </summary>
	public void reduceHealth(GameObject animal, int attackFrom, int childSupportID) {
		int upgradeBars = UserPrefs.AttackBarCounter;
		if(attackFrom == 1) {
			upgradeBars = childSupportID == 1 ? UserPrefs.Family1Counter : UserPrefs.Family2Counter;
		}
		animal.GetComponentInChildren<UISlider>().sliderValue -= 0.25f + upgradeBars * Constants.animalAttackUpgradeFactor / 100f;
	}

	/// <summary>
	/// Hides the bar through its panel, so that later hits still find the slider.
	/// </summary>
	public void hideHealthBar(Transform animal) {
		animal.GetComponentInChildren<UIPanel>().alpha = 0;
	}

	public void killenemy(GameObject animal) {
		Destroy(animal);
	}
}
