/*
 * Plays the scene named by Constants.SCENE_EPISODE1 through the Play host and checks how the HUD,
 * hunger, health, energy, prey, eating, quests, experience, level clock and scene effects behave.
 * Each test opens a new Play in a using block. Some pass key-value pairs that are later read back
 * through PlayerPrefs. Each test then drives the scene with text commands through Do (frames,
 * send, move, press, release, click, stay, exit, touch, collide) and reads the results from
 * components and Play's helpers. The asserted timings imply 0.02 s of game time per frame: 50
 * frames move the challenge clock from 340 to 339. Several assertions read static state, such as
 * UserPrefs.totalCoins, ExperienceManager.currentQuest, the Constants flags, Time.timeScale and
 * the PlayerPrefs.txt file.
 */
using PreviewLabs;
using UnityEngine;
using Xunit;

// The jobs of the gameplay scene, played from the example host.
public class GameplayTests
{
	private const string scene = Constants.SCENE_EPISODE1;

	[Fact]
	public void HudBarsFollowTheSavedUpgradesAndHealthRegeneratesFiveSecondsAfterAHit()
	{
		using Play play = new Play(scene, ("HealthBarCounter", 3), ("currentExpLevel", 2));
		Assert.Equal(0, Play.Panel("EatButtonPanel"));
		play.Do("send Attack1 healthDecrease 17", "frames 25");
		Assert.InRange(Play.Slider("HealthBar"), 0.89f, 0.9f);
		// At 0.02 s a frame, the hit is 25 + 220 frames old, 4.9 s, and the bar has not moved; 40
		// more frames make it 5.7 s, and regeneration has begun.
		play.Do("frames 220");
		Assert.InRange(Play.Slider("HealthBar"), 0.89f, 0.9f);
		play.Do("frames 40");
		Assert.True(Play.Slider("HealthBar") > 0.9f);
		// A lethal hit soon after another slides the bar down to the end.
		play.Do("send Attack1 healthDecrease 17", "frames 100", "send Attack1 healthDecrease 170", "frames 125");
		// The 100 frames between the two hits are 2 s, inside the five-second wait, so no
		// regeneration offsets the 170.
		Assert.True(Play.Get<Animator>("Player").GetBool("IsDeath"));
	}

	[Fact]
	public void HungerFallsWithTimeAndAnEmptyHungerBarDrainsHealth()
	{
		using Play play = new Play(scene);
		play.Do("frames 100");
		// Over 2 s hunger drops about 0.007, roughly 0.0035 a second, so the rest empties in about
		// 284 s, inside the 286 s of the next 14300 frames.
		Assert.InRange(Play.Slider("HungerBar"), 0.992f, 0.994f);
		Assert.Equal(1, Play.Slider("HealthBar"));
		play.Do("frames 14300");
		Assert.Equal(0, Play.Slider("HungerBar"));
		// Health has only begun to drain: some is lost, but more than 0.9 remains.
		Assert.InRange(Play.Slider("HealthBar"), 0.9f, 0.999f);
	}

	[Fact]
	public void LowHealthBlinksTheHealthPanelWarnsAndFlashesTheScreen()
	{
		using Play play = new Play(scene);
		play.Do("send Attack1 healthDecrease 85", "frames 110");
		// 85 damage leaves about 0.15 of the bar, low enough for the warnings checked below.
		Assert.InRange(Play.Slider("HealthBar"), 0.14f, 0.16f);
		// Samples of the panel alpha taken over 60 frames, 1.2 s, must include both the dim 0.5
		// and the full 1 of a blink.
		var panel = play.Watch(60, () => Play.Panel("HealthPanel"));
		Assert.Contains(0.5f, panel);
		Assert.Contains(1f, panel);
		Assert.Contains("sound: PLAYERHEALTHDOWNSOUND", play.Output);
		Assert.True(Play.Get<GUITexture>("BloodyScreen").color.a > 0);
	}

	[Fact]
	public void HeldAttackRepeatsSpendsEnergyAndHitsOnlyThePreyWithinReach()
	{
		using Play play = new Play(scene, ("EnergyBarCounter", 3), ("currentExpLevel", 2));
		// The Sheep is moved away first, so that only the Rat is within reach of the single hit.
		play.Do("move Sheep 0 0 -20").Hit("Rat", 1).Do("frames 20");
		Assert.Equal(0.75f, Play.PreyHealth("Rat"));
		Assert.Equal(1f, Play.PreyHealth("Sheep"));
		// With EnergyBarCounter at 3, the one attack costs a few hundredths of the energy bar.
		Assert.InRange(Play.Slider("EnergyBar"), 0.95f, 0.958f);
		play.Do("press Attack1", "frames 150", "release Attack1", "frames 150");
		// Holding the button for 150 frames, 3 s, repeats the attack, and three attack sounds are
		// counted in the output.
		Assert.Equal(3, play.Count("sound: PLAYERATTACKSOUND"));
		// Held until the energy runs low: the attacks wait for 5 energy, so none is spent that is not there.
		play.Do("press Attack1", "frames 5000", "release Attack1", "frames 100");
		Assert.True(Play.Slider("EnergyBar") > 0.05f);
	}

	[Fact]
	public void RunEasesToRunningSpeedDrainsEnergyAndStopsWhenEnergyIsEmpty()
	{
		using Play play = new Play(scene);
		PlayerController player = Play.Get<PlayerController>("Player");
		Assert.Equal(0.02f, player.speed);
		play.Do("click RunToggle", "frames 5");
		// Walking speed is 0.02 and running speed is 0.98; after five frames, 0.1 s, the speed is
		// about halfway between them.
		Assert.InRange(player.speed, 0.4f, 0.6f);
		play.Do("frames 10");
		// After 15 frames, 0.3 s, running speed is reached exactly.
		Assert.Equal(0.98f, player.speed);
		Assert.InRange(Play.Slider("EnergyBar"), 0.97f, 0.99f);
		play.Do("frames 720");
		// After 14.7 s of running, the energy is gone and the game has unchecked the toggle.
		Assert.False(Play.Get<UICheckbox>("RunToggle").isChecked);
		play.Do("frames 15");
		// 15 more frames ease the speed back down to walking.
		Assert.Equal(0.02f, player.speed);
	}

	[Fact]
	public void EatingEmptiesTheEatBarAndFillsHungerAndLettingGoResetsIt()
	{
		using Play play = new Play(scene);
		play.Do("move Player 0 0 -48", "stay Carrion");
		Assert.Equal(1, Play.Panel("EatButtonPanel"));
		// Hunger is lowered to 0.2 so that eating has room to fill it.
		Play.Get<UISlider>("HungerBar").sliderValue = 0.2f;
		play.Do("press EatButton", "frames 50");
		// One second of eating carrion raises hunger from 0.2 to about 0.5 and takes half of the
		// eat bar.
		Assert.InRange(Play.Slider("HungerBar"), 0.49f, 0.51f);
		Assert.InRange(Play.Slider("EatProgressBar"), 0.49f, 0.51f);
		play.Do("release EatButton", "frames 1");
		// Letting go for a single frame refills the eat bar to 1.
		Assert.Equal(1, Play.Slider("EatProgressBar"));
		// At half a bar a second, 103 frames, 2.06 s, empty the refilled bar, which hides the
		// button and disables its collider.
		play.Do("press EatButton", "frames 103");
		Assert.Equal(0, Play.Panel("EatButtonPanel"));
		Assert.False(Play.Get<BoxCollider>("EatButton").enabled);
	}

	[Fact]
	public void LeavingTheLevelGoesToTheMenuScene()
	{
		using Play play = new Play(scene);
		play.Do("click ResetButton");
		// Leaving loads another scene whose build replaces the gameplay objects: the Player is
		// gone and EvolveMenu is present.
		Assert.Null(Play.Find("Player"));
		Assert.NotNull(Play.Find("EvolveMenu"));
		// Time runs at normal speed once the menu is loaded.
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("sound: BUTTONCLICKSOUND", play.Output);
	}

	[Fact]
	public void CoinAndXpPopupsShowFadeDriftUpAndHideAfterThreeSeconds()
	{
		using Play play = new Play(scene);
		// The popups are driven directly through the EventHandler on Attack1.
		EventHandler hud = Play.Get<EventHandler>("Attack1");
		hud.SetExtraScore("+25$");
		hud.SetExtraXP("+8XP");
		Assert.Equal(1, Play.Panel("CoinsWonPanel"));
		// At 75 frames, 1.5 s, both labels have faded to alpha 0 and risen by about 0.125, while
		// keeping their text.
		play.Do("frames 75");
		foreach (string popup in new[] { "CoinsWon", "XPWon" })
		{
			Assert.Equal(0, Play.Get<UILabel>(popup).alpha);
			Assert.InRange(Play.Find(popup).transform.localPosition.y, 0.12f, 0.13f);
		}
		Assert.Equal("+25$", Play.Text("CoinsWon"));
		Assert.Equal("+8XP", Play.Text("XPWon"));
		// At 160 frames, 3.2 s, just past three seconds, both panels are hidden and the labels are
		// back at full alpha and their starting height.
		play.Do("frames 85");
		Assert.Equal(0, Play.Panel("CoinsWonPanel"));
		Assert.Equal(0, Play.Panel("XPWonPanel"));
		Assert.Equal(1, Play.Get<UILabel>("CoinsWon").alpha);
		Assert.InRange(Play.Find("CoinsWon").transform.localPosition.y, -0.001f, 0.001f);
	}

	[Fact]
	public void XpBarFollowsTheXpAndALevelUpRaisesTheSavedLevelAndRefillsTheBars()
	{
		using Play play = new Play(scene, ("currentExp", 50));
		// A saved 50 XP shows as half the bar and 50 %, so level 0 spans 100 XP.
		Assert.Equal(0.5f, Play.Slider("ExperienceBar"));
		Assert.Equal("50 %", Play.Text("ExperiencePercentage"));
		ExperienceManager experience = Play.Get<ExperienceManager>("Manager");
		experience.saveExp(40);
		// saveExp adds to the total: 50 + 40 gives 0.9 and 90 %.
		Assert.Equal(0.9f, Play.Slider("ExperienceBar"));
		Assert.Equal("90 %", Play.Text("ExperiencePercentage"));
		Play.Get<UISlider>("HungerBar").sliderValue = 0.5f;
		experience.saveExp(20);
		// Another 20 makes 110, which passes 100: the level rises to 1 and 10 XP carries over,
		// shown as 5 %, so level 1 spans 200.
		Assert.Equal(1, PlayerPrefs.GetInt("currentExpLevel"));
		Assert.Equal("5 %", Play.Text("ExperiencePercentage"));
		// Hunger was set to 0.5 just before, so the refill to 1 comes from the level-up.
		Assert.Equal(1, Play.Slider("HungerBar"));
		// The carried-over 10 XP is also written to the PlayerPrefs.txt file.
		Assert.Contains("currentExp=10", System.IO.File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void PreyIdlesFarAwayAndFleesWithinTenPlayingItsSoundOnce()
	{
		using Play play = new Play(scene);
		Animator rat = Play.Get<Animator>("Rat");
		play.Do("frames 20");
		// Far from the player, the Rat idles at its place at z 50.
		Assert.True(rat.GetBool("IsIdle"));
		Assert.Equal(50, Play.Find("Rat").transform.position.z);
		// The move brings the player within ten of the Rat; in one second it runs about 1.5
		// further along z, and its sound plays only once.
		play.Do("move Player 0 0 42", "frames 50");
		Assert.True(rat.GetBool("IsRun"));
		Assert.InRange(Play.Find("Rat").transform.position.z, 51.4f, 51.6f);
		Assert.Equal(1, play.Count("sound: PreySound9"));
	}

	[Fact]
	public void FleeingPreyTurnsAwayFromATreeAhead()
	{
		using (Play play = new Play(scene))
		{
			play.Do("move Player 45 0 0", "frames 25");
			// Fleeing from the player at x 45, the Hare turns to a heading between 92 and 110
			// degrees about y.
			Assert.InRange(Play.Find("Hare").transform.rotation.eulerAngles.y, 92f, 110f);
		}
		using (Play play = new Play(scene))
		{
			// With the Tree placed ahead of it, the heading is instead 90 degrees, within 0.1.
			play.Do("move Tree 58 0 30", "move Player 45 0 0", "frames 25");
			Assert.InRange(Play.Find("Hare").transform.rotation.eulerAngles.y, 89.9f, 90.1f);
		}
	}

	[Fact]
	public void KilledPreyPaysCountsForTheQuestAndGivesItsKillXp()
	{
		using Play play = new Play(scene, ("currentQuest", 4), ("AttackBarCounter", 9));
		// With AttackBarCounter at 9, two hits leave the Sheep near 0.23 of its health, and a
		// third kills it.
		play.Hit("Sheep", 2);
		Assert.InRange(Play.PreyHealth("Sheep"), 0.22f, 0.24f);
		play.Hit("Sheep", 1);
		Assert.True(Play.Get<Animator>("Sheep").GetBool("IsDeath"));
		Assert.Equal(0, Play.Find("Sheep").GetComponentInChildren<UIPanel>().alpha);
		Assert.Equal(25, UserPrefs.totalCoins);
		Assert.Equal("+25$", Play.Text("CoinsWon"));
		Assert.Equal("+12XP", Play.Text("XPWon"));
		Assert.Equal(12, PlayerPrefs.GetInt("currentExp"));
		// The Sheep is counted as the second target of quest 5 (currentQuest 4).
		Assert.Equal("1 / 1", Play.Text("TargetCount2"));
		// A companion's hit on the body pays nothing more.
		Play.Get<Type3NPCAnimalController>("Sheep").getHit(1, 1);
		Assert.Equal(25, UserPrefs.totalCoins);
		// A numbered copy counts as a Hare.
		Play.Find("Hare").name = "Hare (1)";
		// The renamed Hare's kill raises the saved XP from 12 to 20, so it counts as a Hare.
		play.Hit("Hare (1)", 3);
		Assert.Equal(20, PlayerPrefs.GetInt("currentExp"));
	}

	[Fact]
	public void DeadPreyShowsTheEatButtonInItsTriggerAndIsEatenToTheEnd()
	{
		using Play play = new Play(scene, ("currentQuest", 1), ("AttackBarCounter", 9));
		// Three hits kill the Rat, and staying in its trigger then brings up the eat button.
		play.Hit("Rat", 3).Do("stay Rat");
		Assert.Equal(1, Play.Panel("EatButtonPanel"));
		Play.Get<UISlider>("HungerBar").sliderValue = 0.2f;
		play.Do("press EatButton", "frames 50");
		// One second of eating the Rat adds about 0.2 hunger, less than the 0.3 a second that the
		// carrion gives.
		Assert.InRange(Play.Slider("HungerBar"), 0.39f, 0.41f);
		play.Do("frames 52");
		// After 102 frames, 2.04 s, the Rat is eaten up and removed.
		Assert.Null(Play.Find("Rat"));
		Assert.Equal(30, UserPrefs.totalCoins);
		Assert.Equal(5, PlayerPrefs.GetInt("currentExp"));
		Assert.Equal(11, Play.Get<SpawnManager>("Manager").toSpawn[0].animalID);
	}

	[Fact]
	public void DeadPreyLeftFarBehindPaysAndIsRemoved()
	{
		using Play play = new Play(scene, ("currentQuest", 1), ("AttackBarCounter", 9));
		// Moving the player away from the dead Rat for a single frame is enough for it to be
		// removed, with +5$ shown.
		play.Hit("Rat", 3).Do("move Player 0 0 -30", "frames 1");
		Assert.Null(Play.Find("Rat"));
		Assert.Equal(30, UserPrefs.totalCoins);
		Assert.Equal("+5$", Play.Text("CoinsWon"));
		Assert.Single(Play.Get<SpawnManager>("Manager").toSpawn);
	}

	[Fact]
	public void CarrionShowsTheEatButtonWhileThePlayerStaysAndIsEatenToTheEnd()
	{
		using Play play = new Play(scene, ("currentQuest", 9));
		play.Do("move Player 0 0 -48", "stay Carrion");
		Assert.Equal(1, Play.Panel("EatButtonPanel"));
		// Leaving the trigger hides the button again, so the panel follows the player's stay.
		play.Do("exit Carrion");
		Assert.Equal(0, Play.Panel("EatButtonPanel"));
		// 102 frames of eating, 2.04 s, finish the carrion and complete quest 10, moving
		// currentQuest from 9 to 10.
		play.Do("stay Carrion", "press EatButton", "frames 102");
		Assert.Null(Play.Find("Carrion"));
		Assert.Equal(10, ExperienceManager.currentQuest);
		Assert.Equal(6, PlayerPrefs.GetInt("currentExp"));
		Assert.Equal(1, PlayerPrefs.GetInt("currentExpLevel"));
	}

	[Fact]
	public void BeeHiveShrinksWhileEatenPaysOnceAndRegrows()
	{
		using Play play = new Play(scene);
		Transform hive = Play.Find("BeeHive").transform;
		// One frame at the hive shows the eat button, with no stay command.
		play.Do("move Player 30 0 -29", "frames 1");
		Assert.Equal(1, Play.Panel("EatButtonPanel"));
		Play.Get<UISlider>("HungerBar").sliderValue = 0.2f;
		play.Do("press EatButton", "frames 25");
		Assert.InRange(Play.Slider("HungerBar"), 0.58f, 0.61f);
		// In 0.5 s of eating, hunger climbs from 0.2 to about 0.6 and the hive shrinks to a local
		// scale near 0.79.
		Assert.InRange(hive.localScale.x, 0.78f, 0.8f);
		play.Do("frames 600");
		// Twelve more seconds of holding pay the hive's 25 coins and 9 XP once.
		Assert.Equal(25, UserPrefs.totalCoins);
		Assert.Equal("+9XP", Play.Text("XPWon"));
		Assert.Equal(9, PlayerPrefs.GetInt("currentExp"));
		float eaten = hive.localScale.x;
		play.Do("release EatButton", "frames 50");
		// After release, the hive's scale grows back by about 0.001 in one second.
		Assert.InRange(hive.localScale.x - eaten, 0.0009f, 0.0011f);
	}

	[Fact]
	public void OtherHoneyCombPaysAndIsRemoved()
	{
		using Play play = new Play(scene);
		// The HoneyComb at x -30 is eaten within 2.2 s and then removed.
		play.Do("move Player -30 0 -29", "frames 1", "press EatButton", "frames 110");
		Assert.Null(Play.Find("HoneyComb"));
		Assert.Equal(10, UserPrefs.totalCoins);
		Assert.Equal("+10$", Play.Text("CoinsWon"));
		Assert.Equal(2, PlayerPrefs.GetInt("currentExp"));
	}

	[Fact]
	public void QuestHudShowsTheSavedQuestAndAMetQuestPaysAndAnnouncesTheNext()
	{
		using Play play = new Play(scene, ("AttackBarCounter", 9));
		// With no saved quest, quest 1 of 20 is shown, with a reward of 10 XP and 25 coins; quest
		// 2 below shows 20 and 50.
		Assert.Equal("Quest: 1 / 20", Play.Text("QuestNumber"));
		Assert.Equal("Reward:  10 XP \nCoins:  25 coins", Play.Text("Reward"));
		Assert.Equal("mouse", Play.Get<UISprite>("TargetImage1").spriteName);
		Assert.Equal("0 / 1", Play.Text("TargetCount1"));
		play.Hit("Rat", 3);
		Assert.Equal("Quest: 2 / 20", Play.Text("QuestNumber"));
		Assert.Equal("Reward:  20 XP \nCoins:  50 coins", Play.Text("Reward"));
		Assert.Equal("rabbit", Play.Get<UISprite>("TargetImage1").spriteName);
		Assert.Equal("0 / 1", Play.Text("TargetCount1"));
		Assert.NotNull(Play.Find("NextQuest"));
		Assert.Equal(50, UserPrefs.totalCoins);
		Assert.Equal(13, PlayerPrefs.GetInt("currentExp"));
		// currentQuest is saved as 1, one below the shown quest number 2.
		Assert.Contains("currentQuest=1", System.IO.File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void QuestHudCountsATargetAndBlinksWhileOtherTargetsRemain()
	{
		using Play play = new Play(scene, ("currentQuest", 4), ("AttackBarCounter", 9));
		play.Hit("Sheep", 3);
		Assert.Equal("0 / 1", Play.Text("TargetCount1"));
		Assert.Equal("1 / 1", Play.Text("TargetCount2"));
		// With target 1 still at 0 / 1, the quest stays at 4, and its panel blinks, reaching alpha
		// 0.5 within the 60 sampled frames.
		Assert.Contains(0.5f, play.Watch(60, () => Play.Panel("QuestPanel")));
		Assert.Equal(4, ExperienceManager.currentQuest);
	}

	[Fact]
	public void QuestCountsOnlyWhatItAsksForAndEachTargetAsOftenAsItIsShown()
	{
		using Play play = new Play(scene, ("currentQuest", 18));
		QuestManager quests = Play.Get<QuestManager>("Main Camera");
		quests.updateQuest("Rat");
		quests.updateQuest("WildCat(Clone)");
		quests.updateQuest("Lion");
		quests.updateQuest("Zebra");
		// Only one of the four names counts toward the third target, which still needs a second.
		Assert.Equal("1 / 2", Play.Text("TargetCount3"));
		Assert.Equal(18, ExperienceManager.currentQuest);
		quests.updateQuest("WildCat");
		// The plain WildCat then meets the quest, moving currentQuest from 18 to 19.
		Assert.Equal(19, ExperienceManager.currentQuest);
		// Quest 19 pays 25 × 19 = 475 coins, written here as 25 + 25 * 18.
		Assert.Equal(25 + 25 * 18, UserPrefs.totalCoins);
	}

	[Fact]
	public void AcceptingTheChallengeTakesTwentySecondsOffTheLevelAndPlayGoesOn()
	{
		using Play play = new Play(scene, ("currentLevel", 2));
		// Saved level 2 offers the challenge with a 340-second limit.
		Assert.Contains("in 340 seconds", Play.Text("ChallengeText"));
		GameManager game = SingeltonBase<GameManager>.Instance;
		play.Do("click AcceptBtn");
		Assert.True(Constants.ChallengeState);
		Assert.Null(Play.Find("Tutorial"));
		// Accepting sets the clock to the offered 340 s; 50 frames later it reads about 339, which
		// ties one frame to 0.02 s.
		Assert.Equal(340, game.remainingTime);
		play.Do("frames 50");
		Assert.InRange(game.remainingTime, 338.9f, 339.1f);
	}

	[Theory]
	[InlineData("RejectBtn")]
	[InlineData("CloseBtn")]
	public void RejectingOrClosingTheChallengeClearsIt(string button)
	{
		using Play play = new Play(scene);
		Constants.ChallengeState = true;
		play.Do("click " + button);
		Assert.False(Constants.ChallengeState);
		Assert.Null(Play.Find("Tutorial"));
		// Without the challenge, the clock keeps its 13000 s, and the flag set beforehand is
		// cleared.
		Assert.Equal(13000, SingeltonBase<GameManager>.Instance.remainingTime);
	}

	[Fact]
	public void LevelTimeRunsDownOnlyInGameplayAndTimesOut()
	{
		using Play play = new Play(scene);
		GameManager game = SingeltonBase<GameManager>.Instance;
		game.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		play.Do("frames 50");
		// In the main-menu state, 50 frames leave the clock untouched.
		Assert.Equal(13000, game.remainingTime);
		game.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
		// Half a second is left: 20 frames, 0.4 s, do not run it out, but 10 more, 0.6 s in all,
		// do.
		game.AddTime(-12999.5f);
		play.Do("frames 20");
		Assert.False(Constants.timedOut);
		play.Do("frames 10");
		Assert.True(Constants.timedOut);
	}

	[Fact]
	public void UnlockBannerNamesTheAnimalFadesInAndOutAndIsRemoved()
	{
		using Play play = new Play(scene);
		// With default saved values, the banner names the Snake.
		Assert.Equal("Snake unlocked", Play.Text("AnimalUnlocked"));
		play.Do("frames 29");
		// After 29 frames, 0.58 s, the banner is fully shown; by 89 frames it is fading, and by
		// 109 frames, 2.18 s, it is destroyed.
		Assert.True(Play.Panel("LevelAnimalUnlock") >= 1);
		play.Do("frames 60");
		Assert.True(Play.Panel("LevelAnimalUnlock") < 0.9f);
		play.Do("frames 20");
		Assert.Null(Play.Find("LevelAnimalUnlock"));
	}

	[Fact]
	public void LevelCompletePanelFadesIn()
	{
		using Play play = new Play(scene);
		Assert.True(Play.Panel("LevelComplete") < 0.1f);
		play.Do("frames 25");
		// The panel fades in over about a second: between 0.2 and 0.5 at 0.5 s, and full by 1.2 s.
		Assert.InRange(Play.Panel("LevelComplete"), 0.2f, 0.5f);
		play.Do("frames 35");
		Assert.True(Play.Panel("LevelComplete") >= 1);
	}

	[Fact]
	public void JoystickAppearsWhereATouchBeginsAndGoesWhenItEnds()
	{
		using Play play = new Play(scene);
		play.Do("touch began 120 80", "frames 1");
		// The joystick copy sits at the touch's screen position, and the log line uses Vector2's
		// one-decimal format.
		Assert.Equal(new Vector3(120, 80, 0), Play.Find("Single Joystick(Clone)").transform.position);
		Assert.Contains("Position of joystick = (120.0, 80.0)", play.Output);
		play.Do("frames 5");
		// The touch is cleared after the frame that saw it, so five more frames must not add a
		// second object tagged Single Joystick.
		Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.CompareTag("Single Joystick"));
		play.Do("touch ended 120 80", "frames 1");
		Assert.Null(Play.Find("Single Joystick(Clone)"));
	}

	[Fact]
	public void WaterSpraysSteamOnTheFirstCollisionOnly()
	{
		using Play play = new Play(scene);
		play.Do("collide Water");
		// The steam appears at (0, 1, -20), and the SprayPos object is gone.
		Assert.Equal(new Vector3(0, 1, -20), Play.Find("SteamSpray(Clone)").transform.position);
		Assert.Null(Play.Find("SprayPos"));
		// The second collision comes 2 s after the first; at the check the first spray is 5.02 s
		// old, and no spray may be left at all.
		play.Do("frames 100", "collide Water", "frames 151");
		Assert.Null(Play.Find("SteamSpray(Clone)"));
	}

	[Fact]
	public void FinishedParticlesRemoveTheirHolder()
	{
		using Play play = new Play(scene);
		play.Do("frames 90");
		Assert.NotNull(Play.Find("Dust"));
		play.Do("frames 20");
		// The Dust holder is still present at 1.8 s and removed by 2.2 s.
		Assert.Null(Play.Find("Dust"));
	}

	[Fact]
	public void HighlightRingShowsOnlyNearThePlayer()
	{
		using Play play = new Play(scene);
		Renderer ring = Play.Get<Renderer>("HighlightCircle");
		Assert.False(ring.enabled);
		play.Do("move Player 0 0 6", "frames 1");
		Assert.True(ring.enabled);
		play.Do("move Player 0 0 -6", "frames 1");
		Assert.False(ring.enabled);
	}

	[Fact]
	public void BillboardsFaceTheCamera()
	{
		using Play play = new Play(scene);
		play.Do("move Main Camera 5 3 -5", "frames 1");
		Transform signpost = Play.Find("Signpost").transform, billboard = Play.Find("Billboard").transform;
		// Each check compares the object's world forward with the unit direction expected toward
		// the camera, allowing 1e-3 for float error; the billboard's expected direction has no y,
		// so it stays upright.
		Assert.True((signpost.rotation * Vector3.forward - new Vector3(0, 3, -10).normalized).magnitude < 1e-3f);
		Assert.True((billboard.rotation * Vector3.forward - new Vector3(10, 0, -10).normalized).magnitude < 1e-3f);
	}

	[Fact]
	public void SpinAndTextureScrollFollowGameTime()
	{
		using Play play = new Play(scene);
		play.Do("frames 50");
		// One second of game time puts the windmill's yaw near 91.8 degrees and the river
		// texture's x offset near 1.02.
		Assert.InRange(Play.Find("Windmill").transform.rotation.eulerAngles.y, 91.7f, 91.9f);
		Assert.InRange(Play.Get<Renderer>("River").material.GetTextureOffset("_MainTex").x, 1.01f, 1.03f);
	}

	[Fact]
	public void TextFadesOutByOneHundredthEachFrameAndEachFadeOut()
	{
		using Play play = new Play(scene);
		play.Do("send FadingText FadeOut", "send FadingText FadeOut", "frames 1");
		// The material starts white with alpha 1, so 0.96, compared to four decimals, is four
		// hundredths down after two fade-outs and one frame.
		Assert.Equal(0.96f, Play.Get<Renderer>("FadingText").material.color.a, 4);
	}

	[Fact]
	public void HideHudTurnsOffTheHud()
	{
		using Play play = new Play(scene);
		GameObject hud = Play.Find("Hud");
		play.Do("send Hud hidehud");
		// The Hud is deactivated rather than destroyed, and Attack1 can then no longer be found.
		Assert.False(hud.activeSelf);
		Assert.Null(Play.Find("Attack1"));
	}
}
