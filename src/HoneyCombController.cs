/*
 * Lets the player eat a honeycomb. At full size and within 1.5 units, the honeycomb shows the
 * shared eat button and registers itself in EventHandler.HoneyComb. getEaten starts or stops an
 * eat; while one is running, the honeycomb shrinks, feeds hunger at 0.8 per second, and hands out
 * rewards once its scale reaches 0.1. Between eats it slowly grows back toward scale 1.
 */
using UnityEngine;

public class HoneyCombController : MonoBehaviour {

	private EventHandler eventHandler;
	private GameObject player;
	private Transform honeyCombTransform;
	private BoxCollider eatButtonCollider;
	private UIPanel eatButtonPanel;
	private UISlider eatProgressBar;
	private float eatRange;
	private float shrinkRate;
	private float growRate;
	public bool eatInProgress;
	/// <summary>
	/// Static, so one honeycomb finishing or resetting changes this flag for every honeycomb.
	/// </summary>
	static bool isEaten;
	
	// Initializing variables
	void Start () {
		eventHandler = GameObject.Find("Attack1").GetComponent<EventHandler>();
		player = GameObject.FindWithTag("Player");
		honeyCombTransform = transform;
		eatButtonCollider = GameObject.Find("EatButton").GetComponent<BoxCollider>();
		eatButtonPanel = GameObject.FindWithTag("EatButtonPanel").GetComponent<UIPanel>();
		eatProgressBar = GameObject.FindWithTag("EatProgressBar").GetComponent<UISlider>();
		eatRange = 1.5f;
		// Shrinking from scale 1 to 0.1 at 0.425 per second takes about 2.1 seconds.
		shrinkRate = 0.425f;
		// Growing back from 0.1 to 1 at 0.001 per second takes about 900 seconds.
		growRate = 0.001f;
		eatInProgress = false;
		isEaten = false;
	}
	
	// Update is called once per frame
	void Update () {
			eatHoneyCombCheck();
	}

	/// <summary>
	/// Eats the honey comb check.
	/// </summary>
	private void eatHoneyCombCheck() {
		// Only a fully grown honeycomb can be offered, and reaching full size clears the shared
		// eaten flag.
		if(honeyCombTransform.localScale.x >= 1 && !eatInProgress) {
			isEaten = false;
			if(Vector3.Distance(honeyCombTransform.position, player.transform.position) < eatRange) {
								eatButtonCollider.enabled = true;
								eatButtonPanel.alpha = 1;
								EventHandler.HoneyComb = gameObject;
						}
				}
				else {
						if (eatInProgress && honeyCombTransform.localScale.x > 0.1f) {
								honeyCombTransform.localScale -= new Vector3 (Time.deltaTime * shrinkRate, Time.deltaTime * shrinkRate, Time.deltaTime * shrinkRate);
								eventHandler.hungerGain (0.8f);
								// Reaching 0.1 ends the eat and blocks getEaten until a honeycomb
								// grows back to full size.
								if (honeyCombTransform.localScale.x <= 0.1f) {
										giveExperience ();
										isEaten = true;
										eatInProgress = false;
								}
						} else {
								// Partly eaten honeycombs regrow whenever no eat is running.
								if (honeyCombTransform.localScale.x < 1f) {
										honeyCombTransform.localScale += new Vector3 (Time.deltaTime * growRate, Time.deltaTime * growRate, Time.deltaTime * growRate);
								}
						}
				}
		}

	/// <summary>
	/// Gets the eaten.
	/// </summary>
	/// <param name="mode">Mode.</param>
	public void getEaten(int mode) {
		if(!isEaten) {
			// Mode 0 starts eating and any other value stops it; calls are ignored while the
			// shared eaten flag is set.
			if(mode == 0) {
				eatInProgress = true;
			}
			else {
				eatInProgress = false;
			}
		}
	}

	/// <summary>
	/// Gives the experience.
	/// </summary>
	private void giveExperience(){
		// The object named BeeHive gives quest progress and the constant rewards and stays in the
		// scene to regrow; any other honeycomb gives 10 coins and 2 XP and is destroyed.
		if (gameObject.name == "BeeHive")
		{
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<QuestManager>().updateQuest(gameObject.name);
			
			UserPrefs.totalCoins += Constants.honeyCombCoins;
			
			GameObject.FindWithTag("Manager").GetComponent<ExperienceManager>().saveExp(Constants.honeyCombExp);
			GameObject.FindGameObjectWithTag("Attack").GetComponent<EventHandler>().SetExtraXP("+" + Constants.honeyCombExp + "XP");
			
			eatButtonCollider.enabled = false;
			eatButtonPanel.alpha = 0;
		}
		else {
			EventHandler handler = GameObject.FindGameObjectWithTag("Attack").GetComponent<EventHandler>();
			handler.SetExtraScore("+" + 10 + "$");
			UserPrefs.totalCoins += 10;

			GameObject.FindWithTag("Manager").GetComponent<ExperienceManager>().saveExp(2);
			handler.SetExtraXP("+" + 2 + "XP");
			
			eatButtonCollider.enabled = false;
			eatButtonPanel.alpha = 0;
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other) {
		// No tag check here; the distance to the player decides whether the button is shown.
		if(!eatInProgress) {
			if (honeyCombTransform.localScale.x > 0.1f && !isEaten) {
				if(Vector3.Distance(honeyCombTransform.position, player.transform.position) < eatRange) {
					eatButtonCollider.enabled = true;
					eatButtonPanel.alpha = 1;
					EventHandler.HoneyComb = gameObject;

				}
			}
		}
	}

	/// <summary>
	/// Raises the trigger exit event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerExit(Collider other) {
		if(other.gameObject.CompareTag("Player")) {
			eatButtonCollider.enabled = false;
			eatButtonPanel.alpha = 0;		
		}
	}
}
