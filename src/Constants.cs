/*
 * Holds the game's shared settings as one class of fields: store product ids and the coins each
 * grants, achievement and leaderboard ids with their rewards, ad and marketing ids, per-level
 * tables, animal names, XP and coin values, unlock gates and prices, and upgrade bar names. The
 * const fields are fixed and copied into calling code at compile time, so changing one means
 * rebuilding every user of it. The static fields are mutable run-time state. A value assigned to
 * one stays for the rest of the session, across scene loads, because nothing here resets it.
 */
using UnityEngine;

public class Constants  {

  public const string INAPP_KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
  public const string INAPP_CURRENCY="USD";
  /// <summary>
  /// Each PACKAGE_n store id pairs with PACKAGE_n_AMOUNT below only by number in the name, so
  /// PACKAGE_3 goes with 11000 coins. Keep the two lists in step when adding a package.
  /// </summary>
  public const string PACKAGE_1="com.brilaro.fox.coins2500";
  public const string PACKAGE_2="com.brilaro.fox.coins8000";
  public const string PACKAGE_3="com.brilaro.fox.coins11000";
  public const string PACKAGE_4="com.brilaro.fox.coins23500";
  public const string PACKAGE_5="com.brilaro.fox.coins40000";
  public const string PACKAGE_VGP="com.brilaro.fox.vgpcoins40000";

	public const string CROSSPROMOTION_ID_ANDROID="ca-app-pub-0000000000000000/0000000000";

  public const int PACKAGE_1_AMOUNT=2500;
  public const int PACKAGE_2_AMOUNT=8000;
  public const int PACKAGE_3_AMOUNT=11000;
  public const int PACKAGE_4_AMOUNT=23500;
  public const int PACKAGE_5_AMOUNT=40000;
  /// <summary>
  /// Grants the same 40000 coins as PACKAGE_5, under a separate store id.
  /// </summary>
  public const int PACKAGE_VGP_AMOUNT=40000;

  public const string REMOVEADS="";
  public const string receiptVerifySandboxURL="http://203.0.113.10/inapp/receipt/Verification";

	//Ach Constants
	public const string ACIDFBFAN = "ACHIEVEMENT_ID_FBFAN";
	/// <summary>
	/// Each ACID id pairs by name with an ACID...COMPLETEDREWARD value further down. For example,
	/// ACIDBUSMAN pairs with a reward of 40.
	/// </summary>
	public const string ACIDSUPPORTER = "ACHIEVEMENT_ID_SUPPORTER";
	public const string ACIDTWITTERANNOUNCER = "ACHIEVEMENT_ID_TWITTERANNOUNCER";
	public const string ACIDRIDER = "ACHIEVEMENT_ID_RIDER";
	public const string ACIDDRIVER = "ACHIEVEMENT_ID_DRIVER";
	public const string ACIDPARKER = "ACHIEVEMENT_ID_PARKER";
	public const string ACIDBUSMAN = "ACHIEVEMENT_ID_BUSMAN";
	public const string ACIDHONKER = "ACHIEVEMENT_ID_HONKER";
	public const string ACIDLASHER = "ACHIEVEMENT_ID_LASHER";
	public const string ACIDCHAUFFEUR = "ACHIEVEMENT_ID_CHAUFFEUR";

	public const string ACIDCABBY = "ACHIEVEMENT_ID_CABBY";
	public const string ACIDTHIRLLLOVER = "ACHIEVEMENT_ID_THRILLLOVER";
	public const string ACIDMASTERBLASTER = "";
	public const string ACIDTURNKEY = "";
	public const string ACIDEXPLORER = "ACHIEVEMENT_ID_EXPLORER";

	public const string ACIDSHOPPINGKING = "";
	public const string ACIDALLOUT = "";
	public const string ACIDMANOFMEANS = "ACHIEVEMENT_ID_MANOFMEANS";

	//Leaderboard Constants
	public const string LIDTHEBENEFACTOR = "LEADERBOARD_ID_THEBENEFACTOR";
	public const string LIDMASTERBLASTER = "LEADERBOARD_ID_MASTERBLASTER";

	//AD IDs
	public const string INTERSTITIAL_ID_IOS = "INTERSTITIAL_AD_UNIT_ID_IOS";
	public const string INTERSTITIAL_ID_ANDROID ="INTERSTITIAL_AD_UNIT_ID_ANDROID";

	public const string INTERSTITIAL_ID_ANDROID_VIDEO ="INTERSTITIAL_AD_UNIT_ID_ANDROID_VIDEO";
	public const string INTERSTITIAL_ID_IOS_VIDEO ="";

	public const string BANNER_ID_IOS = "";
	public const string BANNER_ID_ANDROID = "";
	public const string GAME_NAME = "com.brilaro.simulator.angry.bull";

	//Marketing IDs
	public const string FACEBOOK_LINK="http://www.facebook.com/000000000000000";
	public const string TWITTER_LINK="http://www.twitter.com/Brilaro";

	/// <summary>
	/// These two links are static rather than const, unlike the links around them, so they can be
	/// reassigned at run time.
	/// </summary>
	public static string iOS7AppStoreURLFormat = "itms-apps://itunes.apple.com/app/id000000000?at=AFFILIATE_TOKEN";
	public static string iOSAppStoreURLFormat = "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=000000000";
	public const string AMAZON_RATEUS_LINK="amzn://apps/android?p=com.brilaro.angry.fox.revenge";
	public const string ANDROID_RATEUS_LINK="market://details?id=com.brilaro.angry.fox.revenge";

	//GameRelated
	public const int COINSTOSKIPLEVEL=50;
	public const int LEVELCOMPLETEREWARD=50;
	public const string SCENE_EPISODE1="Test1 HB";
	public const string SCENE_EPISODE2="Test1 HB";
	public const string SCENE_EPISODE3="Test1 HB";
	public const string SCENE_MENU="MenuScene";
	/// <summary>
	/// Mutable speeds and flags. Anything that changes them affects every later reader in the
	/// session.
	/// </summary>
	public static float civilianSpeed=950f;
	public static float bikerSpeed=480f;
	public static bool neverrateus=false;
	public static bool isRatesUS=false;
	/// <summary>
	/// Session counters start at 0 and change only by assignment.
	/// </summary>
	public static int currentGate = 0;
	public static int currentPackageCoins=0;
	public static int rate_Count=0;
	public static bool isEscapeSpray=false;
	public static bool isAdShowing=false;

	//Tutorial
	public static bool PlayFirstTime = false;
	public static bool MoveFirstTime = false;
	public static bool AttackFirstTime = false;

    //Level Random
    public static int CivilianEscape = 0;


	//Vehicle Constants.
	public static string[] vehicleNameArray={"kkkkV","kkkk","vehicle","vehiclea","vehicle ","monster vehicle"};
	public static int[] vehicleSpeedArray={10,13,15,12,15};
	public static int[] vehicleHandlingArray={10,13,15,15};
	public static int[] vehicleBrakingArray={10,13,15,15};
	public static int[] vehicleResistanceArray={10,13,15,15};
	public static int[] vehicleAccelerationArray={10,13,15,12,15};
	public static float[] vehicleSelectionArray={0.2f,0.4f,0.6f,0.8f,1f};
	public static int[] vehicleFuelArray={3,3,7,9,15};
	public static int[] vehicleStrengthArray={5,5,7,8,15};
	public static int[] vehiclePriceArray={0,300,500,2500,4000,6000};
	
	/// <summary>
	/// levelsPerEpisode and totalLevels are both 18, and each row of the per-level tables below has
	/// 18 entries. With one row, the tables cover one episode.
	/// </summary>
	public const int levelsPerEpisode = 18;
	public const int numOfPaths = 1;
	public const int totalNumOfGates = 9;
	public const int numoffighterpositions=5;
	public const int numofcameraflashpositions=8;
	public const int totalLevels=18;
	
	
	/// <summary>
	/// Indexed by episode: episodePriceArray[1] is 1000 for "Episode 2". The first episode costs 0.
	/// </summary>
	public static int[] episodePriceArray={0,1000,2000,2400};
	public static string[] episodeNameArray={"Episode 1","Episode 2","Episode 3","Episode 4"};
	/// <summary>
	/// Read as [episode, level] with only row 0 present. timePerLevel[0,1] is 360 and
	/// timePerLevel[0,2] is 420. From there the values rise by 60 per level up to 1080, then by 40.
	/// </summary>
	public static float[,] timePerLevel={{13000f,360f,420f, 480f, 540f, 600f, 660f, 720f, 780f, 840f, 900f,960f,1020f,1080f,1120f,1180f,1240f,1300f}};
	/// <summary>
	/// totalFoodPerLevel[0,0] is 4 and totalFoodPerLevel[0,17] is 17.
	/// </summary>
	public static int[,] totalFoodPerLevel={{4,4,5,6,7,8,8,9,10,10,11,11,12,12,13,15,16,17}};
	


	
	
	/// <summary>
	/// Achievement rewards matched to the ACID ids by name. Three of them (THIRLLLOVER, EXPLORER,
	/// MANOFMEANS) give 0.
	/// </summary>
	public const int ACIDFBFANCOMPLETEDREWARD=10;
	public const int ACIDSUPPORTERCOMPLETEDREWARD=10;
	public const int ACIDTWITTERANNOUNCERCOMPLETEDREWARD=10;
	public const int ACIDRIDERCOMPLETEDREWARD=5;
	public const int ACIDDRIVERCOMPLETEDREWARD=10;
	public const int ACIDPARKERCOMPLETEDREWARD=20;
	public const int ACIDBUSMANCOMPLETEDREWARD=40;
	public const int ACIDHONKERCOMPLETEDREWARD=5;
	public const int ACIDLASHERCOMPLETEDREWARD=10;
	public const int ACIDCHAUFFEURCOMPLETEDREWARD=15;

	public const int ACIDCABBYCOMPLETEDREWARD=20;
	public const int ACIDTHIRLLLOVERCOMPLETEDREWARD=0;
	public const int ACIDMASTERBLASTERCOMPLETEDREWARD=50;
	public const int ACIDTURNKEYCOMPLETEDREWARD=75;
	public const int ACIDEXPLORERCOMPLETEDREWARD=0;

	public const int ACIDSHOPPINGKINGCOMPLETEDREWARD=50;
	public const int ACIDALLOUTCOMPLETEDREWARD=75;
	public const int ACIDMANOFMEANSCOMPLETEDREWARD=0;
	/// <summary>
	/// Movement and challenge values are static, so they can be tuned at run time.
	/// </summary>
	public static float walkSpeed=6;
	public static int roarCount=0;
	
	public static float turnSpeed=50;
	
	public static float runMotorMax=0.65f;
	public static int scorePerHurdle=5;
	public static bool ChallengeState=false;
	public static int ChallengeReward=20;
	public static bool CameraChange=false;

	public static int timescale=60;
	public static bool timedOut=false;
	
	//Constants
	public static bool isWhip=false;
	/// <summary>
	/// Null until some code assigns it.
	/// </summary>
	public static string hudrlParentName=null;
	public static float cameraDistance=4.5f;
	public static float cameraHeight=0;
	public static int currentQuestCount=0;
	public static int totalQuests=20;
	public static bool isDiggingDone=false;
	public static int currentUnlockAnimalId=4;
	
	//Gameplay Constants
	public static float updatedRatSpeed=1.5f;
	public const float baseRatSpeed=1.5f;
	public static float updatedHareSpeed=2f;
	public const float baseHareSpeed=2f;
	public static float updatedSheepSpeed=2f;
	public const float baseSheepSpeed=2f;
	public const string PUBLISHER_ID="PUBLISHER_ID_PLACEHOLDER";
	public const string AndroidAppTokenPlayHaven="PLAYHAVEN_ANDROID_TOKEN";
	public const string AndroidAppSecretPlayHaven="PLAYHAVEN_ANDROID_SECRET";
	public const string iOSAppTokenPlayHaven="PLAYHAVEN_IOS_TOKEN";
	public const string iOSAppSecretPlayHaven="PLAYHAVEN_IOS_SECRET";
	
	
	//Constants
	public const string Deer="Deer";
	public const string Zebra="Zebra";
	public const string BundleID = "com.brilaro.angry.fox.revenge";
	public const string Hare="Hare";
	public const string Rat="Rat";
	public const string Fox="Fox";
	public const string Snake="Anaconda";
	public const string WildCat="WildCat";
	public const string Wolf="Wolf";
	public const string Lion="Lion";
	public const string Lioness="Lioness";
	public const string Bear="Bear";
	public const string Buffalo="Buffalo";
	public const string Anaconda="Anaconda";
	public const string Rhino="Rhino";
	public const string Elephant="Elephant";
	public const string Sheep="Sheep";
	public const string Goat="Goat";
	public const string Stag="Stag";
	public const string Carrion="Carrion";
	
	
	//XP Values
	public const int lionExp=35;
	public const int bearExp=27;
	public const int buffaloExp=22;
	public const int zebraExp=17;
	public const int snakeExp=18;
	public const int deerExp=11;
	public const int foxExp=14;
	public const int wildCatExp=9;
	public const int wolfExp=24;
	public const int hareExp=8;
	public const int fruitExp=2;
	public const int ratExp=3;
	
	public const int rhinoExp=47;
	public const int elephantExp=42;
	public const int goatExp=16;
	public const int sheepExp=12;
	public const int stagExp=20;

	public const int honeyCombExp=9;
	public const int carrionExp=6;
	
	//Coin Values
	public const int fruitCoins=10;
	public const int honeyCombCoins=25;
	
	/// <summary>
	/// Coins and XP fall by type: killing a type 1 gives 75 coins against 25 for type 3, and eating
	/// a type 1 gives 20 coins and 5 XP.
	/// </summary>
	public const int type1KillCoins=75;
	public const int type2KillCoins=50;
	public const int type3KillCoins=25;
	
	public const int type1EatCoins=20;
	public const int type2EatCoins=10;
	public const int type3EatCoins=5;
	
	public const int type1EatXP=5;
	public const int type2EatXP=3;
	public const int type3EatXP=2;
	
	//Health Factors
	public const float animalAttackUpgradeFactor=1.5f;
	/// <summary>
	/// Being const, any branch on this is fixed when the calling code is compiled.
	/// </summary>
	public const bool isSprayAvailable=false;
	
	public const int questIterationDamageFactor=5;
	//Unlock Gates
	public const int lionUnlockLevel=5;
	public const int elephantUnlockLevel=6;
	public const int snakeUnlockLevel=3;
	public const int rhinoUnlockLevel=8;
	
	//Unlock Prices
	public const int lionUnlockPrice=1200;
	public const int elephantUnlockPrice=2000;
	public const int snakeUnlockPrice=1000;
	public const int rhinoUnlockPrice=1500;
	
	//Unlock Health
	public static int lionUnlockHealth=6;
	public static int snakeUnlockHealth=4;
	public static int rhinoUnlockHealth=8;
	public static int elephantUnlockHealth=8;
	
	//Upgrde Prices
	public static int AttackAddPrice=500;
	public static int HealthAddPrice=500;
	public static int EnergyAddPrice=500;
	public static int Family1AddPrice=100;
	public static int Family2AddPrice=100;
	
	//Upgrade Bar Related
	public const int totalNumOfBars=10;
	/// <summary>
	/// Each bar name is stored as a prefix ending in an underscore.
	/// </summary>
	public const string AttackBarName="Attackbar_";
	public const string EnergyBarName="Energybar_";
	public const string HealthBarName="Healthbar_";
	public const string Family1BarName="Family1bar_";
	public const string Family2BarName="Family2bar_";
}
