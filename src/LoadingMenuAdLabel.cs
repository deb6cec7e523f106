using UnityEngine;

public class LoadingMenuAdLabel : MonoBehaviour {
	public UILabel AdText;
	public GameObject labelBG;
	
	// Use this for initialization
	void Start () {
		// Players with ads turned off see neither the label nor its background.
		if(UserPrefs.isIgnoreAds)
		{
			labelBG.SetActive(false);
			AdText.text = string.Empty;
		}
		else
		{
			labelBG.SetActive(true);
			AdText.text = "Any Purchase will remove ads";
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
