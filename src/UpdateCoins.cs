using UnityEngine;

public class UpdateCoins : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Read once in Start; later coin changes are not shown.
		GetComponent<UILabel>().text = UserPrefs.totalCoins.ToString();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
