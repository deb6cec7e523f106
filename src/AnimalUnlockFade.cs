/*
 * Puts the unlocked animal's name in a label, fades the panel in from a small alpha, then fades it
 * out and destroys the object tagged LevelAnimalUnlock.
 */
using UnityEngine;

public class AnimalUnlockFade : MonoBehaviour {
	public UILabel Animal;
	bool fadeOutStart;	
	void Start () {
		fadeOutStart = false;
		// Ids outside 1 to 4 leave the label text as it was.
		switch (Constants.currentUnlockAnimalId) {
			case 1: 	Animal.text = "Lion unlocked";			break;
			case 2: 	Animal.text =  "Elephant unlocked.";	break;			
			case 3: 	Animal.text =  "Rhino unlocked";		break;
			case 4: 	Animal.text =  "Snake unlocked";		break;
		}
		// Alpha must start above zero, because both fades change it in proportion to its current
		// value, so zero would never move.
		gameObject.GetComponent<UIPanel>().alpha = 0.078f;
	}

	void Close () {
		if (gameObject.GetComponent<UIPanel>().alpha > 0) {
			gameObject.GetComponent<UIPanel>().alpha -= gameObject.GetComponent<UIPanel>().alpha * (Time.deltaTime * 6);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (gameObject.GetComponent<UIPanel>().alpha < 1 && !fadeOutStart) {
			gameObject.GetComponent<UIPanel>().alpha += gameObject.GetComponent<UIPanel>().alpha * (Time.deltaTime * 6);
		} else {
			fadeOutStart = true;
			Invoke("Close",1f);
			Destroy(GameObject.FindGameObjectWithTag("LevelAnimalUnlock"),1.5f);
		}
	}
}
