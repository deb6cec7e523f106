/*
 * Runs the level challenge prompt: Start writes the level time limit minus 20 seconds into the
 * label, and OnClick reacts by the clicked object's name. Every recognized button destroys the
 * Tutorial object and resumes gameplay; only AcceptBtn removes 20 seconds and sets ChallengeState
 * true.
 */
using UnityEngine;

public class TotorialListener : MonoBehaviour {

	public UILabel challengeText;


	// Use this for initialization
	void Start () {
		// Episode and level are one-based, so the table is indexed minus one; episode 1, level 3
		// reads [0, 2].
		string sheepTime = (Constants.timePerLevel[UserPrefs.currentEpisode - 1, UserPrefs.currentLevel - 1] - 20).ToString();
		challengeText.GetComponent<UILabel> ().text = "Complete this levele in "+sheepTime+" seconds without any fault to earn bonus points.";
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// A name matching none of the three buttons does nothing.
	/// </summary>
	void OnClick()
	{
		if (this.name.Equals ("CloseBtn")) 
		{					
			Destroy(GameObject.FindGameObjectWithTag("Tutorial"));
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
			Constants.ChallengeState = false;
		}
		else if (this.name.Equals ("AcceptBtn")) 
		{	
			SingeltonBase<GameManager>.Instance.AddTime(-20);
			Constants.ChallengeState = true;
			Destroy(GameObject.FindGameObjectWithTag("Tutorial"));
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
		}
		else if (this.name.Equals ("RejectBtn")) 
		{	
			Debug.LogError("Challenge Rejected");
			Destroy(GameObject.FindGameObjectWithTag("Tutorial"));
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
			Constants.ChallengeState = false;
		}


		
	}

}
