/*
 * Drives the player's HUD meters each frame: health, energy, hunger, eat progress and experience
 * sliders, plus the run toggle and repeating attacks. Start looks up the UI widgets by tag or name
 * and works out maximum health and energy from upgrade counters and the saved level; Update then
 * runs the speed, hunger, energy, health and eat checks in that order. Health and energy are kept
 * as absolute points divided by their totals to give slider fractions. Other scripts push changes
 * in through healthDecrease, hungerGain, updateEnergy and expGain, while press events on the
 * Attack1 and EatButton objects set flags that the per-frame checks read.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class EventHandler : MonoBehaviour {

	private PlayerController playerController;
	private UILabel levelNumber;
	private UILabel expPercentage;
	private UICheckbox runToggle;
	private GameObject stinkBombEnable;
	private UISlider energyBar;
	private UISlider hungerBar;
	private UISlider healthBar;
	private UISlider expBar;
	private UISlider eatProgressBar;
	private UISlider stinkBombCooldownBar;
	private UIPanel eatPanel;
	private GameObject player;
	private BoxCollider eatButtonCollider;
	private float onHungryHealthDecrement;
	private float speedTransitionRate;
	private float walkSpeed;
	private float runSpeed;
	/// <summary>
	/// Static, so every instance shares it; this is the target fraction the energy bar slides down
	/// to after an attack.
	/// </summary>
	private static float newEnergyValue;
	private float newHungerValue;
	private float newHealthValue;
	private float playerBaseHealth;
	private float playerUpdatedHealth;
	private float healthUpgradeIncrement;
	private float totalHealth;
	private float playerBaseEnergy;
	private float playerUpdatedEnergy;
	private float energyUpgradeIncrement;
	private float totalEnergy;
	private float healthBarReduceSpeed;
	private float hungerBarReduceSpeed;
	private float eatProgressSpeed;
	private float energyBarReduceSpeed;
	private float attackEnergy;
	private float runEnergy;
	private float healthRegenerateRate;
	private float energyRegenerateRate;
	private float healthRegenerationStartDelay;
	private float attackTimeStamp;
	private float attackInterval;
	private bool isRepeatAttack;
	private bool isPlayerRun;
	/// <summary>
	/// Static so that the instance on EatButton, which sets it in OnPress, and the instance running
	/// eatProgress see the same flag.
	/// </summary>
	private static bool isPlayerEat;
	private bool isPlayerHit;
	private bool isHungry;
	private bool isThirsty;
	/// <summary>
	/// Set once an eat finishes; while true, hungerCheck stops adding hunger even if the player is
	/// still flagged as eating.
	/// </summary>
	private bool colliderControl;
	private bool healthSound;
	private bool fadeHealth;
	private GameObject HealthPanel;

	public UILabel CoinsWon;
	public GameObject CoinsWonPanel;
	public UILabel XPWon;
	public GameObject XPWonPanel;
	/// <summary>
	/// Seconds between blood-screen fades while health is low.
	/// </summary>
	private float timeInterval = 3;
	private GUITexture bloodtexture;
	/// <summary>
	/// Static, so the blood-screen cadence is shared by all instances of this component.
	/// </summary>
	static float timeStamp;
	private GameObject[] beeHives;
	private float closestHoneyComb;
	/// <summary>
	/// Written by honeycombs in range so the current food source can be reached through this class.
	/// </summary>
	public static GameObject HoneyComb;

	/// <summary>
	/// Sets the game objects.
	/// </summary>
	void Start () {
		timeStamp = Time.time;
		healthSound = false;
		CoinsWon = GameObject.Find ("CoinsWon").GetComponent<UILabel> ();

		CoinsWonPanel = GameObject.Find ("CoinsWonPanel");
		XPWon = GameObject.Find ("XPWon").GetComponent<UILabel> ();
		XPWonPanel = GameObject.Find ("XPWonPanel");
		fadeHealth = false;
		HealthPanel = GameObject.FindGameObjectWithTag ("HealthPanel");
		player = GameObject.FindWithTag("Player");
		playerController = GameObject.FindWithTag("Player").GetComponent<PlayerController>();
		levelNumber = GameObject.FindWithTag("LevelNumber").GetComponent<UILabel>();
		expPercentage = GameObject.FindWithTag("ExperiencePercentage").GetComponent<UILabel>();
		runToggle = GameObject.FindWithTag("RunToggle").GetComponent<UICheckbox>();
		stinkBombEnable = GameObject.FindWithTag("StinkBombEnable");
		energyBar = GameObject.FindWithTag("EnergyBar").GetComponent<UISlider>();
		hungerBar = GameObject.FindWithTag("HungerBar").GetComponent<UISlider>();
		healthBar = GameObject.FindWithTag("HealthBar").GetComponent<UISlider>();
		expBar = GameObject.FindWithTag("ExperienceBar").GetComponent<UISlider>();
		eatProgressBar = GameObject.FindWithTag("EatProgressBar").GetComponent<UISlider>();
		eatPanel = GameObject.FindWithTag("EatButtonPanel").GetComponent<UIPanel>();
		eatButtonCollider = GameObject.Find("EatButton").GetComponent<BoxCollider>();


		playerBaseHealth = 100;
		healthUpgradeIncrement = 20;
		// Example: HealthBarCounter 2 and saved level 3 give 100 + 20 + 60 = 180 points, which is
		// both the current and the total health.
		playerUpdatedHealth = playerBaseHealth + (UserPrefs.HealthBarCounter * 10) + (healthUpgradeIncrement * PreviewLabs.PlayerPrefs.GetInt("currentExpLevel"));
		totalHealth = playerUpdatedHealth;
		playerBaseEnergy = 100;
		energyUpgradeIncrement = 5;
		// Example: EnergyBarCounter 2 and level 3 give 100 + 4 + 15 = 119 energy points.
		playerUpdatedEnergy = playerBaseEnergy + (UserPrefs.EnergyBarCounter * 2) + (energyUpgradeIncrement * PreviewLabs.PlayerPrefs.GetInt("currentExpLevel"));
		totalEnergy = playerUpdatedEnergy;
		eatPanel.alpha = 0;
		eatButtonCollider.enabled = false;
		// Starts the energy bar full to match playerUpdatedEnergy equalling totalEnergy.
		energyBar.sliderValue = 1;
		speedTransitionRate = 0.1f;
		walkSpeed = 0.02f;
		runSpeed = 0.98f;
		onHungryHealthDecrement = 0.025f;
		attackEnergy = 5;
		runEnergy = 0.14f;
		healthRegenerateRate = 4f;
		energyRegenerateRate = 5f;
		// Seconds after the last hit before health starts regenerating.
		healthRegenerationStartDelay = 5;
		healthBarReduceSpeed = 0.4f;
		hungerBarReduceSpeed = 0.0035f;
		eatProgressSpeed = 0.5f;
		energyBarReduceSpeed = 0.3f;
		attackInterval = 1.4f;
		attackTimeStamp = Time.time;
		runToggle.isChecked = false;
		isPlayerRun = false;
		isPlayerEat = false;
		isPlayerHit = false;
		isHungry = false;
		isThirsty = false;
		colliderControl = false;
		levelNumber.text = UserPrefs.remainingUnlockAnimal.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		onCheck();
		hungerCheck();
		energyCheck();
		healthCheck();
		eatProgress();
		// While the attack button is held, an attack repeats every 1.4 seconds and each one spends
		// 5 energy, as long as 5 energy is left.
		if(isRepeatAttack && Time.time > attackTimeStamp + attackInterval && playerUpdatedEnergy - attackEnergy >= 0) {
			// Spends the energy points at once; energyCheck's attack branch then slides the bar
			// down to this fraction.
			newEnergyValue = updateEnergy(attackEnergy, false);
			playerController.playerAttack();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.PLAYERATTACKSOUND);
			attackTimeStamp = Time.time;
		}
		// Below 20% health: the blood screen fades in every 3 seconds, the warning sound plays at
		// most once per 1.5 seconds, and the health panel blinks between half and full alpha.
		if (healthBar.sliderValue <= 0.2f) {
			if (Time.time >= timeStamp + timeInterval) {
				var background = GameObject.Find ("BloodyScreen").gameObject.GetComponent<GUITexture> ();
				timeStamp = Time.time;
				setBackground(background);
			}

			if (HealthPanel != null) {
				if (healthSound == false) {
					SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.PLAYERHEALTHDOWNSOUND);
					healthSound = true;
					Invoke ("ResetHealthSound", 1.5f);	
				}
				// fadeHealth stays true for about a second, through ResetFadeHealth and
				// SetFadeHealth, so the panel blinks at half alpha for 0.5 s and then full alpha
				// for 0.5 s.
				if (fadeHealth == false) {
					HealthPanel.gameObject.GetComponent<UIPanel> ().alpha = 0.5f;
					fadeHealth = true;
					Invoke ("ResetFadeHealth", 0.5f);
				}
			}

		} else {
			// Above the threshold the sound flag is cleared at once, so the warning plays again as
			// soon as health drops back below 20%.
			healthSound = false;
			HealthPanel.gameObject.GetComponent<UIPanel> ().alpha = 1;
		}
	}

	private void ResetHealthSound() {
		healthSound = false;
	}


	public void setBackground(GUITexture tex) {
		bloodtexture = tex;
		// The blood texture's alpha goes from 2 down to 0 over about one second.
		StartCoroutine(Fade(2,0,1));
	}

	/// <summary>
	/// Each frame, alpha is lerped by t, and t advances by deltaTime divided by duration until it
	/// reaches 1; WaitForSeconds(0) resumes on a later frame.
	/// </summary>
	IEnumerator Fade(float startLevel,float endLevel,float duration) {
		float speed = 1 / duration;
		float t = 0f;
		while (t < 1){
			Color c = bloodtexture.color;
			c.a = Mathf.Lerp(startLevel, endLevel, t);
			bloodtexture.color = c;
			yield return new WaitForSeconds(0);
			t += Time.deltaTime * speed;
		}
	}

	private bool getPlayerRunStatus() {
		return isPlayerRun == true;
	}

	public void setPlayerRunStatus(bool runStatus) {
		isPlayerRun = runStatus;
	}



	// This displays the tweening animations
	public void SetExtraScore(string str)
	{
		// Shows the coin panel, fades the label out over 1 second and floats it 0.25 local units
		// up over 3 seconds; resetExtraScore undoes both after 3 seconds.
		CoinsWonPanel.gameObject.GetComponent<UIPanel>().alpha =1;
		
		CoinsWon.GetComponent<UILabel>().text = str;
		
		TweenAlpha.Begin(CoinsWon.GetComponent<UILabel>().gameObject,1,0);
		
		iTween.MoveTo(CoinsWon.gameObject, iTween.Hash("position",new Vector3(CoinsWon.gameObject.transform.localPosition.x, CoinsWon.gameObject.transform.localPosition.y+.25f, CoinsWon.gameObject.transform.localPosition.z),"time",3,"islocal",true));
		
		Invoke("resetExtraScore", 3f);
		
	}
	
	private void resetExtraScore()
	{
		// Snaps the label back to full alpha and moves it down by the same 0.25 so it starts from
		// its first position next time.
		TweenAlpha.Begin(CoinsWon.GetComponent<UILabel>().gameObject,0,1);
		
		iTween.MoveTo(CoinsWon.gameObject, iTween.Hash("position",new Vector3(CoinsWon.gameObject.transform.localPosition.x, CoinsWon.gameObject.transform.localPosition.y-.25f, CoinsWon.gameObject.transform.localPosition.z),"time",.1f,"islocal",true));
		
		CoinsWonPanel.gameObject.GetComponent<UIPanel>().alpha = 0;
		
	}



	/// <summary>
	/// Same float-and-fade sequence as SetExtraScore, for the XP label and panel.
	/// </summary>
	public void SetExtraXP(string str)
	{
		XPWonPanel.gameObject.GetComponent<UIPanel>().alpha =1;
		
		XPWon.GetComponent<UILabel>().text = str;
		
		TweenAlpha.Begin(XPWon.GetComponent<UILabel>().gameObject,1,0);
		
		iTween.MoveTo(XPWon.gameObject, iTween.Hash("position",new Vector3(XPWon.gameObject.transform.localPosition.x, XPWon.gameObject.transform.localPosition.y+.25f, XPWon.gameObject.transform.localPosition.z),"time",3,"islocal",true));
		
		Invoke("resetExtraXP", 3f);
		
	}

	private void resetExtraXP()
	{
		TweenAlpha.Begin(XPWon.GetComponent<UILabel>().gameObject,0,1);
		
		iTween.MoveTo(XPWon.gameObject, iTween.Hash("position",new Vector3(XPWon.gameObject.transform.localPosition.x, XPWon.gameObject.transform.localPosition.y-.25f, XPWon.gameObject.transform.localPosition.z),"time",.1f,"islocal",true));
		
		XPWonPanel.gameObject.GetComponent<UIPanel>().alpha = 0;
		
	}



	private void ResetFadeHealth() {

		HealthPanel.gameObject.GetComponent<UIPanel>().alpha = 1;
		Invoke("SetFadeHealth",0.5f);
		
	}

	private void SetFadeHealth() {
		
		fadeHealth= false;
		
	}
	/// <summary>
	/// Checkes health of the player.
	/// </summary>
	private void healthCheck() {
		// Regenerates only when below full, not mid-hit, not hungry, and at least 5 seconds after
		// the last hit recorded by healthDecrease.
		if(healthBar.sliderValue < 1 && !isPlayerHit && !isHungry && Time.time > playerController.hitTime + healthRegenerationStartDelay) {
			healthBar.sliderValue = updateHealth(0, 1);
		}
		else if(healthBar.sliderValue > 0 && healthBar.sliderValue > newHealthValue && isPlayerHit) {
			healthBar.sliderValue -= Time.deltaTime * healthBarReduceSpeed;
		}
		else if(healthBar.sliderValue <= 0) {
			playerController.deathAnimation();
		}
		// Hunger drains 0.025 health points every frame rather than per second, so the drain grows
		// with frame rate.
		if (isHungry) {
			healthBar.sliderValue = updateHealth(onHungryHealthDecrement, 0);
		}
	}

	/// <summary>
	/// Checkes the energy of the player.
	/// </summary>
	private void energyCheck() {
		// Energy regenerates only while the player is neither attacking nor running.
		if(energyBar.sliderValue < 1 && !playerController.isAttack && !getPlayerRunStatus()) {
			energyBar.sliderValue = updateEnergy(0, true);
		}
		else if(energyBar.sliderValue > 0 && energyBar.sliderValue > newEnergyValue && playerController.isAttack) {
			energyBar.sliderValue -= Time.deltaTime * energyBarReduceSpeed;
		}
		else if(energyBar.sliderValue > 0 && getPlayerRunStatus()) {
			// Running spends 0.14 points each frame through updateEnergy, which returns the
			// fraction after the spend.
			energyBar.sliderValue = updateEnergy(runEnergy, false);
		}
		else if(energyBar.sliderValue <= 0) {
			// An empty bar unchecks the run toggle, which onCheck reads on the next frame to
			// switch back to walking.
			runToggle.isChecked = false;
		}
	}

	/// <summary>
	/// Checkes the hunger of the player.
	/// </summary>
	private void hungerCheck() {
		// While eating and before the eat finishes, hunger rises per second by the rate food sets
		// through hungerGain.
		if(hungerBar.sliderValue < 1 && playerController.isEat && !colliderControl) {
			
			isHungry = false;
			hungerBar.sliderValue += Time.deltaTime * newHungerValue;
		}
		else if(hungerBar.sliderValue > 0 && !playerController.isEat) {
			isHungry = false;
			hungerBar.sliderValue -= Time.deltaTime * hungerBarReduceSpeed;
		}
		else if(hungerBar.sliderValue <= 0) {		
			isHungry = true;
		}
	}

	/// <summary>
	/// Checkes the eat progress.
	/// </summary>
	private void eatProgress() {
		// Holding the eat button drains the progress bar from 1 at 0.5 per second, so one eat
		// takes about 2 seconds.
		if(isPlayerEat) {
			if(eatProgressBar.sliderValue > 0) {
				eatProgressBar.sliderValue -= Time.deltaTime * eatProgressSpeed;
				colliderControl = false;
			}
			else if(eatProgressBar.sliderValue <= 0) {
				eatPanel.alpha = 0;
				eatButtonCollider.enabled = false;
				colliderControl = true;
				eatProgressBar.sliderValue = 1; 
			}
		}
		else if(!isPlayerEat) {
			// Letting go refills any partial progress, so an interrupted eat starts over.
			if(eatProgressBar.sliderValue > 0) {
				eatProgressBar.sliderValue = 1;
			}
		}

	}

	/// <summary>
	/// Determines the player speed whether it is running or walking.
	/// </summary>
	private void onCheck() {
		if(runToggle != null) {
			if(runToggle.isChecked) {
				// The order of walkSpeed and runSpeed swaps with the toggle state; both go to the
				// player along with the transition rate.
				playerController.playerSpeed(walkSpeed, runSpeed, speedTransitionRate);
			} 
			else {
				playerController.playerSpeed(runSpeed, walkSpeed, speedTransitionRate);
			}	
		}
	}


	/// <summary>
	/// Uses the same formulas as Start to recompute the maximums and refill current health and
	/// energy to them, and fills the hunger bar.
	/// </summary>
	public void setFullStatsOnLevelUp() {
		playerUpdatedHealth = playerBaseHealth + (UserPrefs.HealthBarCounter * 10) + (healthUpgradeIncrement * PreviewLabs.PlayerPrefs.GetInt("currentExpLevel"));
		totalHealth = playerBaseHealth + (UserPrefs.HealthBarCounter * 10) + (healthUpgradeIncrement * PreviewLabs.PlayerPrefs.GetInt("currentExpLevel"));
		playerUpdatedEnergy = playerBaseEnergy + (UserPrefs.EnergyBarCounter * 2) + (energyUpgradeIncrement * PreviewLabs.PlayerPrefs.GetInt("currentExpLevel"));
		totalEnergy = playerBaseEnergy + (UserPrefs.EnergyBarCounter * 2) + (energyUpgradeIncrement * PreviewLabs.PlayerPrefs.GetInt("currentExpLevel"));
		hungerBar.sliderValue = 1;

	}

	void OnClick() {
		// The component sits on several buttons, so each handler branches on the object's name.
		if(name.Equals("ResetButton")) {
			GetComponent<PauseResume>().pauseGame();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELEXIT);
		}	
	}

	/// <summary>
	/// Raises the press event.
	/// </summary>
	/// <param name="down">If set to <c>true</c> down.</param>
	void OnPress(bool down) {
		if(name.Equals("Attack1")) {
			// The attack only starts repeating if at least 5 energy points are left; releasing, or
			// too little energy, stops it.
			if(playerUpdatedEnergy - attackEnergy >= 0 && down) {
				isRepeatAttack = true;
			}
			else {
				isRepeatAttack = false;
			}
		}
		// Pressing starts the player's eat and its sound; releasing clears both the player's isEat
		// flag and the shared static flag.
		if(name.Equals("EatButton")) {
			if(down) {
				isPlayerEat = true;
				GameObject.FindWithTag("Player").GetComponent<PlayerController>().playerEat();
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PREYEATSOUND);
			}
			else if(isPlayerEat) {
				GameObject.FindWithTag("Player").GetComponent<PlayerController>().isEat = false;
				isPlayerEat = false;
			}
		}
	}

	/// <summary>
	/// Hungers the gain.
	/// </summary>
	/// <param name="gain">Gain.</param>
	public void hungerGain(float gain) {
		// Sets the per-second hunger rate used while eating, for example 0.3 from carrion and 0.8
		// from a honeycomb.
		newHungerValue = gain;
	}

	/// <summary>
	/// Healths the decrease.
	/// </summary>
	/// <param name="decrease">Decrease.</param>
	public void healthDecrease(float decrease) {
		// isPlayerHit pauses regeneration and turns on the sliding branch in healthCheck.
		isPlayerHit = true;
		playerController.hitTime = Time.time;
		// Subtracts the damage at once; the returned fraction is where the health bar stops
		// sliding.
		newHealthValue = updateHealth(decrease, 0);
		// The hit lasts as long as a full bar takes to slide down, so the bar reaches the new value.
		CancelInvoke("isPlayerHitFalse");
		Invoke("isPlayerHitFalse", 1 / healthBarReduceSpeed);

	}

	/// <summary>
	/// Updates the health.
	/// </summary>
	/// <returns>The health.</returns>
	/// <param name="change">Change.</param>
	/// <param name="mode">Mode.</param>
	private float updateHealth(float change, int mode) {
		float tempHealthValue;

		// Mode 0 subtracts change points and returns the new fraction; for example, 150 of 180 hit
		// for 30 returns 120 / 180, about 0.67.
		if(mode == 0) {
			tempHealthValue = (playerUpdatedHealth - change) / totalHealth;
			playerUpdatedHealth = playerUpdatedHealth - change;

		}
		else {
			// Any other mode returns the fraction before adding this frame's regeneration of 4
			// points per second, so the bar trails the points by one frame.
			tempHealthValue = (playerUpdatedHealth / totalHealth);
			playerUpdatedHealth += Time.deltaTime * healthRegenerateRate; 
		}
		return tempHealthValue;
	}

	/// <summary>
	/// Updates the energy.
	/// </summary>
	/// <returns>The energy.</returns>
	/// <param name="change">Change.</param>
	/// <param name="updateMode">If set to <c>true</c> update mode.</param>
	public float updateEnergy(float change, bool updateMode) {
		float tempEnergyValue;

		// false spends change points and returns the new fraction; true returns the current
		// fraction and then adds 5 points per second of regeneration.
		if(!updateMode) {
			tempEnergyValue = (playerUpdatedEnergy - change) / totalEnergy;
			playerUpdatedEnergy = playerUpdatedEnergy - change;
		}
		else {
			tempEnergyValue = (playerUpdatedEnergy / totalEnergy);
			playerUpdatedEnergy += Time.deltaTime * energyRegenerateRate;

		}
		return tempEnergyValue;
	}

	/// <summary>
	/// Gains the experience.
	/// </summary>
	/// <param name="exp">Exp.</param>
	public void expGain(float exp, int level) {
		// Looks up the widgets if this is called before Start has set them.
		if(expBar == null) {
			expBar = GameObject.FindWithTag("ExperienceBar").GetComponent<UISlider>();
			levelNumber = GameObject.FindWithTag("LevelNumber").GetComponent<UILabel>();
			expPercentage = GameObject.FindWithTag("ExperiencePercentage").GetComponent<UILabel>();
		}
		expBar.sliderValue = exp;
		levelNumber.text = UserPrefs.remainingUnlockAnimal.ToString();
		// exp is a fraction from 0 to 1; for example 0.456 is shown as "46 %".
		expPercentage.text = (exp * 100).ToString("F0") + " %";
	}

	private void isPlayerHitFalse() {
		isPlayerHit = false;
	}

}
