/*
 * Runs the family screen, where two companion members are unlocked for a flat price and then
 * upgraded bar by bar up to ten. One copy of this script sits on each purchase button and on the
 * back button, each branching on its GameObject name. Start on the first member's button rebuilds
 * both static prices in Constants from UserPrefs and sets every label and bar for both members;
 * the second member's button only hides itself when full. OnClick unlocks or upgrades, charging
 * coins and saving UserPrefs, or asks GameManager for a coin package when the balance falls short.
 * Update keeps the coin label in step with the balance every frame.
 */
using UnityEngine;

public class FamilyMenuListener : MonoBehaviour
{
	public UILabel Coins;
	public UILabel family1PriceLabel;
	public UILabel family2PriceLabel;
	
	public UILabel family1UnlockLabel;
	public UILabel family2UnlockLabel;
	
	public UILabel family1LabelDescription;
	public UILabel family2LabelDescription;
	
	/// <summary>
	/// Bar row root, hidden while the member is locked and shown once it is unlocked.
	/// </summary>
	public GameObject family1Bars;
	public GameObject family2Bars;
	
	GameObject upgradeEffect;
	Vector3 upgradeEffectPosition;
	
	int family1UpgradePrice, family2UpgradePrice;

	void Start()
	{
		// Prefab instantiated beside the button after each unlock or upgrade.
		upgradeEffect = (GameObject)Resources.Load("Effects/UpgradeEffect");
		
		Coins.GetComponent<UILabel>().text = UserPrefs.totalCoins.ToString();
		
		// Both members' sections are set up from this one button, so the second member's rows keep
		// their scene defaults if this button is absent.
		if(gameObject.name.Equals("btnFamily1Purchase"))
		{
			if(!(UserPrefs.supportAnimal1))
			{
				// Locked member: the price is the flat unlock cost, and the description and bars
				// stay hidden until OnClick unlocks it.
				Constants.Family1AddPrice = 1200;
				
				family1LabelDescription.gameObject.SetActive(false);
				family1Bars.SetActive(false);
				
				family1PriceLabel.GetComponent<UILabel>().text = Constants.Family1AddPrice.ToString();				
			}
			else
			{
				// Unlocked member: base 100 plus 25 times (i - 1) per owned bar. So 3 bars give
				// 100 + 0 + 25 + 50 = 175, the same value OnClick reaches by adding after each
				// purchase.
				Constants.Family1AddPrice = 100;
				for(int i = 1; i <= UserPrefs.Family1Counter; i++)
				{
					Constants.Family1AddPrice += 25 * (i - 1);
				}
				family1LabelDescription.gameObject.SetActive(true);
				family1Bars.SetActive(true);
				family1UnlockLabel.gameObject.SetActive(false);
				family1PriceLabel.GetComponent<UILabel>().text = Constants.Family1AddPrice.ToString();
				
				for(int i = 1; i <= UserPrefs.Family1Counter; i++)
				{
					// Bars are found by global name, so Family1bar_1 up to the counter must exist
					// and be active once family1Bars is shown.
					string bar = "Family1bar_" + i;
					GameObject barIndex = GameObject.Find(bar);
					barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";
				}
				if(UserPrefs.Family1Counter > 9)
				{
					string bar = "Family1bar_" + 10;
					GameObject barIndex = GameObject.Find(bar);
					barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";
				}
				if(UserPrefs.Family1Counter > 9 && gameObject.name == "btnFamily1Purchase")
				{
					// A full row hides the button's background, collider and price label, so no
					// further click reaches OnClick.
					transform.FindChild("Background").gameObject.SetActive(false);
					collider.enabled = false;
					family1PriceLabel.gameObject.SetActive(false);
				}
			}
			
			if(!(UserPrefs.supportAnimal2))
			{
				Constants.Family2AddPrice = 1200;
				
				family2LabelDescription.gameObject.SetActive(false);
				family2Bars.SetActive(false);
				
				family2PriceLabel.GetComponent<UILabel>().text = Constants.Family2AddPrice.ToString();
			}
			else
			{
				// Same price series as the first member, rebuilt from the second member's own
				// counter.
				Constants.Family2AddPrice = 100;
				for(int i = 1; i <= UserPrefs.Family2Counter; i++)
				{
					Constants.Family2AddPrice += 25 * (i - 1);
				}
				family2LabelDescription.gameObject.SetActive(true);
				family2Bars.SetActive(true);
				family2UnlockLabel.gameObject.SetActive(false);
				family2PriceLabel.GetComponent<UILabel>().text = Constants.Family2AddPrice.ToString();
				
				for(int i = 1; i <= UserPrefs.Family2Counter; i++)
				{
					string bar = "Family2bar_" + i;
					GameObject barIndex = GameObject.Find(bar);
					barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";
				}
				if(UserPrefs.Family2Counter > 9)
				{
					string bar = "Family2bar_" + 10;
					GameObject barIndex = GameObject.Find(bar);
					barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";
				}
				if(UserPrefs.Family2Counter >= 9 && gameObject.name == "btnFamily2Purchase")
				{
					transform.FindChild("Background").gameObject.SetActive(false);
					collider.enabled = false;
					family2PriceLabel.gameObject.SetActive(false);
				}
				UserPrefs.Save();
			}						
		}		
		// The second member's button runs only this check; all its labels and bars come from the
		// first button's Start.
		if(gameObject.name.Equals("btnFamily2Purchase"))
		{
			if(UserPrefs.Family2Counter >= 10)
			{
				transform.FindChild("Background").gameObject.SetActive(false);
				collider.enabled = false;
				family2PriceLabel.gameObject.SetActive(false);
			}	
		}		
	}
	
	/// <summary>
	/// Polls the balance every frame, so coins changed anywhere show without a call to UpdateCoins.
	/// </summary>
	void Update()
	{
		Coins.GetComponent<UILabel>().text = UserPrefs.totalCoins.ToString();
	}
	
	void OnClick()
	{
		if(name.Equals("btnBack"))
		{
			Close();
		}
		else if(name.Equals("btnFamily1Purchase"))
		{
			// The click sound plays on every press, whatever the outcome.
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			if(!UserPrefs.supportAnimal1)
				{					
					// Unlock path: compares the balance against the flat price set in Start and
					// charges it.
					if((UserPrefs.totalCoins) >= Constants.Family1AddPrice)
					{
						upgradeEffectPosition = new Vector3(transform.position.x + 0.5f, transform.position.y + 0.03f, transform.position.z - 0.05f);
						Instantiate(upgradeEffect, upgradeEffectPosition, transform.rotation);
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UPGRADESOUND);
						SingeltonBase<GAManager>.Instance.LogDesignEvent("Family::Unlock::Member1");
						
						UserPrefs.totalCoins -= Constants.Family1AddPrice;
						UserPrefs.supportAnimal1 = true;
						UserPrefs.Save();
						
						// Unlocking also counts as the first bar: the price drops to 100, the
						// counter rises by one and that bar is painted. A member unlocked from 0
						// therefore shows one filled bar, with 100 as the next price.
						Constants.Family1AddPrice = 100;
						family1LabelDescription.gameObject.SetActive(true);
						family1Bars.SetActive(true);
						family1UnlockLabel.gameObject.SetActive(false);
						
						UserPrefs.Family1Counter += 1;
						UserPrefs.Save();
						
						string bar = "Family1bar_" + UserPrefs.Family1Counter;
						GameObject barIndex = GameObject.Find(bar);			
						barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";
	
						family1PriceLabel.GetComponent<UILabel>().text = Constants.Family1AddPrice.ToString();
					}
					else if(Constants.Family1AddPrice <= 2500)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins2500");
					}
					else if(Constants.Family1AddPrice <= 8000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins8000");
					}
					else if(Constants.Family1AddPrice <= 11000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins11000");
					}
					else if(Constants.Family1AddPrice <= 23500)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins23500");
					}
					else if(Constants.Family1AddPrice <= 40000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins40000");
					}
				}
			else if(((UserPrefs.totalCoins) >= Constants.Family1AddPrice) && UserPrefs.Family1Counter <= 10)
			{
				upgradeEffectPosition = new Vector3(transform.position.x + 0.5f, transform.position.y + 0.03f, transform.position.z - 0.05f);
				Instantiate(upgradeEffect, upgradeEffectPosition, transform.rotation);
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UPGRADESOUND);
				
				UserPrefs.totalCoins -= Constants.Family1AddPrice;
				
				// Paints the bar about to be bought, counter + 1, before the counter itself is
				// incremented.
				if(UserPrefs.Family1Counter < 10)
				{
					string bar = "Family1bar_" + (UserPrefs.Family1Counter + 1);
					GameObject barIndex = GameObject.Find(bar);			
					barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";
				}
				
				// A counter of 9 means this purchase fills the tenth bar, so the button is hidden
				// now.
				if(UserPrefs.Family1Counter == 9)
				{
					transform.FindChild("Background").gameObject.SetActive(false);
					collider.enabled = false;
					family1PriceLabel.gameObject.SetActive(false);
				}		
				UserPrefs.Family1Counter += 1;
				UserPrefs.Save();
				
				// The price grows by 25 times the new counter minus one. Buying the fourth bar at
				// 175 makes the counter 4 and the next price 175 + 75 = 250.
				Constants.Family1AddPrice += 25 * (UserPrefs.Family1Counter - 1);
				family1PriceLabel.GetComponent<UILabel>().text = Constants.Family1AddPrice.ToString();
			}
			else if(UserPrefs.Family1Counter >= 10)
			{
				transform.FindChild("Background").gameObject.SetActive(false);
				collider.enabled = false;
				family1PriceLabel.gameObject.SetActive(false);
			}
			else if(Constants.Family1AddPrice <= 2500)
			{
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins2500");
			}
			else if(Constants.Family1AddPrice <= 8000)
			{
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins8000");
			}
			else if(Constants.Family1AddPrice <= 11000)
			{
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins11000");
			}
			else if(Constants.Family1AddPrice <= 23500)
			{
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins23500");
			}
			else if(Constants.Family1AddPrice <= 40000)
			{
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins40000");
			}
		}
		else if(name.Equals("btnFamily2Purchase"))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			if(!UserPrefs.supportAnimal2)
				{	
					if((UserPrefs.totalCoins) >= Constants.Family2AddPrice)
					{
						// Spawns the effect half a unit right of and slightly below this button.
						upgradeEffectPosition = new Vector3(transform.position.x + 0.5f, transform.position.y -0.01f, transform.position.z - 0.05f);
						Instantiate(upgradeEffect, upgradeEffectPosition, transform.rotation);
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UPGRADESOUND);
						SingeltonBase<GAManager>.Instance.LogDesignEvent("Family::Unlock::Member2");
						
						UserPrefs.totalCoins -= Constants.Family2AddPrice;		
						UserPrefs.supportAnimal2 = true;		
						UserPrefs.Save();			
						Constants.Family2AddPrice = 100;

						family2LabelDescription.gameObject.SetActive(true);
						family2Bars.SetActive(true);	
						family2UnlockLabel.gameObject.SetActive(false);
						
						// As with the first member, unlocking fills the first bar and sets the
						// next price to 100.
						UserPrefs.Family2Counter += 1;
						UserPrefs.Save();
						
						string bar = "Family2bar_" + UserPrefs.Family2Counter;
						GameObject barIndex = GameObject.Find(bar);			
						barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";
						
						
						family2PriceLabel.GetComponent<UILabel>().text = Constants.Family2AddPrice.ToString();

					}
					else if(Constants.Family2AddPrice <= 2500)
					{
						// The locked price alone picks the tier, as in the first member's unlock
						// path.
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins2500");
					}
					else if(Constants.Family2AddPrice <= 8000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins8000");
					}
					else if(Constants.Family2AddPrice <= 11000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins11000");
					}
					else if(Constants.Family2AddPrice <= 23500)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins23500");
					}
					else if(Constants.Family2AddPrice <= 40000)
					{
						SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins40000");
					}
				}
			
			else if(((UserPrefs.totalCoins) >= Constants.Family2AddPrice) && UserPrefs.Family2Counter <= 10)
			{
				upgradeEffectPosition = new Vector3(transform.position.x + 0.5f, transform.position.y - 0.01f, transform.position.z - 0.05f);
				Instantiate(upgradeEffect, upgradeEffectPosition, transform.rotation);
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UPGRADESOUND);
				
				UserPrefs.totalCoins -= Constants.Family2AddPrice;
				
				// Paints the next bar before the counter moves, guarded so no eleventh bar is
				// looked up.
				if(UserPrefs.Family2Counter < 10)
				{
					string bar = "Family2bar_" + (UserPrefs.Family2Counter + 1);
					GameObject barIndex = GameObject.Find(bar);			
					barIndex.GetComponentInChildren<UISprite>().spriteName = "bar-fill";
				}
				
				// This purchase fills the tenth bar, so the button is hidden before the counter
				// reaches 10.
				if(UserPrefs.Family2Counter == 9)
				{
					transform.FindChild("Background").gameObject.SetActive(false);
					collider.enabled = false;
					family2PriceLabel.gameObject.SetActive(false);
				}
				
				UserPrefs.Family2Counter += 1;
				UserPrefs.Save();
				
				// Same 25 times (counter - 1) step as the first member, keeping click and Start
				// prices equal.
				Constants.Family2AddPrice += 25 * (UserPrefs.Family2Counter - 1);
				family2PriceLabel.GetComponent<UILabel>().text = Constants.Family2AddPrice.ToString();
			}
			else if(UserPrefs.Family2Counter >= 10)
			{
				transform.FindChild("Background").gameObject.SetActive(false);
				collider.enabled = false;
				family2PriceLabel.gameObject.SetActive(false);
			}
			else if(Constants.Family2AddPrice <= 2500)
			{
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins2500");
			}
			else if(Constants.Family2AddPrice <= 8000)
			{
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins8000");
			}
			else if(Constants.Family2AddPrice <= 11000)
			{
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins11000");
			}
			else if(Constants.Family2AddPrice <= 23500)
			{
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins23500");
			}
			else if(Constants.Family2AddPrice <= 40000)
			{
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.fox.coins40000");
			}
		}
	}

	public void Close()
	{
		// Destroys the whole menu found by its tag, then frees assets only that menu referenced,
		// before returning to the main menu.
		Destroy(GameObject.FindGameObjectWithTag("FamilyMenu"));
		Resources.UnloadUnusedAssets();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		SingeltonBase<MenuManager>.Instance.StartMenu();
	}
	
	/// <summary>
	/// Same refresh that Update already runs every frame; it is public so other code can call it.
	/// </summary>
	public void UpdateCoins()
	{
		Coins.GetComponent<UILabel>().text = UserPrefs.totalCoins.ToString();
	}

}
