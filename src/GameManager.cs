using UnityEngine;

/// <summary>
/// Plays the game's sounds, keeps the game state and the level's remaining time, and buys coin packs.
/// </summary>
public class GameManager : SingeltonBase<GameManager> {

	public enum SoundState { BUTTONCLICKSOUND, PLAYERATTACKSOUND, PLAYERHEALTHDOWNSOUND, PREYEATSOUND, UPGRADESOUND }

	public enum GameState { GAMEPLAY, LEVELEXIT, MAINMENU }

	public GameState gameState;
	public float remainingTime = Constants.timePerLevel[UserPrefs.currentEpisode - 1, UserPrefs.currentLevel - 1];

	// Runs the level's time down during gameplay.
	void Update () {
		if(gameState == GameState.GAMEPLAY && !Constants.timedOut) {
			remainingTime -= Time.deltaTime;
			if(remainingTime <= 0) {
				Constants.timedOut = true;
			}
		}
	}

	public void ChangeState(SoundState sound) {
		SingeltonBase<SoundManager>.Instance.PlaySound(sound.ToString());
	}

	public void ChangeState(SoundState sound, GameState state) {
		ChangeState(sound);
		gameState = state;
		if(state != GameState.MAINMENU) {
			Time.timeScale = 1;
		}
		if(state == GameState.LEVELEXIT) {
			Application.LoadLevel(Constants.SCENE_MENU);
		}
	}

	public void AddTime(float seconds) {
		remainingTime += seconds;
	}

	/// <summary>
	/// Asks the store for the pack; only a paid answer adds its coins, removes the ads and saves.
	/// </summary>
	public void PurchasePackage(string productId) {
		if(!BillingService.Purchase(productId)) {
			return;
		}
		switch(productId) {
			case Constants.PACKAGE_1: UserPrefs.totalCoins += Constants.PACKAGE_1_AMOUNT; break;
			case Constants.PACKAGE_2: UserPrefs.totalCoins += Constants.PACKAGE_2_AMOUNT; break;
			case Constants.PACKAGE_3: UserPrefs.totalCoins += Constants.PACKAGE_3_AMOUNT; break;
			case Constants.PACKAGE_4: UserPrefs.totalCoins += Constants.PACKAGE_4_AMOUNT; break;
			case Constants.PACKAGE_5: UserPrefs.totalCoins += Constants.PACKAGE_5_AMOUNT; break;
			case Constants.PACKAGE_VGP: UserPrefs.totalCoins += Constants.PACKAGE_VGP_AMOUNT; break;
		}
		UserPrefs.isIgnoreAds = true;
		UserPrefs.Save();
		EvolveMenuListener evolveMenu = FindObjectOfType<EvolveMenuListener>();
		if(evolveMenu != null) {
			evolveMenu.UpdateCoins();
		}
	}
}
