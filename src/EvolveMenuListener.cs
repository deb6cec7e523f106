/*
 * Runs the evolve screen's three upgrade buttons (health, attack, energy) and its back button. One
 * copy of this script sits on each button and branches on its GameObject name. Start rebuilds the
 * shared static prices in Constants from the saved bar counters in UserPrefs and fills the price
 * labels; the attack button's copy also paints every owned bar. OnClick either buys the next bar,
 * or asks GameManager for a coin package when coins fall short. Buying charges coins, bumps and
 * saves the counter, and refreshes the labels. Close tears the screen down and returns to the main
 * menu.
 */
using UnityEngine;
using System;

public class EvolveMenuListener : MonoBehaviour
{
	/// <summary>
	/// Balance label. It is refreshed after each successful purchase and by UpdateCoins.
	/// </summary>
	public UILabel Coins;
	
	public UILabel healthLabel;
	public UILabel AttackLabel;
	public UILabel EnergyLabel;
	
	/// <summary>
	/// Prefab loaded once in Start and instantiated beside the button on each successful upgrade.
	/// </summary>
	GameObject upgradeEffect;
	/// <summary>
	/// Spawn point, recomputed on each purchase from the button's position with a vertical offset
	/// that differs per button.
	/// </summary>
	Vector3 upgradeEffectPosition;
	
	void Start()
	{
		upgradeEffect = (GameObject)Resources.Load("Effects/UpgradeEffect");
		
		Coins.GetComponent<UILabel>().text = UserPrefs.totalCoins.ToString();
		
		// These prices are static and shared by every button instance, so each Start resets them
		// to 500 before summing. Without the reset, a second instance's Start would add the series
		// on top of the first one's total.
		Constants.HealthAddPrice = 500;
		Constants.AttackAddPrice = 500;
		Constants.EnergyAddPrice = 500;
		
		// Adds 50*(i-1) for each filled bar, a triangular series: with 3 bars the stored price is 500
		// + 0 + 50 + 100 = 650, and the labels show what a click checks and charges, 650 + 100 = 750.
		for(int i = 1; i <= UserPrefs.HealthBarCounter; i++)
		{
			Constants.HealthAddPrice += 50 * (i - 1);
		}
		for(int i = 1; i <= UserPrefs.AttackBarCounter; i++)
		{
			Constants.AttackAddPrice += 50 * (i - 1);
		}
		for(int i = 1; i <= UserPrefs.EnergyBarCounter; i++)
		{
			Constants.EnergyAddPrice += 50 *  (i - 1);
		}
		
		// With a counter of 0 the displayed price is 500 - 50 = 450, which is also what OnClick
		// checks and charges.
		healthLabel.GetComponent<UILabel>().text = (Constants.HealthAddPrice + 50 * (UserPrefs.HealthBarCounter - 1)).ToString();
		AttackLabel.GetComponent<UILabel>().text = (Constants.AttackAddPrice + 50 * (UserPrefs.AttackBarCounter - 1)).ToString();
		EnergyLabel.GetComponent<UILabel>().text = (Constants.EnergyAddPrice + 50 * (UserPrefs.EnergyBarCounter - 1)).ToString();
		
		// Only the attack button's copy paints the bars, so all three rows rely on that button
		// being in the scene.
		if(gameObject.name.Equals("btnAttacKPurchase"))
		{			
			// At 10 bars the button is hidden and made unclickable.
			if(UserPrefs.AttackBarCounter >= 10)
			{	
				transform.FindChild("Background").gameObject.SetActive(false);
				collider.enabled = false;
				AttackLabel.gameObject.SetActive(false);
			}
			
			for(int i = 1; i <= UserPrefs.HealthBarCounter; i++)
			{
				// Bars are found by global name lookup, so objects named Healthbar_1 up to the
				// counter must exist and be active, or Find returns null and the next line throws.
				string bar = "Healthbar_" + i;
				GameObject barIndex = GameObject.Find(bar);
				barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";
			}
			for(int i = 1; i <= UserPrefs.AttackBarCounter; i++)
			{
				string bar = "Attackbar_" + i;
				GameObject barIndex = GameObject.Find(bar);
				barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";
			}
			for(int i = 1; i <= UserPrefs.EnergyBarCounter; i++)
			{
				string bar = "Energybar_" + i;
				GameObject barIndex = GameObject.Find(bar);
				barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";
			}
		}
		
		if(gameObject.name.Equals("btnEnergyPurchase"))
		{			
			if(UserPrefs.EnergyBarCounter >= 10)
			{	
				transform.FindChild("Background").gameObject.SetActive(false);
				collider.enabled = false;
				EnergyLabel.gameObject.SetActive(false);
			}
		}
		
		if(gameObject.name.Equals("btnHealthPurchase"))
		{			
			if(UserPrefs.HealthBarCounter >= 10)
			{
				transform.FindChild("Background").gameObject.SetActive(false);
				collider.enabled = false;
				healthLabel.gameObject.SetActive(false);
			}
		}
		
	}
	/// <summary>
	/// NGUI sends OnClick to the clicked button's GameObject, and the GameObject name picks the
	/// branch, so renaming a button in the scene leaves its click doing nothing.
	/// </summary>
	void OnClick()
	{
		if(name.Equals("btnBack"))
		{
			Close();
		}
		else if(name.Equals("btnAttacKPurchase"))
		{
			// The click sound plays on every press, before the purchase check, so a refused or
			// maxed-out press still clicks.
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			// Checks the same figure the label shows: the stored price plus 50 times (counter -
			// 1).
			if(((UserPrefs.totalCoins) >= Constants.AttackAddPrice + 50 * (UserPrefs.AttackBarCounter - 1)) && UserPrefs.AttackBarCounter < 10)
			{
				upgradeEffectPosition = new Vector3(transform.position.x + 0.5f, transform.position.y + 0.012f, transform.position.z - 0.05f);
				Instantiate(upgradeEffect, upgradeEffectPosition, transform.rotation);
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UPGRADESOUND);
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Evolve::Upgrade::Attack");
				// Raises the stored price by the label's extra term, so the deduction below
				// charges exactly the shown figure. With 3 bars, the stored 650 becomes 750, 750
				// coins are taken, the counter becomes 4 and the label then reads 750 + 150 = 900.
				Constants.AttackAddPrice += 50 * (UserPrefs.AttackBarCounter - 1);
				UserPrefs.totalCoins -= Constants.AttackAddPrice;
				UserPrefs.AttackBarCounter += 1;
				// Saved before the bar sprite lookup, so the purchase is stored even if that
				// lookup then fails.
				UserPrefs.Save();
	
				
				// Uses the incremented counter, so buying the fourth bar paints Attackbar_4.
				string bar = "Attackbar_" + UserPrefs.AttackBarCounter;
				GameObject barIndex = GameObject.Find(bar);			
				barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";

				AttackLabel.GetComponent<UILabel>().text = (Constants.AttackAddPrice + 50 * (UserPrefs.AttackBarCounter - 1)).ToString();
				Coins.GetComponent<UILabel>().text = UserPrefs.totalCoins.ToString();
				
			}
			else if(((UserPrefs.totalCoins)) < Constants.AttackAddPrice + 50 * (UserPrefs.AttackBarCounter - 1))
				{					
					// The package tier is picked from the stored price minus the balance, against
					// the ascending steps 2500, 8000, 11000, 23500 and 40000. A gap above 40000
					// requests no package.
					if(Constants.AttackAddPrice - (UserPrefs.totalCoins) <= 2500)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins2500");
					}
					else if(Constants.AttackAddPrice - (UserPrefs.totalCoins) <= 8000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins8000");
					}
					else if(Constants.AttackAddPrice - (UserPrefs.totalCoins) <= 11000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins11000");
					}
					else if(Constants.AttackAddPrice - (UserPrefs.totalCoins) <= 23500)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins23500");
					}
					else if(Constants.AttackAddPrice - (UserPrefs.totalCoins) <= 40000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins40000");
					}
				}
				else if(UserPrefs.AttackBarCounter >= 9)
				{
					transform.FindChild("Background").gameObject.SetActive(false);
					collider.enabled = false;
					AttackLabel.gameObject.SetActive(false);
				}
				// Runs after every outcome, so the button also hides right after the purchase that
				// brings the counter to 10.
				if(UserPrefs.AttackBarCounter >= 10)
					{
						transform.FindChild("Background").gameObject.SetActive(false);
						collider.enabled = false;
						
						AttackLabel.gameObject.SetActive(false);
					}
		}
		else if(name.Equals("btnEnergyPurchase"))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			// Same flow as the attack branch, except the stored price is raised and the analytics
			// event logged before the effect spawns.
			if(((UserPrefs.totalCoins)) >= (Constants.EnergyAddPrice + 50 * (UserPrefs.EnergyBarCounter - 1)) && UserPrefs.EnergyBarCounter < 10)
			{
				Constants.EnergyAddPrice += 50 * (UserPrefs.EnergyBarCounter - 1);
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Evolve::Upgrade::Energy");
				upgradeEffectPosition = new Vector3(transform.position.x + 0.5f, transform.position.y - 0.002f, transform.position.z - 0.05f);
				Instantiate(upgradeEffect, upgradeEffectPosition, transform.rotation);
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UPGRADESOUND);
				// The stored price was raised just above, so this charges the figure the label
				// showed before the click.
				UserPrefs.totalCoins -= Constants.EnergyAddPrice;
				UserPrefs.EnergyBarCounter += 1;
				UserPrefs.Save();

				string bar = "Energybar_" + UserPrefs.EnergyBarCounter;
				GameObject barIndex = GameObject.Find(bar);			
				barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";

				EnergyLabel.GetComponent<UILabel>().text = (Constants.EnergyAddPrice + 50 * (UserPrefs.EnergyBarCounter - 1)).ToString();
				Coins.GetComponent<UILabel>().text = UserPrefs.totalCoins.ToString();
			}
			else if(((UserPrefs.totalCoins)) < Constants.EnergyAddPrice + 50 * (UserPrefs.EnergyBarCounter - 1))
				{
					// Same tier choice as the attack branch, using the stored energy price minus
					// the balance.
					if(Constants.EnergyAddPrice - (UserPrefs.totalCoins) <= 2500)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins2500");
					}
					else if(Constants.EnergyAddPrice - (UserPrefs.totalCoins) <= 8000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins8000");
					}
					else if(Constants.EnergyAddPrice - (UserPrefs.totalCoins) <= 11000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins11000");
					}
					else if(Constants.EnergyAddPrice - (UserPrefs.totalCoins) <= 23500)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins23500");
					}
					else if(Constants.EnergyAddPrice - (UserPrefs.totalCoins) <= 40000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins40000");
					}
				}
				else if(UserPrefs.EnergyBarCounter >= 9)
				{						
					transform.FindChild("Background").gameObject.SetActive(false);
					collider.enabled = false;
					EnergyLabel.gameObject.SetActive(false);
				}
				if(UserPrefs.EnergyBarCounter >= 10)
					{
						transform.FindChild("Background").gameObject.SetActive(false);
						collider.enabled = false;
						EnergyLabel.gameObject.SetActive(false);
					}
		}
		else if(name.Equals("btnHealthPurchase"))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			
			// Same rule as the other two branches: coins must cover the label's price and fewer
			// than 10 bars may be owned.
			if(((UserPrefs.totalCoins)) >= (Constants.HealthAddPrice + 50 * (UserPrefs.HealthBarCounter - 1)) && UserPrefs.HealthBarCounter < 10)
			{
				upgradeEffectPosition = new Vector3(transform.position.x + 0.5f, transform.position.y - 0.005f, transform.position.z - 0.05f);
				Instantiate(upgradeEffect, upgradeEffectPosition, transform.rotation);
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UPGRADESOUND);
				// Must run before the deduction, so the charge equals the price the label showed.
				Constants.HealthAddPrice += 50 * (UserPrefs.HealthBarCounter - 1);
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Evolve::Upgrade::Health");
			
				UserPrefs.totalCoins -= Constants.HealthAddPrice;
				UserPrefs.HealthBarCounter += 1;				
				UserPrefs.Save();
		
			
				string bar = "Healthbar_" + UserPrefs.HealthBarCounter;
				GameObject barIndex = GameObject.Find(bar);
				barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";

				// Shows the next price from the new counter, mirroring the formula used in the
				// check.
				healthLabel.GetComponent<UILabel>().text = (Constants.HealthAddPrice + 50 * (UserPrefs.HealthBarCounter - 1)).ToString();		
				Coins.GetComponent<UILabel>().text = UserPrefs.totalCoins.ToString();
			}
			else if(((UserPrefs.totalCoins)) < Constants.HealthAddPrice + 50 * (UserPrefs.HealthBarCounter - 1))
				{
					// Tier chosen from the stored health price minus the balance; a gap above
					// 40000 buys nothing.
					if(Constants.HealthAddPrice - (UserPrefs.totalCoins) <= 2500)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins2500");
					}
					else if(Constants.HealthAddPrice - (UserPrefs.totalCoins) <= 8000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins8000");
					}
					else if(Constants.HealthAddPrice - (UserPrefs.totalCoins) <= 11000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins11000");
					}
					else if(Constants.HealthAddPrice - (UserPrefs.totalCoins) <= 23500)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins23500");
					}
					else if(Constants.HealthAddPrice - (UserPrefs.totalCoins) <= 40000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins40000");
					}
				}
				else if(UserPrefs.HealthBarCounter >= 9)
				{
					transform.FindChild("Background").gameObject.SetActive(false);
					collider.enabled = false;
					healthLabel.gameObject.SetActive(false);
				}
				// Also hides the button right after the purchase that fills the tenth bar.
				if(UserPrefs.HealthBarCounter >= 10)
					{						
						transform.FindChild("Background").gameObject.SetActive(false);
						collider.enabled = false;
						healthLabel.gameObject.SetActive(false);
					}
		}
	}

	
	public void Close()
	{
		// Destroys the whole menu found by its tag, not just this button, so every listener on the
		// screen goes with it. Unloading afterwards frees assets that only the destroyed menu
		// referenced.
		Destroy(GameObject.FindGameObjectWithTag("EvolveMenu"));
		Resources.UnloadUnusedAssets();
		// Sets the click sound and the main-menu game state in one call, before MenuManager
		// rebuilds the start menu.
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		SingeltonBase<MenuManager>.Instance.StartMenu();
	}
	
	/// <summary>
	/// Public so other code can refresh the coin label. Nothing in this class calls it, and with no
	/// Update loop the label otherwise changes only on purchases made here.
	/// </summary>
	public void UpdateCoins()
	{
		Coins.GetComponent<UILabel>().text = UserPrefs.totalCoins.ToString();
	}

}
