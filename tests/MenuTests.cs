/*
 * Plays the menu scene through Play, each test seeding chosen PlayerPrefs values and then clicking
 * buttons and checking labels, bar sprites, UserPrefs and the PlayerPrefs.txt the game writes. A
 * purchase that cannot be afforded opens the store for a coin pack instead of charging, and
 * BillingService.answersPaid decides whether the store pays.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The jobs of the menu scene, played from the example host.
public class MenuTests
{
	/// <summary>
	/// With the menu scene Play skips its load command and only runs the first frame.
	/// </summary>
	private const string scene = Constants.SCENE_MENU;

	[Fact]
	public void AdLabelAsksForAPurchaseUnlessAdsWereRemoved()
	{
		using (Play play = new Play(scene))
		{
			Assert.Equal("Any Purchase will remove ads", Play.Text("AdLabel"));
			Assert.NotNull(Play.Find("AdLabelBackground"));
		}
		// The default save has isIgnoreAds at 0, so the prompt shows; set to 1, the label empties
		// and its background is removed.
		using (Play play = new Play(scene, ("isIgnoreAds", 1)))
		{
			Assert.Equal("", Play.Text("AdLabel"));
			Assert.Null(Play.Find("AdLabelBackground"));
		}
	}

	[Fact]
	public void CoinsLabelShowsTheSavedCoins()
	{
		using Play play = new Play(scene, ("totalCoins", 1234));
		Assert.Equal("1234", Play.Text("Coins"));
	}

	[Fact]
	public void EachEvolvePurchaseChargesThePriceItsLabelShowedAndShowsTheNextOne()
	{
		using Play play = new Play(scene, ("totalCoins", 5000), ("AttackBarCounter", 3), ("EnergyBarCounter", 3), ("HealthBarCounter", 3));
		foreach ((string button, string label, string bar) in new[] { ("btnAttacKPurchase", "AttackPrice", "Attackbar_"),
			("btnEnergyPurchase", "EnergyPrice", "Energybar_"), ("btnHealthPurchase", "HealthPrice", "Healthbar_") })
		{
			Assert.Equal("bar-fill", Play.Get<UISprite>(bar + 3).spriteName);
			Assert.Equal("bar-empty", Play.Get<UISprite>(bar + 4).spriteName);
			Assert.Equal("750", Play.Text(label));
			// Coins are read afresh for each stat because the earlier loop passes have already
			// spent some.
			int coins = UserPrefs.totalCoins;
			play.Do("click " + button);
			Assert.Equal(coins - 750, UserPrefs.totalCoins);
			Assert.Equal("bar-fill", Play.Get<UISprite>(bar + 4).spriteName);
			Assert.Equal("900", Play.Text(label));
			play.Do("click " + button);
			Assert.Equal(coins - 750 - 900, UserPrefs.totalCoins);
		}
		// 5000 - 3 × 1650 leaves 50.
		Assert.Equal(5000 - 3 * 1650, UserPrefs.totalCoins);
		Assert.Equal(UserPrefs.totalCoins.ToString(), Play.Text("EvolveCoins"));
		// Two Energy purchases take the counter from 3 to 5, and the new value is written to the
		// save file in the working folder.
		Assert.Contains("EnergyBarCounter=5", File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void EvolveOffersTheCoinPackThatCoversTheShortfall()
	{
		using (Play play = new Play(scene, ("totalCoins", 100)))
		{
			// 100 coins cannot cover a level 1 Health step, so pack 1 is offered unpaid, nothing
			// is charged and the first bar stays empty.
			play.Do("click btnHealthPurchase");
			Assert.Contains("store: " + Constants.PACKAGE_1 + " unpaid", play.Output);
			Assert.Equal(100, UserPrefs.totalCoins);
			Assert.Equal("bar-empty", Play.Get<UISprite>("Healthbar_1").spriteName);
		}
		// Between the stored price (650) and the price shown and checked (750).
		using (Play play = new Play(scene, ("totalCoins", 700), ("AttackBarCounter", 3)))
		{
			play.Do("click btnAttacKPurchase");
			Assert.Contains("store: " + Constants.PACKAGE_1 + " unpaid", play.Output);
			Assert.Equal(700, UserPrefs.totalCoins);
		}
	}

	[Fact]
	public void AFullEvolveStatHidesItsButton()
	{
		using Play play = new Play(scene, ("totalCoins", 5000), ("EnergyBarCounter", 9));
		// At level 9 the last step costs 2700, leaving 2300 of 5000.
		Assert.Equal("2700", Play.Text("EnergyPrice"));
		play.Do("click btnEnergyPurchase");
		Assert.Equal(2300, UserPrefs.totalCoins);
		Assert.Equal("bar-fill", Play.Get<UISprite>("Energybar_10").spriteName);
		Assert.Null(Play.Find("btnEnergyPurchase/Background"));
		Assert.Null(Play.Find("EnergyPrice"));
		// Once the button's background is gone, a second click is reported as untouchable and
		// charges nothing.
		play.Do("click btnEnergyPurchase");
		Assert.Contains("btnEnergyPurchase cannot be touched", play.Output);
		Assert.Equal(2300, UserPrefs.totalCoins);
	}

	[Theory]
	[InlineData("EvolveMenu")]
	[InlineData("FamilyMenu")]
	public void BackClosesTheMenuAndStartsTheMainMenu(string menu)
	{
		using Play play = new Play(scene);
		play.Do("click " + menu + "/btnBack");
		Assert.Null(Play.Find(menu));
		// The "(Clone)" suffix shows the main menu was instantiated when Back was pressed.
		Assert.NotNull(Play.Find("MainMenu(Clone)"));
	}

	[Fact]
	public void FamilyMenuUnlocksACompanionAndLevelsItUp()
	{
		using Play play = new Play(scene, ("totalCoins", 1325));
		Assert.Equal("1200", Play.Text("Family1Price"));
		Assert.Null(Play.Find("family1Bars"));
		play.Do("click btnFamily1Purchase");
		Assert.Equal(125, UserPrefs.totalCoins);
		Assert.True(UserPrefs.supportAnimal1);
		Assert.Null(Play.Find("Family1Unlock"));
		Assert.Equal("bar-fill", Play.Get<UISprite>("Family1bar_1").spriteName);
		Assert.Equal("100", Play.Text("Family1Price"));
		play.Do("click btnFamily1Purchase");
		Assert.Equal(25, UserPrefs.totalCoins);
		Assert.Equal("bar-fill", Play.Get<UISprite>("Family1bar_2").spriteName);
		Assert.Equal("125", Play.Text("Family1Price"));
		Assert.Contains("Family1Counter=2", File.ReadAllText("PlayerPrefs.txt"));
		play.Do("click btnFamily1Purchase");
		Assert.Contains("store: " + Constants.PACKAGE_1 + " unpaid", play.Output);
		Assert.Equal(25, UserPrefs.totalCoins);
		Assert.Contains("supportAnimal1=1", File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void ACompanionAtLevelTenHidesItsButton()
	{
		using Play play = new Play(scene, ("totalCoins", 5000), ("supportAnimal2", 1), ("Family2Counter", 9));
		// Level 9 leaves the tenth bar empty; its 1000 price brings 5000 down to 4000 and then the
		// button's collider is disabled.
		Assert.Equal("bar-empty", Play.Get<UISprite>("Family2bar_10").spriteName);
		Assert.Equal("1000", Play.Text("Family2Price"));
		play.Do("click btnFamily2Purchase");
		Assert.Equal(4000, UserPrefs.totalCoins);
		Assert.Equal("bar-fill", Play.Get<UISprite>("Family2bar_10").spriteName);
		Assert.Null(Play.Find("btnFamily2Purchase/Background"));
		Assert.Null(Play.Find("Family2Price"));
		Assert.False(Play.Get<BoxCollider>("btnFamily2Purchase").enabled);
	}

	[Fact]
	public void CoinPacksAreCreditedOnlyWhenTheStoreAnswersPaid()
	{
		using Play play = new Play(scene, ("totalCoins", 100));
		// The store does not answer paid here, so neither coins nor the ad flag change.
		SingeltonBase<GameManager>.Instance.PurchasePackage(Constants.PACKAGE_3);
		Assert.Equal(100, UserPrefs.totalCoins);
		Assert.False(UserPrefs.isIgnoreAds);
		// The flag is static and shared by every test, so finally resets it even when a step
		// throws.
		BillingService.answersPaid = true;
		try
		{
			// 100 coins fall short of the Attack step, so pack 1 is bought from the paying store;
			// the upgrade itself is not charged, as the sum below shows.
			play.Do("click btnAttacKPurchase");
			SingeltonBase<GameManager>.Instance.PurchasePackage(Constants.PACKAGE_3);
		}
		finally
		{
			BillingService.answersPaid = false;
		}
		Assert.Equal(100 + Constants.PACKAGE_1_AMOUNT + Constants.PACKAGE_3_AMOUNT, UserPrefs.totalCoins);
		// Any paid purchase also turns ads off.
		Assert.True(UserPrefs.isIgnoreAds);
		Assert.Equal(UserPrefs.totalCoins.ToString(), Play.Text("EvolveCoins"));
		Assert.Contains("totalCoins=" + UserPrefs.totalCoins, File.ReadAllText("PlayerPrefs.txt"));
	}
}
