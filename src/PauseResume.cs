using UnityEngine;

public class PauseResume : MonoBehaviour {

	/// <summary>
	/// Stops game time.
	/// </summary>
	public void pauseGame() {
		Time.timeScale = 0;
	}
}
