using UnityEngine;

/// <summary>
/// Carcass the player can eat: shows the eat button while the player is inside its trigger and is
/// consumed once the shared eat progress bar empties within eat range.
/// </summary>
public class CarrionController : MonoBehaviour {

	private ExperienceManager experienceManager;
	private EventHandler eventHandler;
	private GameObject player;
	private Transform carrionTransform;
	private BoxCollider eatButtonCollider;
	private UIPanel eatButtonPanel;
	private UISlider eatProgressBar;
	private float eatRange;
	private bool isEaten;
	
	// Initializing variables
	void Start () {
		experienceManager = GameObject.FindWithTag("Manager").GetComponent<ExperienceManager>();
		eventHandler = GameObject.Find("Attack1").GetComponent<EventHandler>();
		player = GameObject.FindWithTag("Player");
		eatButtonCollider = GameObject.Find("EatButton").GetComponent<BoxCollider>();
		eatButtonPanel = GameObject.FindWithTag("EatButtonPanel").GetComponent<UIPanel>();
		eatProgressBar = GameObject.FindWithTag("EatProgressBar").GetComponent<UISlider>();
		carrionTransform = transform;
		eatRange = 2.7f;
		isEaten = false;

	}



	
	// FixedUpdate is called once per physics calc
	void FixedUpdate (){
		layDead();
	}

	/// <summary>
	/// Layes the dead.
	/// </summary>
	private void layDead() {
		// The eat progress bar is shared with every other edible, so any finished eat within 2.7
		// units consumes this carcass too.
		if(Vector3.Distance(carrionTransform.position, player.transform.position) < eatRange 
		   && eatProgressBar.sliderValue <= 0 && !isEaten) {
			dissolveBody();
		}
	}

	/// <summary>
	/// Raises the trigger stay event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerStay(Collider other) {
		if(other.gameObject.CompareTag("Player")) {
			eatButtonCollider.enabled = true;
			eatButtonPanel.alpha = 1;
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

	/// <summary>
	/// Bodies being eaten.
	/// </summary>
	public void bodyBeingEaten() {
		if(!isEaten) {
			// Only sets the rate at which the hunger bar fills while eating; the actual fill
			// happens each frame in EventHandler.
			eventHandler.hungerGain(0.3f);
		}
	}

	/// <summary>
	/// Dissolves the body.
	/// </summary>
	private void dissolveBody() {
		// The isEaten guard keeps the 6 experience and the quest update from being granted twice
		// before Destroy takes effect at the end of the frame.
		if(!isEaten) {
			isEaten = true;
			experienceManager.saveExp(Constants.carrionExp);
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<QuestManager>().updateQuest(Constants.Carrion);
			// No trigger exit follows the removal, so the eat button is hidden here.
			eatButtonCollider.enabled = false;
			eatButtonPanel.alpha = 0;
			Destroy(gameObject);
		}
	}

}
