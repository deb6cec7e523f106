/*
 * Builds either of the game's two scenes from code, creating GameObjects with the names, tags,
 * parents and components that the game's scripts look for, and setting their Inspector fields
 * directly. Build picks the scene by name. Every object comes from Make, and Button, Label, Panel,
 * Prey, Placed and Bars each add a fixed set of components on top of it. The gameplay scene holds
 * the managers, camera, player, HUD, prey and edible objects. The menu scene holds the evolve and
 * family menus, and every listener in one menu shares the same label objects.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds the game's two scenes in code, with the names, tags, components and Inspector fields that the
/// scripts look up. The art is missing: nothing here is drawn.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The name is compared with the Constants scene names. Any other name only prints a message,
	/// and the scene stays empty.
	/// </summary>
	public static void Build(string scene)
	{
		if (scene == Constants.SCENE_EPISODE1)
			BuildGameplay();
		else if (scene == Constants.SCENE_MENU)
			BuildMenu();
		else
			Console.WriteLine("no scene " + scene);
	}

	/// <summary>
	/// The parent is set before localPosition, so the position is relative to the parent, or to the
	/// world for a root object. The tag is set only when one is given.
	/// </summary>
	private static GameObject Make(string name, GameObject parent = null, string tag = null, Vector3 position = default)
	{
		GameObject go = new GameObject(name);
		if (tag != null)
			go.tag = tag;
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		return go;
	}

	/// <summary>
	/// The BoxCollider starts enabled, so Host.Reach lets touches through to the button. The
	/// Background child carries the "button" sprite.
	/// </summary>
	private static GameObject Button(string name, GameObject parent, string tag = null)
	{
		GameObject button = Make(name, parent, tag);
		button.AddComponent<BoxCollider>();
		Make("Background", button).AddComponent<UISprite>().spriteName = "button";
		return button;
	}

	/// <summary>
	/// Returns the UILabel rather than its GameObject. Callers that need the object use
	/// .gameObject.
	/// </summary>
	private static UILabel Label(string name, GameObject parent, string text = "", string tag = null)
	{
		UILabel label = Make(name, parent, tag).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Passing an alpha of 0 creates a panel that starts invisible but still active, as
	/// CoinsWonPanel, XPWonPanel and SpecialQuest do.
	/// </summary>
	private static UIPanel Panel(string name, GameObject parent, float alpha = 1f, string tag = null)
	{
		UIPanel panel = Make(name, parent, tag).AddComponent<UIPanel>();
		panel.alpha = alpha;
		return panel;
	}

	private static void BuildGameplay()
	{
		// QuestManager finds ExperienceManager through the "Manager" tag, so these three managers
		// share the one tagged object.
		GameObject manager = Make("Manager", tag: "Manager");
		manager.AddComponent<ExperienceManager>();
		manager.AddComponent<HealthManager>();
		manager.AddComponent<SpawnManager>();
		GameObject mainCamera = Make("Main Camera", tag: "MainCamera", position: new Vector3(0, 8, -12));
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<QuestManager>();
		GameObject player = Make("Player", tag: "Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<Animator>();
		player.AddComponent<PlayerController>();

		// The HUD hangs far above the ground, out of the prey's way.
		GameObject hud = Make("Hud", tag: "Hud", position: new Vector3(0, 1000, 0));
		hud.AddComponent<HideHud>();
		// ExperienceManager and PlayerController find the EventHandler through the "Attack" tag,
		// so only Attack1 may carry that tag.
		Button("Attack1", hud, "Attack").AddComponent<EventHandler>();
		// The eat and reset buttons' handlers start disabled, and the next lines do the same for
		// ResetButton, which also gets PauseResume.
		Button("EatButton", hud).AddComponent<EventHandler>().enabled = false;
		GameObject resetButton = Button("ResetButton", hud);
		resetButton.AddComponent<EventHandler>().enabled = false;
		resetButton.AddComponent<PauseResume>();
		Panel("EatButtonPanel", hud, tag: "EatButtonPanel");
		foreach (string bar in new[] { "EatProgressBar", "EnergyBar", "HungerBar", "HealthBar", "ExperienceBar" })
			Make(bar, hud, bar).AddComponent<UISlider>();
		Panel("HealthPanel", hud, tag: "HealthPanel");
		Label("LevelNumber", hud, tag: "LevelNumber");
		Label("ExperiencePercentage", hud, tag: "ExperiencePercentage");
		Button("RunToggle", hud, "RunToggle").AddComponent<UICheckbox>();
		Make("StinkBombEnable", hud, "StinkBombEnable");
		// CoinsWon and XPWon sit inside zero-alpha panels, so they start hidden.
		Label("CoinsWon", Panel("CoinsWonPanel", hud, 0).gameObject);
		Label("XPWon", Panel("XPWonPanel", hud, 0).gameObject);
		// The overlay is pure red but fully transparent until its alpha is raised.
		Make("BloodyScreen", hud).AddComponent<GUITexture>().color = new Color(1, 0, 0, 0);
		BuildQuestPanel(hud);

		// The facing is a Y rotation in degrees. The prey stand 50 units from the origin along the
		// axes.
		Prey("Rat", new Vector3(0, 0, 50), 0);
		Prey("Hare", new Vector3(50, 0, 0), 90);
		Prey("Sheep", new Vector3(-50, 0, 0), 0);
		Placed<CarrionController>("Carrion", new Vector3(0, 0, -50));
		Placed<HoneyCombController>("BeeHive", new Vector3(30, 0, -30));
		Placed<HoneyCombController>("HoneyComb", new Vector3(-30, 0, -30));
		// The tree stands at x 58, 8 units beyond the hare at x 50.
		Make("Tree", tag: "Tree", position: new Vector3(58, 0, 0)).AddComponent<BoxCollider>();
		GameObject water = Placed<WaterEffect>("Water", new Vector3(0, 0, -20)).gameObject;
		// SprayPos is a child placed one unit above the water.
		Make("SprayPos", water, position: new Vector3(0, 1, 0));

		GameObject tutorial = Make("Tutorial", hud, "Tutorial");
		UILabel challengeText = Label("ChallengeText", tutorial);
		foreach (string button in new[] { "CloseBtn", "AcceptBtn", "RejectBtn" })
			Button(button, tutorial).AddComponent<TotorialListener>().challengeText = challengeText;
		GameObject unlock = Make("LevelAnimalUnlock", hud, "LevelAnimalUnlock");
		unlock.AddComponent<UIPanel>();
		unlock.AddComponent<AnimalUnlockFade>().Animal = Label("AnimalUnlocked", unlock);
		GameObject levelComplete = Make("LevelComplete", hud);
		levelComplete.AddComponent<UIPanel>();
		levelComplete.AddComponent<LevelCompleteFade>();

		GameObject highlight = Make("HighlightCircle", position: new Vector3(0, 0, 15));
		highlight.AddComponent<MeshRenderer>();
		highlight.AddComponent<HighlightCircleController>();
		Make("Signpost", position: new Vector3(5, 0, 5)).AddComponent<LookAtBehaviour>();
		Make("Billboard", position: new Vector3(-5, 0, 5)).AddComponent<LookAtCameraBehaviour>();
		Make("Windmill", position: new Vector3(10, 0, 10)).AddComponent<RotateBehaviour>().RotationAmount = new Vector3(0, 90, 0);
		GameObject river = Make("River", position: new Vector3(-10, 0, 10));
		river.AddComponent<MeshRenderer>();
		river.AddComponent<ScrollBehaviour>();
		// Dust is a root object, and DustParticles is its child carrying the 2-second particle
		// system.
		GameObject dust = Make("DustParticles", Make("Dust", position: new Vector3(10, 0, -10)));
		dust.AddComponent<ParticleSystem>().duration = 2;
		dust.AddComponent<DestroyParticles>();
		Make("JoystickSpawner").AddComponent<JoyStickInsantiate>();
		GameObject fadingText = Make("FadingText", position: new Vector3(0, 2, 5));
		fadingText.AddComponent<MeshRenderer>();
		fadingText.AddComponent<fadeOutText>();
	}

	private static void BuildQuestPanel(GameObject hud)
	{
		// Creates three target slots, Target1 to Target3, and assigns slot 0 to the _1 fields,
		// slot 1 to _2 and slot 2 to _3.
		GameObject questPanel = Make("QuestPanel", hud);
		questPanel.AddComponent<UIPanel>();
		QuestUIListener quest = questPanel.AddComponent<QuestUIListener>();
		UIPanel[] panels = new UIPanel[3];
		UIFilledSprite[] images = new UIFilledSprite[3];
		UILabel[] counts = new UILabel[3];
		for (int i = 0; i < 3; i++)
		{
			panels[i] = Panel("Target" + (i + 1), questPanel);
			images[i] = Make("TargetImage" + (i + 1), panels[i].gameObject).AddComponent<UIFilledSprite>();
			counts[i] = Label("TargetCount" + (i + 1), panels[i].gameObject);
		}
		(quest.panel_1, quest.panel_2, quest.panel_3) = (panels[0], panels[1], panels[2]);
		(quest.image_1, quest.image_2, quest.image_3) = (images[0], images[1], images[2]);
		(quest.lbl_1, quest.lbl_2, quest.lbl_3) = (counts[0], counts[1], counts[2]);
		quest.lbl_reward = Label("Reward", questPanel);
		quest.lbl_questNumber = Label("QuestNumber", questPanel);
		quest.panel_specialQuest = Panel("SpecialQuest", questPanel, 0);
		quest.lbl_specialQuest = Label("SpecialQuestText", quest.panel_specialQuest.gameObject);
		// NextQuest gets its panel and label first and is then deactivated on the last line, so
		// Host.Find reports it as missing until something activates it.
		quest.panel_nextQuest = Make("NextQuest", questPanel);
		quest.panel_nextQuest.AddComponent<UIPanel>();
		quest.lbl_nextQuest = Label("NextQuestText", quest.panel_nextQuest, "New quest!");
		quest.panel_nextQuest.SetActive(false);
	}

	/// <summary>
	/// HealthManager reaches the AnimalHealth child through GetComponentInChildren, both for the
	/// slider hits take from and for the panel it hides. The child sits 2 units above the prey.
	/// </summary>
	private static void Prey(string name, Vector3 position, float facing)
	{
		GameObject prey = Make(name, position: position);
		prey.transform.rotation = Quaternion.Euler(0, facing, 0);
		prey.AddComponent<Animator>();
		prey.AddComponent<CharacterController>();
		prey.AddComponent<Type3NPCAnimalController>();
		GameObject healthBar = Make("AnimalHealth", prey, position: new Vector3(0, 2, 0));
		healthBar.AddComponent<UIPanel>();
		Make("AnimalHealthSlider", healthBar).AddComponent<UISlider>();
	}

	/// <summary>
	/// Returns the added component, so callers can use .gameObject for the object itself.
	/// </summary>
	private static T Placed<T>(string name, Vector3 position) where T : MonoBehaviour
	{
		GameObject placed = Make(name, position: position);
		placed.AddComponent<BoxCollider>();
		return placed.AddComponent<T>();
	}

	private static void BuildMenu()
	{
		// The background is a separate root object, not the label's parent. Both are handed to
		// LoadingMenuAdLabel.
		GameObject adBackground = Make("AdLabelBackground");
		GameObject ad = Make("AdLabel");
		UILabel adText = ad.AddComponent<UILabel>();
		LoadingMenuAdLabel adLabel = ad.AddComponent<LoadingMenuAdLabel>();
		(adLabel.AdText, adLabel.labelBG) = (adText, adBackground);
		Label("Coins", null).gameObject.AddComponent<UpdateCoins>();

		GameObject evolve = Make("EvolveMenu", tag: "EvolveMenu");
		UILabel evolveCoins = Label("EvolveCoins", evolve);
		UILabel healthPrice = Label("HealthPrice", evolve);
		UILabel attackPrice = Label("AttackPrice", evolve);
		UILabel energyPrice = Label("EnergyPrice", evolve);
		// Each button gets its own listener, but all four share the same four labels. Both menus
		// have a btnBack, so a path such as EvolveMenu/btnBack tells them apart.
		foreach (string button in new[] { "btnAttacKPurchase", "btnEnergyPurchase", "btnHealthPurchase", "btnBack" })
		{
			EvolveMenuListener listener = Button(button, evolve).AddComponent<EvolveMenuListener>();
			(listener.Coins, listener.healthLabel, listener.AttackLabel, listener.EnergyLabel) = (evolveCoins, healthPrice, attackPrice, energyPrice);
		}
		Bars(evolve, Constants.HealthBarName);
		Bars(evolve, Constants.AttackBarName);
		Bars(evolve, Constants.EnergyBarName);

		GameObject family = Make("FamilyMenu", tag: "FamilyMenu");
		UILabel familyCoins = Label("FamilyCoins", family);
		UILabel family1Price = Label("Family1Price", family);
		UILabel family2Price = Label("Family2Price", family);
		UILabel family1Unlock = Label("Family1Unlock", family, "Unlock");
		UILabel family2Unlock = Label("Family2Unlock", family, "Unlock");
		UILabel family1Description = Label("Family1Description", family, "Fights beside you");
		UILabel family2Description = Label("Family2Description", family, "Fights beside you");
		// The family bars live under their own container objects, which are handed to the family
		// listeners.
		GameObject family1Bars = Make("family1Bars", family);
		GameObject family2Bars = Make("family2Bars", family);
		Bars(family1Bars, Constants.Family1BarName);
		Bars(family2Bars, Constants.Family2BarName);
		foreach (string button in new[] { "btnFamily1Purchase", "btnFamily2Purchase", "btnBack" })
		{
			FamilyMenuListener listener = Button(button, family).AddComponent<FamilyMenuListener>();
			(listener.Coins, listener.family1PriceLabel, listener.family2PriceLabel) = (familyCoins, family1Price, family2Price);
			(listener.family1UnlockLabel, listener.family2UnlockLabel) = (family1Unlock, family2Unlock);
			(listener.family1LabelDescription, listener.family2LabelDescription) = (family1Description, family2Description);
			(listener.family1Bars, listener.family2Bars) = (family1Bars, family2Bars);
		}
	}

	/// <summary>
	/// Names the bars from 1 through totalNumOfBars: with 3 bars and the name X, this creates X1,
	/// X2 and X3, each showing "bar-empty".
	/// </summary>
	private static void Bars(GameObject parent, string barName)
	{
		for (int i = 1; i <= Constants.totalNumOfBars; i++)
			Make(barName + i, parent).AddComponent<UISprite>().spriteName = "bar-empty";
	}
}
