using UnityEngine;

/// <summary>
/// The player: attacks and eats what is within reach, eases between walking and running speed and
/// plays its animations.
/// </summary>
public class PlayerController : MonoBehaviour {

	public float hitTime;
	public bool isAttack;
	public bool isEat;
	public float speed;

	private Animator playerAnim;
	private EventHandler eventHandler;
	private HoneyCombController eatenHoneyComb;
	private float attackLength;
	private float reach;

	// Initializing variables
	void Start () {
		playerAnim = GetComponent<Animator>();
		eventHandler = GameObject.FindGameObjectWithTag("Attack").GetComponent<EventHandler>();
		attackLength = 1f;
		// The prey's own hit range.
		reach = 2.7f;
	}

	// Update is called once per frame
	void Update () {
		// The eat button's release clears isEat; the comb being eaten is told then.
		if(!isEat && playerAnim.GetBool("IsEat")) {
			playerAnim.SetBool("IsEat", false);
			if(eatenHoneyComb != null) {
				eatenHoneyComb.getEaten(1);
				eatenHoneyComb = null;
			}
		}
	}

	/// <summary>
	/// Attacks the living prey within reach.
	/// </summary>
	public void playerAttack() {
		isAttack = true;
		playerAnim.SetBool("IsAttack", true);
		Invoke("attackEnd", attackLength);
		foreach(Type3NPCAnimalController prey in FindObjectsOfType<Type3NPCAnimalController>()) {
			if(!prey.isDead && isInReach(prey.transform)) {
				prey.getHit(0, 0);
			}
		}
	}

	private void attackEnd() {
		isAttack = false;
		playerAnim.SetBool("IsAttack", false);
	}

	/// <summary>
	/// Eats the dead prey, carcass or honeycomb within reach.
	/// </summary>
	public void playerEat() {
		isEat = true;
		playerAnim.SetBool("IsEat", true);
		foreach(Type3NPCAnimalController prey in FindObjectsOfType<Type3NPCAnimalController>()) {
			if(prey.isDead && isInReach(prey.transform)) {
				prey.bodyBeingEaten();
			}
		}
		foreach(CarrionController carrion in FindObjectsOfType<CarrionController>()) {
			if(isInReach(carrion.transform)) {
				carrion.bodyBeingEaten();
			}
		}
		if(EventHandler.HoneyComb != null && isInReach(EventHandler.HoneyComb.transform)) {
			eatenHoneyComb = EventHandler.HoneyComb.GetComponent<HoneyCombController>();
			eatenHoneyComb.getEaten(0);
		}
	}

	private bool isInReach(Transform edible) {
		return Vector3.Distance(edible.position, transform.position) < reach;
	}

	/// <summary>
	/// Eases the speed from one value toward the other by rate a call, and tells the HUD whether the
	/// player is heading for the faster one.
	/// </summary>
	public void playerSpeed(float from, float to, float rate) {
		speed = Mathf.Clamp(speed + (to - from) * rate, Mathf.Min(from, to), Mathf.Max(from, to));
		eventHandler.setPlayerRunStatus(to > from);
	}

	public void deathAnimation() {
		playerAnim.SetBool("IsDeath", true);
	}
}
