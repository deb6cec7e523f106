/*
 * Shows the current quest on the HUD: its number, its XP and coin reward, and up to three target
 * sprites with kill counters, all derived from ExperienceManager.currentQuest after the tagged
 * Manager object loads the quest. setUIComponents redraws the targets from the public counters,
 * which no code here increments. setCountsToDefaults rewrites the header, zeroes counters and
 * flashes the next-quest banner for five seconds. BlinkQuestPanel starts a five-second pulse that
 * Update drives through chained Invoke timers sharing three flags.
 */
using UnityEngine;

public class QuestUIListener : MonoBehaviour {

	public UIFilledSprite image_1,image_2,image_3;

	public UILabel lbl_1,lbl_2,lbl_3,lbl_reward,lbl_nextQuest,lbl_questNumber,lbl_specialQuest;

	public GameObject panel_nextQuest;

	public UIPanel panel_specialQuest,panel_1,panel_2,panel_3;
	

	/// <summary>
	/// Sprite atlas names, filled by getSpriteNames; several differ from the field name, such as
	/// hare using "rabbit" and rat using "mouse".
	/// </summary>
	private string lion,lioness,bear,buffalo,zebra,rhino,elephant,fox,wildcat,deer,snake,wolf,goat,stag,hare,rat,sheep;
	
	/// <summary>
	/// Progress per target; the goal shown beside each count is hard-coded in setUIComponents, for
	/// example " / 2" in cases 18 and 19.
	/// </summary>
	public int lionCount,lionessCount,bearCount,zebraCount,buffaloCount,rhinoCuount,elephantCount,anacondaCount,wildCatCount,foxCount,deerCount,wolfCount,goatCount,stagCount,ratCount,hareCount,sheepCount,carrionCount,beehiveCount;

	/// <summary>
	/// isBlink asks for a pulse, stopBlink marks that the five-second stop timer is pending, and
	/// fadeHealth marks a dim or bright half-cycle in progress.
	/// </summary>
	bool isBlink,fadeHealth,stopBlink;
	void Start () {
	
		isBlink = false;
		fadeHealth = false;
		stopBlink = false;
		// Must run before setUIComponents, otherwise the sprite fields are still null when
		// assigned.
		getSpriteNames();

		// Loads the quest before currentQuest is read below; this throws if no object carries the
		// Manager tag.
		GameObject.FindWithTag("Manager").GetComponent<ExperienceManager>().loadQuest();

		// currentQuest is zero-based, so quest 0 displays as "Quest: 1 / totalQuests".
		int quest = ExperienceManager.currentQuest + 1;
		lbl_questNumber.GetComponent<UILabel>().text = "Quest: " + quest + " / " + Constants.totalQuests;

		// For currentQuest 4: 10 * 5 = 50 XP and 25 + 25 * 4 = 125 coins.
		int rewardXP = 10 * (ExperienceManager.currentQuest + 1);

		lbl_reward.GetComponent<UILabel>().text = "Reward:  " + rewardXP + " XP \nCoins:  " + (25 + 25 * ExperienceManager.currentQuest).ToString() + " coins";

		setUIComponents();

	}

	void getSpriteNames(){

		lion = "lion";
		lioness = "lioness";
		bear = "bear";
		buffalo = "buffalo";
		zebra = "zebra";
		rhino = "Rhino";
		elephant = "elephant";
		fox = "fox";
		wildcat = "cat";
		deer = "deer";
		snake = "snake";
		wolf = "wolf";
		goat = "goat";
		stag = "stag";
		hare = "rabbit";
		rat = "mouse";
		sheep = "sheep";

	}
	void Update () {

		// One pulse lasts one second: dim to 0.5, ResetFadeHealth restores 1 after 0.5 s,
		// SetFadeHealth clears fadeHealth 0.5 s later so the next frame dims again. StopBlinking
		// ends the loop after five seconds; a pending ResetFadeHealth still leaves alpha at 1.
		if(isBlink)
		{
			if(!stopBlink)
			{
				Invoke("StopBlinking",5f);
				stopBlink = true;
			}
			
			if(!fadeHealth)
			{
				// Fades this object's own UIPanel, not panel_1 to panel_3.
				gameObject.GetComponent<UIPanel>().alpha = 0.5f;
				fadeHealth = true;
				Invoke("ResetFadeHealth",0.5f);
			}
		}


	}
	void ResetFadeHealth()
	{
		gameObject.GetComponent<UIPanel>().alpha = 1;
		Invoke("SetFadeHealth",0.5f);
	}
	void SetFadeHealth()
	{
		fadeHealth = false;
	}

	void StopBlinking()
	{
		isBlink = false;
		// Clearing stopBlink lets a later BlinkQuestPanel schedule a fresh five-second stop timer.
		stopBlink = false;
	}


	/// <summary>
	/// Each case sets slot 1 and shows or hides slots 2, 3 and the special panel by alpha. A case
	/// that leaves a panel alone keeps whatever alpha an earlier quest set, and values outside 0 to
	/// 19 change nothing.
	/// </summary>
	public void setUIComponents() {

		switch(ExperienceManager.currentQuest){

		case 0:
			image_1.spriteName = rat;
			lbl_1.GetComponent<UILabel>().text = ratCount+" / 1";
			panel_2.alpha = 0;
			panel_3.alpha = 0;
			break;
		
		case 1:
			image_1.spriteName = hare;
			lbl_1.GetComponent<UILabel>().text = hareCount+" / 1";
			panel_2.alpha = 0;			
			panel_3.alpha = 0;
			break;

		case 2:
			image_1.spriteName = fox;
			lbl_1.GetComponent<UILabel>().text = foxCount+" / 1";
			panel_2.alpha = 0;
			panel_3.alpha = 0;
			panel_specialQuest.alpha = 0;
			break;

		case 3:
			image_1.spriteName = deer;
			lbl_1.GetComponent<UILabel>().text = deerCount+" / 1";
			panel_2.alpha = 0;
			panel_3.alpha = 0;
			panel_specialQuest.alpha =0;
			break;

		case 4:
			image_1.spriteName = fox;
			lbl_1.GetComponent<UILabel>().text = foxCount+" / 1";
			panel_2.alpha = 1;
			lbl_2.GetComponent<UILabel>().text = sheepCount+" / 1";
			image_2.spriteName = sheep;
			break;

		case 5:
			image_1.spriteName = stag;
			lbl_1.GetComponent<UILabel>().text = stagCount+" / 1";
			panel_2.alpha = 1;
			image_2.spriteName = goat;
			lbl_2.GetComponent<UILabel>().text = goatCount+" / 1";
			break;

		case 6:
			// Clears the digging flag so this burrow quest starts undone; the burrow sprite stands
			// in slot 1 while the label counts rats.
			Constants.isDiggingDone = false;
			image_1.spriteName = "burrow";
			lbl_1.GetComponent<UILabel>().text = ratCount+" / 1";
			panel_specialQuest.alpha =1;
			lbl_specialQuest.GetComponent<UILabel>().text = "Dig burrows and eat\\nrat";
			panel_2.alpha = 0;
			panel_3.alpha = 0;
			break;
		case 7:
			panel_specialQuest.alpha =0;
			image_1.spriteName = wildcat;
			lbl_1.GetComponent<UILabel>().text = wildCatCount+" / 1";
			panel_2.alpha = 1;
			lbl_2.GetComponent<UILabel>().text = hareCount+" / 1";
			image_2.spriteName = hare;
			break;

		case 8:
			image_1.spriteName = snake;
			lbl_1.GetComponent<UILabel>().text = anacondaCount+" / 1";
			panel_2.alpha = 1;
			image_2.spriteName = wolf;
			lbl_2.GetComponent<UILabel>().text = wolfCount+" / 1";
			panel_3.alpha = 1;
			image_3.spriteName = rat;
			lbl_3.GetComponent<UILabel>().text = ratCount+" / 1";

			break;

		case 9:
			image_1.spriteName = deer;
			// Shows the deer sprite but counts carrionCount, matching the special-quest
			// instruction.
			lbl_1.GetComponent<UILabel>().text = carrionCount+" / 1";
			panel_specialQuest.alpha =1;
			lbl_specialQuest.GetComponent<UILabel>().text = "Dodge and eat\\ncarrion from Lion/Bear";
			panel_2.alpha = 0;
			panel_3.alpha = 0;
			break;

		case 10:
			panel_specialQuest.alpha =0;
			panel_1.alpha = 1;
			image_1.spriteName = lion;
			lbl_1.GetComponent<UILabel>().text = lionCount+" / 1";
			panel_2.alpha = 1;
			image_2.spriteName = stag;
			lbl_2.GetComponent<UILabel>().text = stagCount+" / 1";
			break;
		case 11:
			Constants.isDiggingDone = false;
			image_1.spriteName ="burrow";
			lbl_1.GetComponent<UILabel>().text = hareCount+" / 1";
			panel_specialQuest.alpha =1;
			lbl_specialQuest.GetComponent<UILabel>().text = "Dig burrows and eat\\nhare";
			panel_2.alpha = 0;
			panel_3.alpha = 0;
			break;

		case 12:
			panel_specialQuest.alpha =0;
			panel_1.alpha = 1;
			image_1.spriteName = lioness;
			lbl_1.GetComponent<UILabel>().text = lionessCount+" / 1";
			panel_2.alpha = 1;
			image_2.spriteName = deer;
			lbl_2.GetComponent<UILabel>().text = deerCount+" / 1";
			panel_3.alpha = 1;
			image_3.spriteName = fox;
			lbl_3.GetComponent<UILabel>().text = foxCount+" / 1";
			break;

		case 13:
			panel_1.alpha = 1;
			image_1.spriteName = bear;
			lbl_1.GetComponent<UILabel>().text = bearCount+" / 1";
			panel_2.alpha = 1;
			image_2.spriteName = wolf;
			lbl_2.GetComponent<UILabel>().text = wolfCount+" / 1";
			panel_3.alpha = 0;
			break;
		case 14:
			image_1.spriteName = deer;
			lbl_1.GetComponent<UILabel>().text = carrionCount+" / 1";
			panel_specialQuest.alpha =1;
			lbl_specialQuest.GetComponent<UILabel>().text = "Dodge and eat\\ncarrion from Lion/Bear";
			panel_2.alpha = 0;
			panel_3.alpha = 0;
			break;

		case 15:
			panel_specialQuest.alpha =0;
			panel_1.alpha = 1;
			image_1.spriteName = buffalo;
			lbl_1.GetComponent<UILabel>().text = buffaloCount+" / 1";
			panel_2.alpha = 1;
			image_2.spriteName = lioness;
			lbl_2.GetComponent<UILabel>().text = lionessCount+" / 1";
			panel_3.alpha = 1;
			image_3.spriteName = wildcat;
			lbl_3.GetComponent<UILabel>().text = wildCatCount+" / 1";
			break;

		case 16:
			panel_1.alpha = 1;
			image_1.spriteName = rhino;
			lbl_1.GetComponent<UILabel>().text = rhinoCuount+" / 1";
			panel_2.alpha = 0;
			panel_3.alpha = 0;
			break;
		
		case 17:
			panel_1.alpha = 1;
			image_1.spriteName = buffalo;
			lbl_1.GetComponent<UILabel>().text = buffaloCount+" / 1";
			panel_2.alpha = 1;
			image_2.spriteName = bear;
			lbl_2.GetComponent<UILabel>().text = bearCount+" / 1";
			panel_3.alpha = 1;
			image_3.spriteName = fox;
			lbl_3.GetComponent<UILabel>().text = foxCount+" / 1";
			break;
		
		case 18:
			panel_1.alpha = 1;
			image_1.spriteName = lion;
			lbl_1.GetComponent<UILabel>().text = lionCount+" / 1";
			panel_2.alpha = 1;
			image_2.spriteName = zebra;
			lbl_2.GetComponent<UILabel>().text = zebraCount+" / 1";
			panel_3.alpha = 1;
			image_3.spriteName = wildcat;
			lbl_3.GetComponent<UILabel>().text = wildCatCount+" / 2";
			break;

		case 19:
			panel_1.alpha = 1;
			image_1.spriteName = bear;
			lbl_1.GetComponent<UILabel>().text = bearCount+" / 2";
			panel_2.alpha = 1;
			image_2.spriteName = lioness;
			lbl_2.GetComponent<UILabel>().text = lionessCount+" / 2";
			panel_3.alpha = 1;
			image_3.spriteName = buffalo;
			lbl_3.GetComponent<UILabel>().text = buffaloCount+" / 2";
			break;
	

	}
	}

	public void BlinkQuestPanel()
  {
	// Calls while already blinking do nothing, so they do not extend the five-second window.
	if(!isBlink)
	{
			isBlink = true;
	}

  }

	public void setCountsToDefaults(){

		NGUITools.SetActive (panel_nextQuest,true);
		// Shows the next-quest label with an alpha tween; ResetText tweens it back and hides the
		// panel.
		TweenAlpha.Begin (lbl_nextQuest.GetComponent<UILabel>().gameObject , 1f, 2);

		// Reads currentQuest as it stands, so it must already point at the next quest when this
		// runs.
		int rewardXP = 10 * (ExperienceManager.currentQuest + 1);

		lbl_reward.GetComponent<UILabel>().text = "Reward:  " + rewardXP + " XP \nCoins:  " + (25 + 25 * ExperienceManager.currentQuest).ToString() + " coins";

		int quest = ExperienceManager.currentQuest + 1;
		lbl_questNumber.GetComponent<UILabel>().text = "Quest: " + quest + " / " + Constants.totalQuests;

		// Only these counters and the digging flag are reset; the target sprites are not redrawn
		// here.
		ratCount = 0;
		hareCount = 0;
		sheepCount = 0;
		wildCatCount = 0;
		foxCount = 0;
		deerCount = 0;
		wolfCount = 0;
		goatCount = 0;
		stagCount = 0;
		lionCount = 0;
		bearCount = 0;
		zebraCount = 0;
		buffaloCount = 0;
		carrionCount = 0;
		beehiveCount = 0;
		lionessCount = 0;
		Constants.isDiggingDone = false;

		// Keeps the banner up for five seconds.
		Invoke ("ResetText", 5f);
	}

	void ResetText()
	{
		TweenAlpha.Begin (lbl_nextQuest.GetComponent<UILabel>().gameObject , 0, 1);
		NGUITools.SetActive (panel_nextQuest,false);
	}


}
