using UnityEngine;

public class LevelCompleteFade : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Starts from a small non-zero alpha because growth is proportional; from zero the panel
        // would never appear.
        gameObject.GetComponent<UIPanel>().alpha = 0.078f;
	}
	
	// Update is called once per frame
	void Update () {
        if (gameObject.GetComponent<UIPanel>().alpha < 1) {
            // Alpha rises by 2.5 times itself per second, so it grows exponentially and may step
            // past 1 on the last frame.
            gameObject.GetComponent<UIPanel>().alpha += 
                gameObject.GetComponent<UIPanel>().alpha * Time.deltaTime * 2.5f;
        }
	}
}
