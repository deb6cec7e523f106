/*
 * Drives a prey animal that flees the player, dies when hit, and pays out when its body is eaten
 * or left behind. Its Animator stays off until the player comes within 40 units. Within 10 units
 * the animal runs straight away from the player, and it turns aside when a tree, rock, trunk or
 * boundary lies within 20 units ahead. getHit lowers health through HealthManager and, once the
 * child slider drops below 0.02, calls death and builds a PreyBO for respawn. From then on
 * FixedUpdate calls layDead, which runs dissolveBody once to pay eat rewards and hand the PreyBO
 * to SpawnManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Type3NPCAnimalController : MonoBehaviour
{
	private HealthManager healthManager;

	private PreyBO toSpawnObject;

	private Animator animalAnim;

	private CharacterController animalController;

	private GameObject player;

	private GameObject animalObject;

	private Transform animalTransform;

	private Transform recordedTransform;

	private RaycastHit hit;

	private Vector3 moveDirection;

	private Vector3 angleDifference;

	private Quaternion rot;

	private BoxCollider eatButtonCollider;

	private UIPanel eatButtonPanel;

	private UISlider eatProgressBar;

	private float detectionRange;

	private float visibleRange;

	private float hitRange;

	private float destroyRange;

	private float moveSpeed;

	private float turnSpeed;

	private float lastRecordedSpeed;

	private float recordedTransformTime;

	private bool isBoundary = false;

	public bool isDead = false;

	public bool isEaten = false;

	private bool expDelivered = false;

	private string removeString;

	private string killedPrey;

	private int index;

	private bool hasPlayedSound;

	private void Start()
	{
		healthManager = GameObject.FindWithTag("Manager").GetComponent<HealthManager>();
		animalObject = gameObject;
		animalTransform = transform;
		removeString = "(Clone)";
		animalAnim = GetComponent<Animator>();
		animalController = GetComponent<CharacterController>();
		player = GameObject.FindGameObjectWithTag("Player");
		eatButtonCollider = GameObject.Find("EatButton").GetComponent<BoxCollider>();
		eatButtonPanel = GameObject.FindWithTag("EatButtonPanel").GetComponent<UIPanel>();
		eatProgressBar = GameObject.FindWithTag("EatProgressBar").GetComponent<UISlider>();
		// Transform is a reference type, so this holds the animal's own live transform rather than
		// a snapshot; the PreyBO at 437 gets the position at the moment of death.
		recordedTransform = animalObject.transform;
		animalAnim.SetBool("IsIdle", true);
		detectionRange = 10f;
		visibleRange = 40f;
		hitRange = 2.7f;
		destroyRange = 23f;
		turnSpeed = 1.5f;
		recordedTransformTime = Time.time;
		isBoundary = false;
		isDead = false;
		expDelivered = false;
		isEaten = false;
		// The animator starts disabled and is turned on only when FixedUpdate finds the player
		// inside visibleRange.
		animalAnim.enabled = false;
	}

	private void FixedUpdate()
	{
		if (!isDead)
		{
			if (Vector3.Distance(player.transform.position, animalTransform.position) < visibleRange)
			{
				animalAnim.enabled = true;
				if (Vector3.Distance(player.transform.position, animalTransform.position) < detectionRange)
				{
					// Re-records the transform at most once every 20 seconds while the animal is
					// fleeing.
					if (Time.time > recordedTransformTime + 20f)
					{
						recordedTransform = animalObject.transform;
						recordedTransformTime = Time.time;
					}
					// Points from the player to the animal, so moving along it carries the animal
					// away; y is dropped at 303 before the move.
					moveDirection = animalTransform.position - player.transform.position;
					// playSound sets hasPlayedSound, and only setSoundState clears it, so the flee
					// sound plays once until that is called.
					if (!hasPlayedSound)
					{
						playSound(animalObject.name);
					}
					escapePlayer();
				}
				else if (!animalAnim.GetBool("IsIdle"))
				{
					idleAnimation();
				}
			}
			else if (!animalAnim.GetBool("IsIdle"))
			{
				animalAnim.enabled = false;
			}
		}
		else
		{
			layDead();
		}
	}

	private void layDead()
	{
		// Example: a body left 25 units away (over 23) is dissolved, and its eat rewards are still
		// paid.
		if (Vector3.Distance(animalTransform.position, player.transform.position) > destroyRange && !isEaten)
		{
			dissolveBody();
		}
		// Within 2.7 units, the body dissolves only once the eat progress bar has been drained to
		// 0 or below.
		if (Vector3.Distance(animalTransform.position, player.transform.position) < hitRange && eatProgressBar.sliderValue <= 0f && !isEaten)
		{
			dissolveBody();
		}
	}

	private void OnTriggerStay(Collider other)
	{
		// OnTriggerStay runs on each physics step while the player stays inside, so the tutorial
		// event and the button state are applied again on every step.
		if (other.gameObject.CompareTag("Player") && isDead)
		{
			if (ExperienceManager.currentQuest == 0)
			{
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial::Quest1::EatMouse");
			}
			eatButtonCollider.enabled = true;
			eatButtonPanel.alpha = 1f;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Player") && isDead)
		{
			eatButtonCollider.enabled = false;
			eatButtonPanel.alpha = 0f;
		}
	}

	private void setSoundState()
	{
		hasPlayedSound = false;
	}

	private void escapePlayer()
	{
		if (!animalAnim.GetBool("IsRun"))
		{
			runAnimation();
		}
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		// Casts 20 units along the animal's facing to look for obstacles in its escape path.
		if (Physics.Raycast(animalTransform.position, forward, out hit, 20f))
		{
			// Holds animal yaw minus player yaw, wrapped into -180..180; its sign picks the turn
			// direction. Example: player 350°, animal 10° gives 20, so the animal turns +40°/s.
			angleDifference = EulerAnglesBetween(player.transform.rotation, animalTransform.rotation);
			// Hits on the animal's own transform are ignored. If the ray hits anything with
			// another tag, isBoundary keeps its value from the previous step.
			if (hit.transform != animalTransform && (hit.collider.gameObject.CompareTag("Tree") || hit.collider.gameObject.CompareTag("Rock") || hit.collider.gameObject.CompareTag("TreeTrunk") || hit.collider.gameObject.CompareTag("Boundary")))
			{
				if (angleDifference.y > 0f)
				{
					transform.Rotate(0f, Time.deltaTime * 40f, 0f);
				}
				else if (angleDifference.y < 0f)
				{
					transform.Rotate(0f, Time.deltaTime * -40f, 0f);
				}
				isBoundary = true;
			}
		}
		else
		{
			isBoundary = false;
		}
		// Steering away from the player happens only with no obstacle ahead; the zero check keeps
		// LookRotation from getting a zero vector.
		if (!isBoundary && moveDirection != Vector3.zero)
		{
			runAway();
		}
		moveDirection = new Vector3(moveDirection.x, 0f, moveDirection.z);
		// Gives simple gravity by moving down one unit per second while the controller is
		// airborne.
		if (!animalController.isGrounded)
		{
			animalController.Move(Vector3.down * Time.deltaTime);
		}
		// With an obstacle ahead, the animal moves along its current facing, which the turn above
		// keeps rotating, instead of straight away from the player.
		if (isBoundary)
		{
			// Speed is chosen by a name substring: Rat, then Sheep, and any other name uses the
			// hare speed.
			if (animalObject.name.Contains("Rat"))
			{
				animalController.Move(forward.normalized * Constants.updatedRatSpeed * Time.deltaTime);
			}
			else if (animalObject.name.Contains("Sheep"))
			{
				animalController.Move(forward.normalized * Constants.updatedSheepSpeed * Time.deltaTime);
			}
			else
			{
				animalController.Move(forward.normalized * Constants.updatedHareSpeed * Time.deltaTime);
			}
		}
		else if (animalObject.name.Contains("Rat"))
		{
			animalController.Move(moveDirection.normalized * Constants.updatedRatSpeed * Time.deltaTime);
		}
		else if (animalObject.name.Contains("Sheep"))
		{
			animalController.Move(moveDirection.normalized * Constants.updatedSheepSpeed * Time.deltaTime);
		}
		else
		{
			animalController.Move(moveDirection.normalized * Constants.updatedHareSpeed * Time.deltaTime);
		}
	}

	/// <summary>
	/// The Animator bools are set together so that only one of IsIdle, IsWalk and IsRun is true at
	/// a time.
	/// </summary>
	private void idleAnimation()
	{
		animalAnim.SetBool("IsWalk", false);
		animalAnim.SetBool("IsRun", false);
		animalAnim.SetBool("IsIdle", true);
	}

	private void runAnimation()
	{
		animalAnim.SetBool("IsIdle", false);
		animalAnim.SetBool("IsWalk", false);
		animalAnim.SetBool("IsRun", true);
	}

	private void deathAnimation()
	{
		animalAnim.SetBool("IsIdle", false);
		animalAnim.SetBool("IsWalk", false);
		animalAnim.SetBool("IsRun", false);
		animalAnim.SetBool("IsDeath", true);
	}

	/// <summary>
	/// Coins are added on every call, but the quest is updated only on the first call, while isDead
	/// is still false.
	/// </summary>
	private void death()
	{
		// Pays 25 coins for the kill; getHit calls this only while the animal is alive.
		GameObject.FindGameObjectWithTag("Attack").GetComponent<EventHandler>().SetExtraScore("+" + Constants.type3KillCoins + "$");
		UserPrefs.totalCoins += Constants.type3KillCoins;
		if (!isDead)
		{
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<QuestManager>().updateQuest(animalObject.name);
		}
		isDead = true;
		GameObject.FindWithTag("Manager").GetComponent<HealthManager>().hideHealthBar(animalTransform);
		deathAnimation();
	}

	public void bodyBeingEaten()
	{
		if (!isEaten)
		{
			// Each call adds 0.2 hunger until dissolveBody marks the body eaten.
			GameObject.Find("Attack1").GetComponent<EventHandler>().hungerGain(0.2f);
		}
	}

	private void dissolveBody()
	{
		// isEaten makes every reward here pay out once. It is set before the spawn data is saved
		// and the body is removed, which also stops layDead from calling again.
		if (!isEaten)
		{
			EventHandler eventHandler = GameObject.FindGameObjectWithTag("Attack").GetComponent<EventHandler>();
			eventHandler.SetExtraScore("+" + Constants.type3EatCoins + "$");
			UserPrefs.totalCoins += Constants.type3EatCoins;
			GameObject.FindWithTag("Manager").GetComponent<ExperienceManager>().saveExp(Constants.type3EatXP);
			eventHandler.SetExtraXP("+" + Constants.type3EatXP + "XP");
			isEaten = true;
			// Hands over the PreyBO built in getHit so SpawnManager can spawn the animal again.
			GameObject.FindWithTag("Manager").GetComponent<SpawnManager>().saveAnimalTransform(toSpawnObject);
			GameObject.FindWithTag("Manager").GetComponent<HealthManager>().killenemy(animalObject);
		}
	}

	public void getHit(int attackFrom, int childSupportID)
	{
		// Attack sources 0 and 1 both lower health in the same way; any other value skips the
		// reduction but still runs the death check below.
		if (attackFrom == 0)
		{
			GameObject.FindWithTag("Manager").GetComponent<HealthManager>().reduceHealth(animalObject, attackFrom, childSupportID);
		}
		else if (attackFrom == 1)
		{
			GameObject.FindWithTag("Manager").GetComponent<HealthManager>().reduceHealth(animalObject, attackFrom, childSupportID);
		}
		// The animal's health bar is the UISlider found among its children; below 0.02 it counts
		// as dead, and isDead keeps this branch to a single entry.
		if (!isDead && GetComponentInChildren<UISlider>().sliderValue < 0.02f)
		{
			death();
			// Strips the "(Clone)" suffix that instantiation adds, so "Rat(Clone)" becomes "Rat".
			index = animalObject.name.IndexOf(removeString);
			string animalName = index >= 0 ? animalObject.name.Remove(index, removeString.Length) : animalObject.name;
			// expDelivered lets each animal give its kill XP only once: Hare 8, Rat 3, Sheep 12. As
			// when fleeing, a name holding neither Rat nor Sheep counts as a Hare.
			if (!animalName.Contains("Rat") && !animalName.Contains("Sheep") && !expDelivered)
			{
				expDelivered = true;
				toSpawnObject = new PreyBO();
				toSpawnObject.animalID = 10;
				GameObject.FindWithTag("Manager").GetComponent<ExperienceManager>().saveExp(Constants.hareExp);
				GameObject.FindGameObjectWithTag("Attack").GetComponent<EventHandler>().SetExtraXP("+" + Constants.hareExp + "XP");
			}
			else if (animalName.Contains("Rat") && !expDelivered)
			{
				expDelivered = true;
				toSpawnObject = new PreyBO();
				toSpawnObject.animalID = 11;
				GameObject.FindWithTag("Manager").GetComponent<ExperienceManager>().saveExp(Constants.ratExp);
				GameObject.FindGameObjectWithTag("Attack").GetComponent<EventHandler>().SetExtraXP("+" + Constants.ratExp + "XP");
			}
			else if (animalName.Contains("Sheep") && !expDelivered)
			{
				expDelivered = true;
				toSpawnObject = new PreyBO();
				toSpawnObject.animalID = 15;
				GameObject.FindWithTag("Manager").GetComponent<ExperienceManager>().saveExp(Constants.sheepExp);
				GameObject.FindGameObjectWithTag("Attack").GetComponent<EventHandler>().SetExtraXP("+" + Constants.sheepExp + "XP");
			}
			// Records the spawn pose in the PreyBO built by whichever branch above ran.
			toSpawnObject.animalPosition = recordedTransform.position;
			toSpawnObject.animalRotation = recordedTransform.rotation;
		}
	}

	private void runAway()
	{
		// Only the yaw of the escape direction is kept, so the animal turns without tilting.
		rot = Quaternion.LookRotation(moveDirection);
		rot = Quaternion.Euler(0f, rot.eulerAngles.y, 0f);
		// Slerp with factor deltaTime × 1.5 turns the animal part of the way toward the escape
		// heading on each step, not all at once.
		animalTransform.rotation = Quaternion.Slerp(animalTransform.rotation, rot, Time.deltaTime * turnSpeed);
	}

	private Vector3 EulerAnglesBetween(Quaternion from, Quaternion to)
	{
		// Subtracts the Euler angles per axis and wraps each into -180..180. Example: y of 10
		// minus 350 is -340, which becomes 20.
		Vector3 eulerAngles = to.eulerAngles - from.eulerAngles;
		if (eulerAngles.x > 180f)
		{
			eulerAngles.x -= 360f;
		}
		else if (eulerAngles.x < -180f)
		{
			eulerAngles.x += 360f;
		}
		if (eulerAngles.y > 180f)
		{
			eulerAngles.y -= 360f;
		}
		else if (eulerAngles.y < -180f)
		{
			eulerAngles.y += 360f;
		}
		if (eulerAngles.z > 180f)
		{
			eulerAngles.z -= 360f;
		}
		else if (eulerAngles.z < -180f)
		{
			eulerAngles.z += 360f;
		}
		return eulerAngles;
	}

	private void playSound(string gameObjectName)
	{
		hasPlayedSound = true;
		string existingString = "(Clone)";
		int cloneIndex = gameObjectName.IndexOf(existingString);
		string animalName = cloneIndex >= 0 ? gameObjectName.Remove(cloneIndex, existingString.Length) : gameObjectName;
		// The stripped name must match exactly. A name such as "Rat 2" matches no case, so no
		// sound plays, yet hasPlayedSound is already set.
		switch (animalName)
		{
		case "Rat":
			SingeltonBase<SoundManager>.Instance.PlayPreySound(9);
			break;
		case "Hare":
			SingeltonBase<SoundManager>.Instance.PlayPreySound(10);
			break;
		case "Sheep":
			SingeltonBase<SoundManager>.Instance.PlayPreySound(13);
			break;
		}
	}
}
