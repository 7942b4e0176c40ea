using System;
using System.Collections;
using System.IO;
using AlviTra;
using Outfit7.Sdk;
using Outfit7.Sdk.NativeInterface;
using Outfit7.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainScript : MonoBehaviour
{
	/// <summary>
	/// Decides both what setGameState shows and what Update does each frame: only Playing moves the
	/// player and checks it against the borders, MainMenu only moves it, and GameOver spins it.
	/// Reviving is set only inside revive, so that setNewBorders resets the floor to full width.
	/// </summary>
	public enum GameState
	{
		MainMenu,
		Starting,
		Overlay,
		Playing,
		GameOver,
		Reviving,
		Achievements,
		Exit
	}

	public GameObject background;

	public GameObject greenFloorMaker;

	public GameObject brownFloorMaker;

	public GameObject grayFloorMaker;

	public GameObject MoveCharacter;

	public GameObject removeAdsBtn;

	public GameObject canvasContent;

	public GameObject inGameCanvasTextsWrapper;

	public GameObject menu;

	public GameObject btnLevl;

	public Text txtLevelMainMenu;

	public GameObject coinInfoMainMenu;

	public GameObject characterAvailableMarker;

	public GameObject highscoreButton;

	public GameObject wheelObject;

	public GameObject gameInfoTop;

	public Text txtLevelGame;

	public Text txtCurrentScore;

	public GameObject coinInfoInfoTop;

	public GameObject objCurrentScore;

	public GameObject gameOverFillerObject;

	/// <summary>
	/// Loaded from the firstPlayEverDone preference in initSceneValues; while false the score panel
	/// and the wheel stay hidden and the multiplier is fixed at 1.
	/// </summary>
	private bool firstPlayEverDone;

	public Level currentLevel;

	public GameObject nextLevelPrefab;

	public GameObject inGameTextCanvas;

	public Text tutorialTxt;

	public GameObject tutorialObj;

	public GameObject perfectGameObject;

	public GameObject greatGameObject;

	public GameObject tapObject;

	public Text xToNewHighScore;

	private JournalCanvas journalCanvas;

	public GameObject journalCanvasObject;

	private AchievementUIList achievementPanel;

	public GameState gameState;

	/// <summary>
	/// Every setGameState call stores the state being left here, so ToggleGameStateToOverlay and
	/// doNotExitGame can return to it; only one level of history is kept.
	/// </summary>
	public GameState prevGameState;

	public GameObject playerObject;

	public GameObject playerObjectPrefab;

	public GameObject gameOverCanvas;

	public GameObject NotEnoughCoinsTxtObject;

	public GameObject reviveWithCoinsButton;

	public GameObject VideoNotAvailableTxtObject;

	public Shadow adFreeTxtShaddow;

	public GameObject WatchVideoToReviveBtn;

	/// <summary>
	/// True from reviveWithVideoAd until the next gameOver; while it is set goToGameOverReview
	/// ignores the button, so the video result decides what happens next.
	/// </summary>
	public bool videoReviveInProgress;

	public GameObject floorPrefab;

	public GameObject floorPrefabClear;

	public GameObject floorPrefabClearBig;

	public GameObject myChestObject;

	public GameObject exitObject;

	public Text contDiamonds;

	public Shadow contDiamondsShaddow;

	public bool newHighscore;

	public GameObject mainCamera;

	public GameObject diamondPrefab;

	public GameObject oneDiamondAudioObj;

	public GameObject threeDiamondAudioObj;

	public GameObject MainCanvasObj;

	public GameObject FirstFloorObj;

	public GameObject scorePanel;

	public GameObject highScoreAchievedObject;

	public GameObject currentHighscoreObject;

	public GameObject highScoreAchievedText;

	public GameObject highScoreAchievedCrown;

	public GameObject multiplyerObject;

	public Text lastScoreText;

	public Text highScoreText;

	public Text multiplyer;

	/// <summary>
	/// Number of valid characters from characterService, or 1 before the first completed play; the
	/// raw score is multiplied by it at game over and in the review count-up.
	/// </summary>
	private int characterMultiplyer;

	private int currentDisplayedScore;

	/// <summary>
	/// Target of the score count-up: score times characterMultiplyer, computed in gameOver for
	/// reporting and again in initHighscoreAndMultiplier from the stored lastScore.
	/// </summary>
	private int multipliedScore;

	/// <summary>
	/// Step size of the review count-up: one seventieth of the gap between raw and multiplied
	/// score, at least 1.
	/// </summary>
	private int multiplyerAdditor;

	private bool isHighscore;

	/// <summary>
	/// Rows climbed within the current level, from 0 to levelSize - 1; moveUp resets it to 0 and
	/// calls increaseLevel when it reaches levelSize. On level 1 it also selects the tutorial step.
	/// </summary>
	private int levelStepCounter;

	public int level;

	public int levelSize;

	private int currentBgNumber;

	private float randomNumberD;

	/// <summary>
	/// Rows climbed since the last diamond was placed; instantiatediamond sets it back to 0 and
	/// moveUp compares it with per-character thresholds.
	/// </summary>
	private float sinceLastDiamond;

	private float diamondRand;

	private float diamondCheck = 40f;

	/// <summary>
	/// Extra tolerance past each border before a miss counts, recomputed as |moveSpeed| /
	/// bufferFactor, so faster movement gives a wider margin: speed 6 gives 0.15.
	/// </summary>
	private float buffer = 0.1f;

	private float bufferFactor = 40f;

	private float curSize;

	/// <summary>
	/// Width of the previous floor. It starts at defaultPlatformSize and increaseLevel resets it to
	/// that value, so the first graded tap of a level is compared with a full 10-unit floor.
	/// </summary>
	private float prevSize;

	/// <summary>
	/// Consecutive great or perfect taps; a plain tap resets it to 0, and the values 3, 5 and 15
	/// increment achievements 22, 23 and 24.
	/// </summary>
	private int sequentialCounter;

	/// <summary>
	/// Highest screen y, counted in pixels from the bottom, at which a touch is accepted;
	/// calculateTopPixelIgnore recomputes it and never lets it drop below 5.
	/// </summary>
	public static int topPixelIgnore = 5;

	/// <summary>
	/// Distance from the floor centre the player must pass before a tap is accepted in the first
	/// two tutorial steps; the second distance is measured from the current border in the next two.
	/// </summary>
	private static float firstTutorialDistance = 2.5f;

	private static float secondTutorialDistance = 2f;

	/// <summary>
	/// Current floor edges on x. They start at ±5 and only move inward: a tap while moving right
	/// pulls the right edge to the player's right side, and a tap while moving left pulls the left
	/// edge to its left side.
	/// </summary>
	private float currentLeftBorder;

	private float currentRightBodrer;

	/// <summary>
	/// Row of the current floor on z, starting at startingZ and rising by one with each moveUp. It
	/// is static, so userStateChanged can check whether any row has been climbed yet.
	/// </summary>
	public static float currentZ;

	private float infoZ;

	private float locationX;

	private float sizeX;

	/// <summary>
	/// Rows climbed in this run, passed to the camera on game over and revive; the first climb also
	/// places the next-level marker floor.
	/// </summary>
	private int timesMovedUp;

	/// <summary>
	/// Raw run score before the character multiplier; gameOver stores it as lastScore.
	/// </summary>
	private int score;

	private float initialSpeed;

	private float finalSpeed;

	private int revivePrice;

	private int earnDiamondsWithAdsCounter = 1;

	/// <summary>
	/// Factor applied to the revive price, chosen by the current character in
	/// setCharacterAttributes.
	/// </summary>
	private float revivePriceProcent = 1f;

	/// <summary>
	/// Most floor width a single tap may cut off and still count as great; perfectTapSize below is
	/// the tighter limit for perfect.
	/// </summary>
	private float greatTapSize;

	private float perfectTapSize;

	private int reviveCounter;

	public float moveSpeed;

	/// <summary>
	/// moveSpeed at the moment of death; rotateOnDead spins by its sign, and revive restores it so
	/// moveUp can flip it for the respawned player.
	/// </summary>
	private float gameOverMoveSpeed;

	private bool didAddForce;

	/// <summary>
	/// Set by revive and cleared at the end of the next Update, so in that frame no touch is
	/// accepted and gameOver returns early.
	/// </summary>
	private bool wasJustRevived;

	private Vector3 curCenterPos;

	private int freeDiamonds;

	private int moreFreeDiamonds;

	private GameObject[] gameObjects;

	private GameObject[] gameObjectsChest;

	private GameObject gameObjectBig;

	private const float playerWidth = 1f;

	private const float defaultLeftBorderX = -5f;

	private const float defaultRightBorderX = 5f;

	private const float defaultPlatformSize = 10f;

	private const float startingZ = -5f;

	private bool soundEffectsOn;

	/// <summary>
	/// Static guard so the splash screen progress and hide calls in Start run only on the first
	/// Start after launch.
	/// </summary>
	public static bool gameLoaded;

	/// <summary>
	/// Static, so it survives loading the play scene again: loadPlaySceneOnGameOver sets it and
	/// initHighscoreAndMultiplier consumes it to run the score review once.
	/// </summary>
	public static bool gameReviewState;

	/// <summary>
	/// True while the review count-up runs; StartPlaying clears it, which stops scoreUp and skips
	/// the high score display.
	/// </summary>
	public static bool gameReviewScoreUp;

	public bool debug;

	public Text freeGiftText;

	public static TcUserState userState;

	public static bool crossPromoImageLoaded;

	public static Sprite crossPromoImageSprite;

	public Image crossPromoImage;

	public GameObject crossPromoBtnWrapper;

	public GameObject waitingPanel;

	public static VesselPurchase[] shopPurchaseList;

	private int currentEnv;

	private int envCount = 3;

	private float screenRatio;

	public GameObject debugButtons;

	private bool debugPaused;

	private bool godMode;

	public Image godModeImg;

	public Image debugPausedImg;

	public GameObject musicO7;

	public GameObject musicCelit;

	public GameObject pauseGameBtn;

	private int resumeCountdown;

	public GameObject pausedGamePanel;

	public GameObject resumingGamePanel;

	public Text pauseCountDownTxt;

	/// <summary>
	/// Whether this frame holds an accepted tap: Update clears it first, touchStart and
	/// SetActiveTouch set it, and setTutorial may clear it again.
	/// </summary>
	private bool activeTouch;

	private int frameDiff;

	/// <summary>
	/// Created once in Awake and kept across scene loads; whether it exists is how later Awake
	/// calls know the setup has already run.
	/// </summary>
	public static NativeInterface O7VesselInterface { get; private set; }

	/// <summary>
	/// Routes a completed rewarded video to its handler. The kind of reward is read from the
	/// videoViewResult preference, which is written before the video is shown (reviveWithVideoAd
	/// writes revive), and the handler component is looked up on the MainCamera-tagged object; a
	/// missing object or component is only logged.
	/// </summary>
	public static void rewardWasGiven()
	{
		string rewardType = PlayerPrefs.GetString("videoViewResult");
		O7Logger.Log("AppLog - rewardWasGiven - " + rewardType);
		GameObject mainCameraObject = GameObject.FindGameObjectWithTag("MainCamera");
		if (mainCameraObject)
		{
			if (rewardType == "revive")
			{
				mainScript mainScriptComponent = mainCameraObject.GetComponent<mainScript>();
				if (mainScriptComponent)
				{
					mainScriptComponent.revive();
				}
				else
				{
					O7Logger.Log("AppLog - rewardWasGiven - ERROR - No mainScript available", O7LogType.Warning);
				}
			}
			else if (rewardType == "watchAddForChar")
			{
				SelectBtnScript selectBtnScript = mainCameraObject.GetComponent<SelectBtnScript>();
				if (selectBtnScript)
				{
					selectBtnScript.onAddRewardSuccessfull();
				}
				else
				{
					O7Logger.Log("AppLog - rewardWasGiven - ERROR - No onAddRewardSuccessfull available", O7LogType.Warning);
				}
			}
			else if (rewardType == "spinAgainReward")
			{
				WheelScript wheelScript = mainCameraObject.GetComponent<WheelScript>();
				if (wheelScript)
				{
					wheelScript.spinTheWheel();
				}
				else
				{
					O7Logger.Log("AppLog - rewardWasGiven - ERROR - No WheelScript available", O7LogType.Warning);
				}
			}
			else if (rewardType == "doubleCoins")
			{
				WheelScript doubleCoinsWheel = mainCameraObject.GetComponent<WheelScript>();
				if (doubleCoinsWheel)
				{
					doubleCoinsWheel.DoubleCoinsAfterVideoAd();
				}
				else
				{
					O7Logger.Log("AppLog - rewardWasGiven - ERROR - No DoubleCoinsAfterVideoAd available", O7LogType.Warning);
				}
			}
			else
			{
				O7Logger.Log("AppLog - rewardWasGiven - ERROR - Unknown reward", O7LogType.Warning);
			}
		}
		else
		{
			O7Logger.Log("AppLog - rewardWasGiven - ERROR - mainCamera object not found", O7LogType.Warning);
		}
	}

	/// <summary>
	/// Counterpart of rewardWasGiven for a video closed without reward: the same four reward kinds
	/// go to their cancel paths, and a cancelled revive reloads the scene through cancelRevive and
	/// loadPlaySceneOnGameOver.
	/// </summary>
	public static void rewardNotGiven()
	{
		GameObject mainCameraObject = GameObject.FindGameObjectWithTag("MainCamera");
		if (mainCameraObject)
		{
			if (PlayerPrefs.GetString("videoViewResult") == "revive")
			{
				mainScript mainScriptComponent = mainCameraObject.GetComponent<mainScript>();
				if (mainScriptComponent)
				{
					mainScriptComponent.cancelRevive();
				}
				else
				{
					O7Logger.Log("AppLog - rewardNotGiven - ERROR - No mainScript available", O7LogType.Warning);
				}
			}
			else if (PlayerPrefs.GetString("videoViewResult") == "watchAddForChar")
			{
				SelectBtnScript selectBtnScript = mainCameraObject.GetComponent<SelectBtnScript>();
				if (selectBtnScript)
				{
					selectBtnScript.onAdCanceled();
				}
				else
				{
					O7Logger.Log("AppLog - rewardNotGiven - ERROR - No SelectBtnScript available", O7LogType.Warning);
				}
			}
			else if (PlayerPrefs.GetString("videoViewResult") == "spinAgainReward")
			{
				WheelScript wheelScript = mainCameraObject.GetComponent<WheelScript>();
				if (wheelScript)
				{
					wheelScript.rewardCanceled();
				}
				else
				{
					O7Logger.Log("AppLog - rewardNotGiven - ERROR - No WheelScript available", O7LogType.Warning);
				}
			}
			else if (PlayerPrefs.GetString("videoViewResult") == "doubleCoins")
			{
				WheelScript doubleCoinsWheel = mainCameraObject.GetComponent<WheelScript>();
				if (doubleCoinsWheel)
				{
					doubleCoinsWheel.ExitReward();
				}
				else
				{
					O7Logger.Log("AppLog - rewardNotGiven - ERROR - No WheelScript available", O7LogType.Warning);
				}
			}
			else
			{
				O7Logger.Log("AppLog - rewardNotGiven - ERROR - Unknown reward", O7LogType.Warning);
			}
		}
		else
		{
			O7Logger.Log("AppLog - rewardNotGiven - ERROR - mainCamera object not found", O7LogType.Warning);
		}
	}

	/// <summary>
	/// Keeps the store's purchase list in the static shopPurchaseList and, when a ShopScript is on
	/// the main camera, has it refresh the shown prices.
	/// </summary>
	private void Store_PurchasesReady(VesselPurchaseList purchaseList)
	{
		O7Logger.Log("AppLog - Store Purchases Ready");
		shopPurchaseList = purchaseList.purchases;
		for (int i = 0; i < shopPurchaseList.Length; i++)
		{
			O7Logger.Log("--------------item " + i + "-----------");
			O7Logger.Log("item " + i + " purchaseId=" + shopPurchaseList[i].purchaseId);
			O7Logger.Log("item " + i + " localisedPrice=" + shopPurchaseList[i].localisedPrice);
		}
		ShopScript shopScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ShopScript>();
		if (shopScript)
		{
			shopScript.setupShopPrices();
		}
	}

	/// <summary>
	/// Turns a completed purchase into rewards: the three coin product ids grant 1000, 2500 or 8000
	/// coins and finish the shop flow, while any other id grants none. Every successful purchase
	/// then marks the user ads-free, both in the native user state (saved immediately) and in the
	/// userState-adsFree preference, and refreshes the ads UI only when the preference changes. The
	/// buyFinished preference ends at 1 here, -1 on failure, and is 0 from removeAds while a
	/// purchase is pending.
	/// </summary>
	public static void Store_HandleSuccessfulPurchase(VesselPurchase purchase)
	{
		O7Logger.Log("AppLog - Store_HandleSuccessfulPurchase id=" + purchase.purchaseId);
		int coins = 0;
		if (purchase.purchaseId == "com.dalderix.path.hopper.1000.coins")
		{
			coins = 1000;
		}
		else if (purchase.purchaseId == "com.dalderix.path.hopper.2500.coins")
		{
			coins = 2500;
		}
		else if (purchase.purchaseId == "com.dalderix.path.hopper.8000.coins")
		{
			coins = 8000;
		}
		if (coins > 0)
		{
			DiamondsHandler.addDiamonds(coins);
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ShopScript>().OnBuyFinished();
		}
		userState.af = true;
		O7Logger.Log("AppLog - Store_HandleSuccessfulPurchase - SaveUserState(true) event");
		O7VesselInterface.Application.SaveUserState(true);
		if (PlayerPrefs.GetInt("userState-adsFree", 0) == 0)
		{
			PlayerPrefs.SetInt("userState-adsFree", 1);
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<setAdsUI>().refreshAddUI();
		}
		PlayerPrefs.SetInt("buyFinished", 1);
	}

	public static void Store_HandleFailedPurchase(VesselPurchase purchase)
	{
		PlayerPrefs.SetInt("buyFinished", -1);
	}

	/// <summary>
	/// Runs on every load of the scene, but the setup inside the check runs only once: it seeds the
	/// native user state from preferences, creates the interface with userStateChanged as its
	/// change callback and hooks up video, store and settings events. Afterwards the interface is
	/// marked to persist across scene loads.
	/// </summary>
	private void Awake()
	{
		NativeInterface.SplashScreen.SetProgress(25);
		screenRatio = (float)Screen.width / Screen.height;
		if (BuildConfig.IsProdOrDevel)
		{
			debug = true;
		}
		// Unity's Object bool conversion makes this true only while no interface exists, so a
		// scene reload skips the setup and does not subscribe the handlers a second time.
		if (!O7VesselInterface)
		{
			userState = new TcUserState();
			DiamondsHandler.initDiamonds();
			userState.l = PlayerPrefs.GetInt("maxLevel", 1);
			userState.af = PlayerPrefs.GetInt("userState-adsFree", 0) == 1;
			userState.cb = PlayerPrefs.GetInt("characters", 0);
			userState.hS = PlayerPrefs.GetInt("highScore", 0);
			O7VesselInterface = NativeInterface.Create(userState, userStateChanged);
			// The handlers it calls are static and find their components through the MainCamera
			// tag, so they keep working after the scene that subscribed them has been replaced.
			O7VesselInterface.Video.OnRewardedVideoClosed += delegate(bool shouldGiveReward)
			{
				if (shouldGiveReward)
				{
					rewardWasGiven();
				}
				else
				{
					rewardNotGiven();
				}
			};
			O7VesselInterface.Store.PurchasesReady += Store_PurchasesReady;
			O7VesselInterface.Store.HandleFailedPurchase += Store_HandleFailedPurchase;
			O7VesselInterface.Store.HandleSuccessfulPurchase += Store_HandleSuccessfulPurchase;
			// Reapplies the music and sound effect settings and reloads the play scene.
			O7VesselInterface.Application.OnSettingsMenuClosed += delegate
			{
				GameObject musicObject = GameObject.FindGameObjectWithTag("music");
				musicObject.GetComponent<BackgroundMusicService>().setSound();
				musicObject.GetComponent<BackgroundMusicService>().setSoundEffects();
				SceneManager.LoadScene("play");
			};
			if (BuildConfig.IsProdOrDevel)
			{
				DebugMenu.AddDebugButton("+1000 coins(refresh menu only)", delegate
				{
					O7Logger.Log("AppLog - Debug - +1000 coins");
					DiamondsHandler.addDiamonds(1000);
				});
				DebugMenu.AddDebugButton("+10 levels reached", delegate
				{
					O7Logger.Log("AppLog - Debug - +10 levels");
					int maxLevel = PlayerPrefs.GetInt("maxLevel", 1);
					PlayerPrefs.SetInt("maxLevel", maxLevel + 10);
				});
				DebugMenu.AddDebugButton("Reset all player settings", delegate
				{
					O7Logger.Log("AppLog - Reset all player settings");
					PlayerPrefs.DeleteAll();
					// Overwrites the existing userState object in place with default values
					// instead of replacing it, so the instance the interface was created with
					// stays the one in use.
					JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(new TcUserState()), userState);
					DiamondsHandler.initDiamonds();
					O7Logger.Log("AppLog - reset all player settings - SaveUserState() event");
					O7VesselInterface.Application.SaveUserState(false);
					SceneManager.LoadScene("play");
				});
				DebugMenu.AddDebugButton("Ads free", delegate
				{
					O7Logger.Log("AppLog - Ads free");
					PlayerPrefs.SetInt("userState-adsFree", 1);
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<setAdsUI>().refreshAddUI();
				});
				setupReminders();
			}
			Application.targetFrameRate = 60;
			GameObject gameObject = GameObject.FindGameObjectWithTag("music");
			gameObject.GetComponent<BackgroundMusicService>().setSound();
			gameObject.GetComponent<BackgroundMusicService>().setSoundEffects();
			onGameStartup();
		}
		UnityEngine.Object.DontDestroyOnLoad(O7VesselInterface);
	}

	/// <summary>
	/// Clearing lastScore at startup makes the first menu show the stored high score instead of a
	/// review count-up.
	/// </summary>
	private void onGameStartup()
	{
		PlayerPrefs.SetInt("lastScore", 0);
	}

	public static void setupReminders()
	{
	}

	/// <summary>
	/// Derives the top limit for accepted touches: screen height minus 7.8125% of the height
	/// rounded up, minus setAdsUI.gameAreaTop. On a 1920-pixel screen with gameAreaTop 100 this is
	/// 1920 - (150 + 100) = 1670; results below 5 become 5.
	/// </summary>
	public static void calculateTopPixelIgnore()
	{
		float gameAreaRatio = 0.078125f;
		topPixelIgnore = Screen.height - (Mathf.CeilToInt(gameAreaRatio * Screen.height) + setAdsUI.gameAreaTop);
		if (topPixelIgnore < 5)
		{
			topPixelIgnore = 5;
		}
	}

	/// <summary>
	/// Merges the native user state into local preferences, keeping the larger value: ads-free is
	/// only ever switched on, and the high score and maxLevel are only raised. A raised high score
	/// or changed owned characters marks the first play done and refreshes this script's score
	/// panel (skipped while a review is pending), or has a SelectBtnScript on the camera refresh
	/// when no mainScript is there. A raised level reloads the level data with its background, and
	/// the diamond counters are refreshed last.
	/// </summary>
	private static void userStateChanged()
	{
		O7Logger.Log("AppLog - userStateChanged event");
		GameObject mainCameraObject = GameObject.FindGameObjectWithTag("MainCamera");
		bool adsFreeSaved = PlayerPrefs.GetInt("userState-adsFree", 0) == 1;
		if (userState.af && !adsFreeSaved)
		{
			PlayerPrefs.SetInt("userState-adsFree", 1);
			if (mainCameraObject && mainCameraObject.GetComponent<setAdsUI>())
			{
				mainCameraObject.GetComponent<setAdsUI>().refreshAddUI();
			}
		}
		bool highScoreChanged = false;
		if (userState != null)
		{
			O7Logger.Log("AppLog - userStateChanged Hs=" + userState.hS);
		}
		if (PlayerPrefs.GetInt("highScore", 0) < userState.hS)
		{
			PlayerPrefs.SetInt("highScore", userState.hS);
			highScoreChanged = true;
		}
		bool charactersChanged = characterService.refreshUserStateOwnedCharacters();
		mainScript mainScriptComponent = null;
		if (mainCameraObject)
		{
			mainScriptComponent = mainCameraObject.GetComponent<mainScript>();
		}
		if (highScoreChanged || charactersChanged)
		{
			PlayerPrefs.SetInt("firstPlayEverDone", 1);
			if (mainScriptComponent)
			{
				mainCameraObject.GetComponent<mainScript>().firstPlayEverDone = true;
				if (!gameReviewState)
				{
					mainScriptComponent.initHighscoreAndMultiplier();
				}
			}
			else if (mainCameraObject && mainCameraObject.GetComponent<SelectBtnScript>())
			{
				mainCameraObject.GetComponent<SelectBtnScript>().refreshHighscoreAndMultiplier();
			}
		}
		if (PlayerPrefs.GetInt("maxLevel", 0) < userState.l)
		{
			PlayerPrefs.SetInt("maxLevel", userState.l);
			PlayerPrefs.SetInt("currentLevel", userState.l);
			if (mainScriptComponent)
			{
				mainScriptComponent.initLevel(userState.l, onLevelRestore: true);
				// currentZ still at startingZ means no row has been climbed yet, so the first
				// floor is also told to refresh for the restored level through setFirstFloor.
				if (currentZ == startingZ)
				{
					GameObject firstFloor = GameObject.FindGameObjectWithTag("firstFloor");
					if (firstFloor && firstFloor.GetComponent<FloorColorScript>())
					{
						firstFloor.GetComponent<FloorColorScript>().setFirstFloor();
					}
				}
			}
		}
		DiamondsHandler.userStateUpdate();
		if (mainScriptComponent != null && mainScriptComponent.coinInfoInfoTop != null && mainScriptComponent.coinInfoMainMenu != null)
		{
			mainScriptComponent.coinInfoMainMenu.GetComponent<DiamondsHandler>().updateDiamonds();
			mainScriptComponent.coinInfoInfoTop.GetComponent<DiamondsHandler>().updateDiamonds();
		}
	}

	/// <summary>
	/// Applies the visibility and Time.timeScale of the new state, then records the old state in
	/// prevGameState. Achievements and Exit freeze time with scale 0; MainMenu, Starting, Playing
	/// and GameOver restore 1; Overlay only hides the level button and Reviving changes nothing, so
	/// both keep the current time scale.
	/// </summary>
	private void setGameState(GameState newState)
	{
		if (newState == GameState.MainMenu)
		{
			setCharacterAvailableMarker();
			Time.timeScale = 1f;
			tutorialObj.SetActive(value: false);
			greatGameObject.SetActive(value: false);
			perfectGameObject.SetActive(value: false);
			tapObject.SetActive(value: true);
			gameInfoTop.SetActive(value: false);
			btnLevl.SetActive(value: true);
			objCurrentScore.SetActive(value: false);
			menu.SetActive(value: true);
			MainCanvasObj.SetActive(value: true);
			FirstFloorObj.SetActive(value: true);
			exitObject.SetActive(value: false);
			gameOverCanvas.SetActive(value: false);
			// The highscore button is shown only once the native age gate has been passed.
			highscoreButton.SetActive(O7VesselInterface.Application.IsAgeGatePassed());
			txtCurrentScore.text = string.Empty;
			characterService.setGameObjectCharacter();
			MoveCharacter.SetActive(value: true);
			debugButtons.SetActive(value: false);
		}
		else if (newState == GameState.Starting)
		{
			Time.timeScale = 1f;
			btnLevl.SetActive(value: false);
			objCurrentScore.SetActive(value: true);
			menu.SetActive(value: false);
			gameInfoTop.SetActive(value: true);
			tapObject.SetActive(value: false);
			pauseGameBtn.SetActive(value: false);
			exitObject.SetActive(value: false);
			debugButtons.SetActive(debug);
		}
		else if (newState == GameState.Overlay)
		{
			btnLevl.SetActive(value: false);
		}
		else if (newState == GameState.Playing)
		{
			Time.timeScale = 1f;
			btnLevl.SetActive(value: false);
			objCurrentScore.SetActive(value: true);
			menu.SetActive(value: false);
			gameInfoTop.SetActive(value: true);
			pauseGameBtn.SetActive(value: true);
			exitObject.SetActive(value: false);
			btnLevl.SetActive(value: true);
		}
		else if (newState == GameState.GameOver)
		{
			Time.timeScale = 1f;
			objCurrentScore.SetActive(value: false);
			greatGameObject.SetActive(value: false);
			perfectGameObject.SetActive(value: false);
			tutorialObj.SetActive(value: false);
			exitObject.SetActive(value: false);
			pauseGameBtn.SetActive(value: false);
			txtCurrentScore.text = string.Empty;
			StartCoroutine(displayGameOverAfterDelay());
		}
		else if (newState == GameState.Achievements)
		{
			Time.timeScale = 0f;
			MainCanvasObj.SetActive(value: false);
			FirstFloorObj.SetActive(value: false);
		}
		else if (newState == GameState.Exit)
		{
			Time.timeScale = 0f;
			exitObject.SetActive(value: true);
		}
		prevGameState = gameState;
		gameState = newState;
	}

	/// <summary>
	/// After one second, sets up the revive options: the video button through
	/// SetAdFreeVideoAvailable, and the coin button enabled only when the player holds at least
	/// revivePrice diamonds, with its shadow colour and the not-enough-coins text switched to
	/// match.
	/// </summary>
	private IEnumerator displayGameOverAfterDelay()
	{
		yield return new WaitForSeconds(1f);
		SetAdFreeVideoAvailable();
		if (revivePrice > DiamondsHandler.diamonds)
		{
			NotEnoughCoinsTxtObject.SetActive(value: true);
			contDiamondsShaddow.effectColor = new Color(0.4609375f, 0.4609375f, 0.4609375f);
			reviveWithCoinsButton.GetComponent<Button>().interactable = false;
		}
		else
		{
			NotEnoughCoinsTxtObject.SetActive(value: false);
			contDiamondsShaddow.effectColor = new Color(0f, 0.43359375f, 0.76953125f);
			reviveWithCoinsButton.GetComponent<Button>().interactable = true;
		}
		gameOverCanvas.SetActive(value: true);
	}

	/// <summary>
	/// When no rewarded video is loaded yet, disables the video revive button and checks again
	/// every second through WaitAndRecheckAdFreeVideoAvailable; the checks stop once a video has
	/// loaded or the state has left GameOver.
	/// </summary>
	private void SetAdFreeVideoAvailable()
	{
		if (!O7VesselInterface.Video.IsRewardedVideoLoaded())
		{
			VideoNotAvailableTxtObject.SetActive(value: true);
			adFreeTxtShaddow.effectColor = new Color(0.4609375f, 0.4609375f, 0.4609375f);
			WatchVideoToReviveBtn.GetComponent<Button>().interactable = false;
			O7Logger.Log("AppLog - Video not loaded");
			StartCoroutine(WaitAndRecheckAdFreeVideoAvailable());
		}
		else
		{
			VideoNotAvailableTxtObject.SetActive(value: false);
			adFreeTxtShaddow.effectColor = new Color(0.76953125f, 0.29296875f, 0f);
			WatchVideoToReviveBtn.GetComponent<Button>().interactable = true;
		}
	}

	private IEnumerator WaitAndRecheckAdFreeVideoAvailable()
	{
		yield return new WaitForSeconds(1f);
		if (gameState == GameState.GameOver)
		{
			SetAdFreeVideoAvailable();
		}
	}

	/// <summary>
	/// Builds the scene in dependency order: state and character attributes first, then scene
	/// values, which load firstPlayEverDone for initDisplayObjects and initHighscoreAndMultiplier,
	/// then achievements, coins, level and the score review. Splash screen progress is reported and
	/// the splash hidden only on the first Start after launch.
	/// </summary>
	private void Start()
	{
		O7Logger.Log("AppLog - Start gameLoaded=" + gameLoaded);
		journalCanvasObject.SetActive(value: true);
		inGameTextCanvas.SetActive(value: true);
		setGameState(GameState.MainMenu);
		if (!gameLoaded)
		{
			NativeInterface.SplashScreen.SetProgress(30);
		}
		gameState = GameState.MainMenu;
		setCharacterAttributes();
		initSceneValues();
		if (!gameLoaded)
		{
			NativeInterface.SplashScreen.SetProgress(50);
		}
		initDisplayObjects();
		initAchievements();
		initAdsAndDiamonds();
		waitingPanel.SetActive(value: false);
		if (!gameLoaded)
		{
			NativeInterface.SplashScreen.SetProgress(80);
		}
		setEnviroment();
		initLevel();
		initHighscoreAndMultiplier();
		setCrossPromoButon();
		setupPlayerMover();
		setupMusic();
		setAdsUI.SetObstructions();
		mainCamera.GetComponent<setAdsUI>().refreshAddUI();
		calculateTopPixelIgnore();
		if (!gameLoaded)
		{
			NativeInterface.SplashScreen.SetProgress(100);
			NativeInterface.SplashScreen.Hide();
			gameLoaded = true;
		}
	}

	/// <summary>
	/// A bgMusic value of 0, the default, activates the first music object and any other value
	/// activates the second; exactly one of the two stays active.
	/// </summary>
	private void setupMusic(bool skipFirstPlayCheck = false)
	{
		if (PlayerPrefs.GetInt("bgMusic", 0) == 0)
		{
			musicO7.SetActive(value: true);
			musicCelit.SetActive(value: false);
		}
		else
		{
			musicO7.SetActive(value: false);
			musicCelit.SetActive(value: true);
		}
	}

	private void setupPlayerMover()
	{
	}

	/// <summary>
	/// Shows a promo image cached by an earlier scene, if one was loaded, and subscribes to the
	/// news-ready event, whose handler reads the image file at the given path into a new sprite.
	/// The sprite and the loaded flag are static, so later loads of the scene show the button
	/// immediately.
	/// </summary>
	private void setCrossPromoButon()
	{
		crossPromoBtnWrapper.SetActive(crossPromoImageLoaded);
		if (crossPromoImageLoaded)
		{
			crossPromoImage.sprite = crossPromoImageSprite;
		}
		O7VesselInterface.News.OnManualNewsReady += delegate(string imagePath)
		{
			// The 200x200 size is only a starting size; LoadImage resizes the texture to the image
			// in the file.
			Texture2D texture2D = new Texture2D(200, 200);
			texture2D.LoadImage(File.ReadAllBytes(imagePath));
			crossPromoImageSprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), Vector2.zero);
			if (crossPromoImage != null)
			{
				crossPromoImage.sprite = crossPromoImageSprite;
				crossPromoBtnWrapper.SetActive(value: true);
				crossPromoImageLoaded = true;
			}
		};
	}

	public void crossPromoButtonAction()
	{
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
		// Clearing lastScore before leaving makes the next play scene show the high score instead
		// of replaying the review; the other navigation methods below do the same.
		PlayerPrefs.SetInt("lastScore", 0);
		O7VesselInterface.News.Show();
	}

	/// <summary>
	/// Replaces the player after a revive. The new player keeps the old z but is placed at x 4.5 if
	/// it died moving right (gameOverMoveSpeed &gt; 0) and at -4.5 otherwise, matching the
	/// direction that revive's moveUp has already reversed; with no player it starts at x 0 on the
	/// first row. The new player stays inactive until countDownResume switches it on.
	/// </summary>
	private void reInitPlayer()
	{
		didAddForce = false;
		Vector3 position;
		Quaternion rotation;
		if (playerObject)
		{
			rotation = Quaternion.identity;
			position = ((!(gameOverMoveSpeed > 0f)) ? new Vector3(-4.5f, 0.5f, playerObject.transform.position.z) : new Vector3(4.5f, 0.5f, playerObject.transform.position.z));
			UnityEngine.Object.Destroy(playerObject);
		}
		else
		{
			rotation = Quaternion.identity;
			position = new Vector3(0f, 0.5f, startingZ);
		}
		playerObject = UnityEngine.Object.Instantiate(playerObjectPrefab, position, rotation);
		mainCamera.GetComponent<cameraMove>().setCameraTarget(playerObject.transform);
		playerObject.GetComponent<playerSkinScript>().ChangeNow();
		playerObject.tag = "Player";
		playerObject.SetActive(value: false);
		playerObject.GetComponent<playerSkinScript>().TurnCharacterAround();
	}

	/// <summary>
	/// Spawns the run's player at the left end of the first row, x -4.5, and points the camera at
	/// it.
	/// </summary>
	private void firstInitPlayer()
	{
		Vector3 position = new Vector3(-4.5f, 0.5f, startingZ);
		playerObject = UnityEngine.Object.Instantiate(playerObjectPrefab, position, Quaternion.identity);
		mainCamera.GetComponent<cameraMove>().setCameraTarget(playerObject.transform);
		playerObject.GetComponent<playerSkinScript>().ChangeNow();
		playerObject.tag = "Player";
	}

	/// <summary>
	/// Resets the run to a full 10-unit floor from -5 to 5 on row startingZ with zero score, steps
	/// and revives, and reads the sound and first-play flags from preferences.
	/// </summary>
	private void initSceneValues()
	{
		prevSize = defaultPlatformSize;
		currentLeftBorder = defaultLeftBorderX;
		currentRightBodrer = defaultRightBorderX;
		currentZ = startingZ;
		timesMovedUp = 0;
		score = 0;
		levelStepCounter = 0;
		sequentialCounter = 0;
		reviveCounter = 0;
		newHighscore = false;
		soundEffectsOn = PlayerPrefs.GetInt("SoundEffectsOn", 1) == 1;
		firstPlayEverDone = ((PlayerPrefs.GetInt("firstPlayEverDone", 0) == 0) ? false : true);
	}

	/// <summary>
	/// Loads the level data for newLevel, or for the saved currentLevel when newLevel is 0, and
	/// sets the speeds and buffer from it. The background only changes when the level differs from
	/// the saved one or onLevelRestore is set. moveSpeed keeps its direction: positive when already
	/// moving right or in Starting, negative otherwise, so initialSpeed 6 while moving left gives
	/// -6 and a buffer of 0.15.
	/// </summary>
	private void initLevel(int newLevel = 0, bool onLevelRestore = false)
	{
		int savedLevel = PlayerPrefs.GetInt("currentLevel", 1);
		if (newLevel == 0)
		{
			level = savedLevel;
		}
		else
		{
			level = newLevel;
		}
		currentBgNumber = BackgroundChange.getBackgroundNumberFromLevel(level);
		if (level != savedLevel || onLevelRestore)
		{
			background.GetComponent<BackgroundChange>().changeBackgorundByLvl(level);
		}
		txtLevelGame.text = level.ToString();
		txtLevelMainMenu.text = level.ToString();
		currentLevel = LevelService.getLevelData(level);
		levelSize = currentLevel.size;
		initialSpeed = currentLevel.initialSpeed;
		finalSpeed = currentLevel.finalSpeed;
		// A speed of zero outside Starting counts as leftward here.
		if (moveSpeed > 0f || gameState == GameState.Starting)
		{
			moveSpeed = initialSpeed;
		}
		else
		{
			moveSpeed = 0f - initialSpeed;
		}
		buffer = Mathf.Abs(moveSpeed / bufferFactor);
	}

	private void initDisplayObjects()
	{
		contDiamonds.text = "0";
		tutorialObj.SetActive(value: false);
		pausedGamePanel.SetActive(value: false);
		resumingGamePanel.SetActive(value: false);
		StartFalling.paused = false;
		// The wheel is shown only after the first completed play.
		wheelObject.SetActive(firstPlayEverDone);
	}

	/// <summary>
	/// Toggles and then hides the journal panel so it starts hidden, then loads the achievement
	/// progress.
	/// </summary>
	private void initAchievements()
	{
		journalCanvas = UnityEngine.Object.FindObjectOfType<JournalCanvas>();
		journalCanvas.ToggleAchievementPanel();
		journalCanvas.HideAchievementPanel();
		Journal.Load();
	}

	private void initAdsAndDiamonds()
	{
		coinInfoMainMenu.GetComponent<DiamondsHandler>().updateDiamonds();
		coinInfoInfoTop.GetComponent<DiamondsHandler>().updateDiamonds();
		sinceLastDiamond = 0f;
		earnDiamondsWithAdsCounter = 0;
		// Granted achievements now add their points as coins; OnDestroy removes this handler,
		// since the static event would otherwise keep calling into the instance of a replaced
		// scene.
		AchievementEvents.OnAchievementGrant += GainDiamondsFromAchievement;
	}

	/// <summary>
	/// Fills the menu score panel. Before the first completed play it only sets the multiplier to
	/// 1. With lastScore 0 it shows the stored high score with its crown. After a finished run,
	/// with gameReviewState set, it shows the raw last score, stores a new high score if the
	/// multiplied score beats it and starts the count-up, then clears gameReviewState so this
	/// happens once; with lastScore set but no review pending the panel is left as it is.
	/// </summary>
	private void initHighscoreAndMultiplier()
	{
		O7Logger.Log("AppLog - initHighscoreAndMultiplier");
		O7Logger.Log("AppLog - gameReviewState=" + gameReviewState);
		int lastScore = PlayerPrefs.GetInt("lastScore", 0);
		scorePanel.SetActive(firstPlayEverDone);
		O7Logger.Log("AppLog - firstPlayEverDone=" + firstPlayEverDone);
		if (!firstPlayEverDone)
		{
			characterMultiplyer = 1;
			return;
		}
		int highScore = PlayerPrefs.GetInt("highScore", 0);
		O7Logger.Log("AppLog - highscore=" + highScore);
		O7Logger.Log("AppLog - lastScore=" + lastScore);
		characterMultiplyer = characterService.getNumberOfValidCharacters();
		multiplyer.text = "x" + characterMultiplyer;
		if (lastScore == 0)
		{
			O7Logger.Log("AppLog - lastScore == 0");
			highScoreAchievedObject.SetActive(value: true);
			highScoreAchievedCrown.SetActive(value: true);
			highScoreAchievedText.SetActive(value: false);
			currentHighscoreObject.SetActive(value: false);
			lastScoreText.text = highScore.ToString();
			lastScoreText.color = new Color(0.98828125f, 0.82421875f, 0.265625f);
		}
		else if (gameReviewState)
		{
			O7Logger.Log("AppLog - lastScore != 0");
			highScoreText.text = highScore.ToString();
			currentHighscoreObject.SetActive(value: true);
			highScoreAchievedObject.SetActive(value: false);
			highScoreAchievedCrown.SetActive(value: true);
			highScoreAchievedText.SetActive(value: true);
			currentDisplayedScore = lastScore;
			multipliedScore = lastScore * characterMultiplyer;
			// Example: lastScore 200 with 3 characters gives 600, and (600 - 200) / 70 = 5 per
			// step, about 80 steps; integer division gives 0 for gaps under 70, hence the minimum
			// of 1.
			multiplyerAdditor = (multipliedScore - lastScore) / 70;
			if (multiplyerAdditor == 0)
			{
				multiplyerAdditor = 1;
			}
			lastScoreText.text = currentDisplayedScore.ToString();
			// The high score preference is written here, before the animation starts, so any later
			// read already sees the new value.
			isHighscore = multipliedScore > PlayerPrefs.GetInt("highScore", 0);
			O7Logger.Log("AppLog - isHighscore=" + isHighscore);
			if (isHighscore)
			{
				O7Logger.Log("AppLog - isHighscore TRUE");
				PlayerPrefs.SetInt("highScore", multipliedScore);
			}
			gameReviewScoreUp = true;
			StartCoroutine(triggerScoreUp(characterMultiplyer));
			gameReviewState = false;
		}
	}

	/// <summary>
	/// Starts the review count-up. With a multiplier above 1 it plays the multiplier sound and
	/// shows the multiplier, waits 0.7 s and then plays the counting sound, skipping both sounds if
	/// StartPlaying has cleared gameReviewScoreUp meanwhile; with multiplier 1 it only shows the
	/// multiplier after a yield.
	/// </summary>
	private IEnumerator triggerScoreUp(int chMultiplier)
	{
		O7Logger.Log("AppLog - triggerScoreUp");
		if (chMultiplier > 1)
		{
			if (gameReviewScoreUp)
			{
				GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundMultiplyerIncrease();
				multiplyerObject.SetActive(value: true);
			}
			yield return new WaitForSeconds(0.7f);
			if (gameReviewScoreUp)
			{
				GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundScoreUp();
			}
		}
		else
		{
			yield return new WaitForSeconds(0f);
			multiplyerObject.SetActive(value: true);
		}
		scoreUp();
	}

	private IEnumerator scoreUpWait()
	{
		// WaitForSeconds(0) still yields, so the count-up advances one step per frame instead of
		// finishing inside a single call.
		yield return new WaitForSeconds(0f);
		scoreUp();
	}

	/// <summary>
	/// Runs 1.4 s after the count-up ends: swaps the current-highscore display for the
	/// high-score-achieved one and recolours the score text.
	/// </summary>
	private IEnumerator displayHighscore()
	{
		yield return new WaitForSeconds(1.4f);
		O7Logger.Log("AppLog - displayHighscore");
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundMultiplyerIncrease();
		highScoreAchievedObject.SetActive(value: true);
		currentHighscoreObject.SetActive(value: false);
		lastScoreText.color = new Color(0.98828125f, 0.82421875f, 0.265625f);
	}

	/// <summary>
	/// One count-up step: adds multiplyerAdditor, clamps at multipliedScore and schedules the next
	/// step. Once the target is reached, or the review has been cancelled, it stops the counting
	/// sound and, for a new high score, schedules displayHighscore. Example: 595 + 5 reaches 600,
	/// and the next call ends the count.
	/// </summary>
	private void scoreUp()
	{
		O7Logger.Log("AppLog - scoreUp currentDisplayedScore=" + currentDisplayedScore);
		O7Logger.Log("AppLog - scoreUp multipliedScore=" + multipliedScore);
		O7Logger.Log("AppLog - scoreUp gameReviewScoreUp=" + gameReviewScoreUp);
		O7Logger.Log("AppLog - scoreUp isHighscore=" + isHighscore);
		if (currentDisplayedScore != multipliedScore && gameReviewScoreUp)
		{
			currentDisplayedScore += multiplyerAdditor;
			if (currentDisplayedScore > multipliedScore)
			{
				currentDisplayedScore = multipliedScore;
			}
			lastScoreText.text = currentDisplayedScore.ToString();
			StartCoroutine(scoreUpWait());
			return;
		}
		O7Logger.Log("AppLog - scoreUp DO END");
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().stopSoundScoreUp();
		if (isHighscore && gameReviewScoreUp)
		{
			O7Logger.Log("AppLog -StartCoroutine(displayHighscore");
			StartCoroutine(displayHighscore());
		}
	}

	/// <summary>
	/// Reads the currentChar preference. Character 6 widens the perfect window to 0.25 and
	/// character 999 the great window to 0.5, while every other character uses 0.15 and 0.3.
	/// Characters 7, 8 and 5 pay 80%, 60% and 90% of the revive price, all others 100%.
	/// </summary>
	private void setCharacterAttributes()
	{
		if (PlayerPrefs.GetInt("currentChar", 0) == 6)
		{
			perfectTapSize = 0.25f;
			greatTapSize = 0.3f;
		}
		else if (PlayerPrefs.GetInt("currentChar", 0) == 999)
		{
			perfectTapSize = 0.15f;
			greatTapSize = 0.5f;
		}
		else
		{
			perfectTapSize = 0.15f;
			greatTapSize = 0.3f;
		}
		if (PlayerPrefs.GetInt("currentChar", 0) == 7)
		{
			revivePriceProcent = 0.8f;
		}
		else if (PlayerPrefs.GetInt("currentChar", 0) == 8)
		{
			revivePriceProcent = 0.6f;
		}
		else if (PlayerPrefs.GetInt("currentChar", 0) == 5)
		{
			revivePriceProcent = 0.9f;
		}
		else
		{
			revivePriceProcent = 1f;
		}
	}

	private void touchStart()
	{
		// Only the start of a single-finger touch counts, only while Playing, and not in the frame
		// after a revive.
		if (gameState == GameState.Playing && !wasJustRevived && gameState != GameState.Overlay && gameState != GameState.Starting && Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			SetActiveTouch(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
		}
	}

	/// <summary>
	/// Unity measures touch y from the bottom, so this accepts touches from 5 pixels up to
	/// topPixelIgnore and drops the strip above. In debug builds a region on the left is dropped as
	/// well; on a 1080x1920 screen that is x below 250 and y between 570 and 950, because integer
	/// division gives 1080 / 100 * 25 = 250 and 1920 / 100 = 19, with 19 * 30 = 570 and 19 * 50 =
	/// 950.
	/// </summary>
	private void SetActiveTouch(float activeTouchX, float activeTouchY)
	{
		if (activeTouchY <= topPixelIgnore && !(activeTouchY < 5f))
		{
			activeTouch = true;
			if (debug && activeTouchX < Screen.width / 100 * 25 && activeTouchY < Screen.height / 100 * 50 && activeTouchY > Screen.height / 100 * 30)
			{
				activeTouch = false;
			}
		}
	}

	/// <summary>
	/// Runs every Playing frame on level 1 for the first five steps. If there is a tap this frame,
	/// it keeps the tap only once the player is far enough toward the edge (2.5 from centre on
	/// steps 0 and 1, within 2 of the border on steps 2 and 3) and then restores normal time, and
	/// drops an early tap. Without a tap it slows time as the player nears the edge and shows
	/// Wait... or TAP NOW!; step 4 shows GO! and hides the tutorial after two seconds.
	/// </summary>
	private void setTutorial()
	{
		if (levelStepCounter == 0 && activeTouch)
		{
			if (playerObject.transform.position.x < firstTutorialDistance)
			{
				activeTouch = false;
			}
			else
			{
				Time.timeScale = 1f;
			}
		}
		else if (levelStepCounter == 1 && activeTouch)
		{
			if (playerObject.transform.position.x > 0f - firstTutorialDistance)
			{
				activeTouch = false;
			}
			else
			{
				Time.timeScale = 1f;
			}
		}
		else if (levelStepCounter == 2 && activeTouch)
		{
			if (playerObject.transform.position.x < currentRightBodrer - secondTutorialDistance)
			{
				activeTouch = false;
			}
			else
			{
				Time.timeScale = 1f;
			}
		}
		else if (levelStepCounter == 3 && activeTouch)
		{
			if (playerObject.transform.position.x > currentLeftBorder + secondTutorialDistance)
			{
				activeTouch = false;
			}
			else
			{
				Time.timeScale = 1f;
			}
		}
		else if (levelStepCounter == 0)
		{
			tutorialObj.SetActive(value: true);
			pauseGameBtn.SetActive(value: false);
			if (playerObject.transform.position.x > 4.5f)
			{
				Time.timeScale = 0f;
			}
			else if (playerObject.transform.position.x > 0f)
			{
				// Time slows linearly from 1 at the centre to 0 at x 4.5, so x 3 gives (4.5 - 3) /
				// 4.5 ≈ 0.33; past 4.5 time stands still until the player taps.
				Time.timeScale = (4.5f - playerObject.transform.position.x) / 4.5f;
			}
			if (playerObject.transform.position.x < firstTutorialDistance && tutorialTxt.text != "Wait...")
			{
				tutorialTxt.text = "Wait...";
				tutorialObj.GetComponent<tutorialPulsating>().pulse = false;
			}
			else if (playerObject.transform.position.x >= firstTutorialDistance && tutorialTxt.text != "TAP NOW!")
			{
				tutorialTxt.text = "TAP NOW!";
				tutorialObj.GetComponent<tutorialPulsating>().pulse = true;
			}
		}
		else if (levelStepCounter == 1)
		{
			if (playerObject.transform.position.x < -4.5f)
			{
				Time.timeScale = 0f;
			}
			else if (playerObject.transform.position.x < 0f)
			{
				Time.timeScale = (4.5f + playerObject.transform.position.x) / 4.5f;
			}
			if (playerObject.transform.position.x > 0f - firstTutorialDistance && tutorialTxt.text != "Wait...")
			{
				tutorialTxt.text = "Wait...";
				tutorialObj.GetComponent<tutorialPulsating>().pulse = false;
			}
			else if (playerObject.transform.position.x <= 0f - firstTutorialDistance && tutorialTxt.text != "TAP NOW!")
			{
				tutorialTxt.text = "TAP NOW!";
				tutorialObj.GetComponent<tutorialPulsating>().pulse = true;
			}
		}
		else if (levelStepCounter == 2)
		{
			if (playerObject.transform.position.x > currentRightBodrer - 0.2f)
			{
				Time.timeScale = 0.1f;
			}
			else if (playerObject.transform.position.x > 0f)
			{
				// Same slowdown measured against the trimmed right border, but held at 0.1 within
				// 0.2 of it so time never fully stops: border 4.7 and x 3 give 1.7 / 4.7 ≈ 0.36.
				Time.timeScale = (currentRightBodrer - playerObject.transform.position.x) / currentRightBodrer;
			}
			if (playerObject.transform.position.x < currentRightBodrer - secondTutorialDistance && tutorialTxt.text != "Wait...")
			{
				tutorialTxt.text = "Wait...";
				tutorialObj.GetComponent<tutorialPulsating>().pulse = false;
			}
			else if (playerObject.transform.position.x >= currentRightBodrer - secondTutorialDistance && tutorialTxt.text != "TAP NOW!")
			{
				tutorialTxt.text = "TAP NOW!";
				tutorialObj.GetComponent<tutorialPulsating>().pulse = true;
			}
		}
		else if (levelStepCounter == 3)
		{
			if (playerObject.transform.position.x < currentLeftBorder + 0.2f)
			{
				Time.timeScale = 0.1f;
			}
			else if (playerObject.transform.position.x < 0f)
			{
				// Mirror of the right-side formula: border -5 and x -2 give (5 - 2) / 5 = 0.6.
				Time.timeScale = (0f - currentLeftBorder + playerObject.transform.position.x) / (0f - currentLeftBorder);
			}
			if (playerObject.transform.position.x > currentLeftBorder + secondTutorialDistance && tutorialTxt.text != "Wait...")
			{
				tutorialTxt.text = "Wait...";
				tutorialObj.GetComponent<tutorialPulsating>().pulse = false;
			}
			else if (playerObject.transform.position.x <= currentLeftBorder + secondTutorialDistance && tutorialTxt.text != "TAP NOW!")
			{
				tutorialTxt.text = "TAP NOW!";
				tutorialObj.GetComponent<tutorialPulsating>().pulse = true;
			}
		}
		else if (levelStepCounter == 4)
		{
			pauseGameBtn.SetActive(value: true);
			tutorialTxt.text = "GO!";
			tutorialObj.GetComponent<tutorialPulsating>().pulse = false;
			StartCoroutine(hideTutorialOnTimeout());
		}
	}

	private IEnumerator hideTutorialOnTimeout()
	{
		yield return new WaitForSeconds(2f);
		tutorialObj.SetActive(value: false);
	}

	/// <summary>
	/// Per-frame loop. It resolves this frame's tap, then in Playing moves the player along x and
	/// either ends the run when the player passes a border plus buffer or climbs on an accepted
	/// tap, with god mode climbing instead of dying. Escape opens or cancels the exit prompt, and
	/// wasJustRevived is cleared last so it guards exactly one frame.
	/// </summary>
	private void Update()
	{
		activeTouch = false;
		touchStart();
		if (activeTouch)
		{
			GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
		}
		if (gameState == GameState.Playing)
		{
			if (currentLevel.level == 1 && levelStepCounter < 5)
			{
				setTutorial();
			}
			playerObject.transform.Translate(Vector3.right * Time.deltaTime * moveSpeed);
			// The player's edges are x ± 0.5. Example: right border 4.7 and buffer 0.15 end the
			// run once x + 0.5 exceeds 4.85, that is once x passes 4.35.
			if (playerObject.transform.position.x - 0.5f < currentLeftBorder - buffer || playerObject.transform.position.x + 0.5f > currentRightBodrer + buffer)
			{
				if (godMode)
				{
					moveUp();
				}
				else
				{
					gameOver();
				}
			}
			else if (activeTouch)
			{
				moveUp();
			}
		}
		else if (gameState == GameState.MainMenu)
		{
			playerObject.transform.Translate(Vector3.right * Time.deltaTime * moveSpeed);
		}
		else if (gameState == GameState.GameOver)
		{
			rotateOnDead();
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (gameState == GameState.MainMenu)
			{
				exitGameStart();
			}
			else if (gameState == GameState.Exit)
			{
				doNotExitGame();
			}
		}
		if (wasJustRevived)
		{
			wasJustRevived = false;
		}
	}

	/// <summary>
	/// Losing focus goes through the same path as an application pause.
	/// </summary>
	private void OnApplicationFocus(bool hasFocus)
	{
		if (!hasFocus)
		{
			HandleGamePauseEvent();
		}
	}

	private void OnApplicationPause(bool pause)
	{
		O7Logger.Log("AppLog - OnApplicationPause");
		if (pause)
		{
			HandleGamePauseEvent();
		}
		if (!pause)
		{
			setupReminders();
		}
	}

	/// <summary>
	/// During play with the pause button visible, opens the pause panel; during play while the
	/// button is hidden, as in the first tutorial steps, reloads the play scene instead. Other
	/// states ignore the event.
	/// </summary>
	private void HandleGamePauseEvent()
	{
		if (gameState == GameState.Playing && pauseGameBtn.activeSelf)
		{
			O7Logger.Log("AppLog - Pause game");
			pauseGame();
		}
		else if (gameState == GameState.Playing && !pauseGameBtn.activeSelf)
		{
			O7Logger.Log("AppLog - On pause -  Reload scene");
			SceneManager.LoadScene("play");
		}
	}

	public void beginPlayStarting()
	{
		MoveCharacter.GetComponent<StartMoveScript>().moveChar();
		setGameState(GameState.Starting);
	}

	/// <summary>
	/// Clears gameReviewScoreUp so a running count-up stops, spawns the player, reloads the level
	/// data (a rightward speed if the state is still Starting), starts the first floor falling and
	/// enters Playing.
	/// </summary>
	public void StartPlaying()
	{
		gameReviewScoreUp = false;
		LevelService.newLevelReached = false;
		O7Logger.Log("AppLog - StartPlaying gameReviewState=" + gameReviewState);
		O7Logger.Log("AppLog - StartPlaying gameReviewScoreUp=" + gameReviewScoreUp);
		firstInitPlayer();
		initLevel();
		startFirstFloorFall();
		setGameState(GameState.Playing);
		gameState = GameState.Playing;
	}

	private void startFirstFloorFall()
	{
		GameObject[] firstFloors = GameObject.FindGameObjectsWithTag("firstFloor");
		for (int i = 0; i < firstFloors.Length; i++)
		{
			firstFloors[i].GetComponent<StartFaliingFirstFloor>().StartFallingCountdown();
		}
	}

	/// <summary>
	/// Enters Overlay, or returns to the previous state and reloads the level data from the saved
	/// level.
	/// </summary>
	public void ToggleGameStateToOverlay()
	{
		if (gameState != GameState.Overlay)
		{
			setGameState(GameState.Overlay);
			return;
		}
		setGameState(prevGameState);
		initLevel();
	}

	/// <summary>
	/// Moves the left edge to the player's left side only if that lies further right, so the floor
	/// never widens: edge -5 and player x -4.3 give -4.8.
	/// </summary>
	private void setNewLeftBorder()
	{
		float newBorder = playerObject.transform.position.x - 0.5f;
		if (newBorder > currentLeftBorder)
		{
			currentLeftBorder = newBorder;
		}
	}

	/// <summary>
	/// Mirror of setNewLeftBorder: the right edge only ever moves left.
	/// </summary>
	private void setNewRightBorder()
	{
		float newBorder = playerObject.transform.position.x + 0.5f;
		if (newBorder < currentRightBodrer)
		{
			currentRightBodrer = newBorder;
		}
	}

	/// <summary>
	/// During a revive the floor resets to full width; otherwise the tap trims the edge the player
	/// is walking toward.
	/// </summary>
	private void setNewBorders()
	{
		if (gameState == GameState.Reviving)
		{
			currentLeftBorder = defaultLeftBorderX;
			currentRightBodrer = defaultRightBorderX;
		}
		else if (moveSpeed > 0f)
		{
			setNewRightBorder();
		}
		else if (moveSpeed < 0f)
		{
			setNewLeftBorder();
		}
	}

	/// <summary>
	/// Performs one climb: trims the border, moves to the next row, scores the tap and advances the
	/// level on its last row. It then rebuilds the preview floors, may drop a diamond, places the
	/// player on the new row, reverses and speeds it up, and has the floor maker of the current
	/// background build the new floor. revive reuses this in the Reviving state, which skips
	/// scoring.
	/// </summary>
	public void moveUp()
	{
		frameDiff = Time.frameCount - frameDiff;
		setNewBorders();
		currentZ += 1f;
		levelStepCounter++;
		// The climb that completes a level scores a flat 1 × level instead of being graded.
		if (gameState == GameState.Playing && levelStepCounter != levelSize)
		{
			checkTapQuality();
		}
		else if (gameState == GameState.Playing)
		{
			addLevelAdaptedScore(1);
		}
		if (levelStepCounter == levelSize)
		{
			levelStepCounter = 0;
			increaseLevel();
		}
		// Centre of the new floor is ((L + R) / 2, -0.15, currentZ); borders -5 and 4.7 give x
		// -0.15.
		curCenterPos = new Vector3(currentLeftBorder + currentRightBodrer, -0.3f, 2f * currentZ) / 2f;
		float floorSize = Mathf.Abs(currentLeftBorder - currentRightBodrer);
		sinceLastDiamond += 1f;
		deleteOldInfoFloors();
		instantiateNewInfoFloors();
		// increaseLevel earlier in this call resets prevSize to 10, so the climb that completes a
		// level drops no diamond; a floor that lost no width at all keeps 10 as well.
		if (prevSize != defaultPlatformSize)
		{
			if (PlayerPrefs.GetInt("currentChar", 0) == 4)
			{
				diamondRand = UnityEngine.Random.Range(0f, 100f);
				// Character 4 drops a diamond after 2 rows when the roll is above 50 and after 3
				// rows in any case; character 3 uses 3 and 5 rows, every other character 6 and 9.
				if (sinceLastDiamond >= 2f && diamondRand > 50f)
				{
					instantiatediamond(curCenterPos.x, floorSize, moveSpeed);
				}
				else if (sinceLastDiamond >= 3f)
				{
					instantiatediamond(curCenterPos.x, floorSize, moveSpeed);
				}
			}
			else if (PlayerPrefs.GetInt("currentChar", 0) == 3)
			{
				diamondRand = UnityEngine.Random.Range(0f, 100f);
				if (sinceLastDiamond >= 3f && diamondRand > 50f)
				{
					instantiatediamond(curCenterPos.x, floorSize, moveSpeed);
				}
				else if (sinceLastDiamond >= 5f)
				{
					instantiatediamond(curCenterPos.x, floorSize, moveSpeed);
				}
			}
			else
			{
				diamondRand = UnityEngine.Random.Range(0f, 100f);
				if (sinceLastDiamond >= 6f && diamondRand > 50f)
				{
					instantiatediamond(curCenterPos.x, floorSize, moveSpeed);
				}
				else if (sinceLastDiamond >= 9f)
				{
					instantiatediamond(curCenterPos.x, floorSize, moveSpeed);
				}
			}
		}
		playerObject.transform.position = new Vector3(playerObject.transform.position.x, 0.5f, currentZ);
		playerObject.GetComponent<playerSkinScript>().TurnCharacterAround();
		// Direction flips after every climb, and buffer is recomputed from the new speed before
		// any acceleration.
		moveSpeed *= -1f;
		buffer = Mathf.Abs(moveSpeed / bufferFactor);
		// Acceleration: each climb adds (finalSpeed - initialSpeed) / levelSize in the direction
		// of travel while the speed's magnitude is below finalSpeed; going from 5 to 8 over 10
		// rows adds 0.3 per row. It is skipped on the climb that completes a level, where
		// levelStepCounter is back at 0 and initLevel has already set the new level's starting
		// speed.
		if (levelStepCounter > 0 && moveSpeed < finalSpeed && moveSpeed > 0f - finalSpeed)
		{
			if (moveSpeed < 0f)
			{
				moveSpeed -= (finalSpeed - initialSpeed) / levelSize;
			}
			else if (moveSpeed > 0f)
			{
				moveSpeed += (finalSpeed - initialSpeed) / levelSize;
			}
		}
		// The new floor is built from the trimmed edge where it starts: from the left border when
		// now moving right and from the right border when moving left. currentBgNumber 1, 2 or 3
		// picks the floor maker; any other value builds nothing.
		if (currentBgNumber == 1)
		{
			if (moveSpeed > 0f)
			{
				greenFloorMaker.GetComponent<CreateNewFloorsTest>().createFloors(floorSize, currentLeftBorder, currentZ, fromLeft: false, moveSpeed);
			}
			else
			{
				greenFloorMaker.GetComponent<CreateNewFloorsTest>().createFloors(floorSize, currentRightBodrer, currentZ, fromLeft: true, moveSpeed);
			}
		}
		else if (currentBgNumber == 2)
		{
			if (moveSpeed > 0f)
			{
				brownFloorMaker.GetComponent<CreateNewFloorsTest>().createFloors(floorSize, currentLeftBorder, currentZ, fromLeft: false, moveSpeed);
			}
			else
			{
				brownFloorMaker.GetComponent<CreateNewFloorsTest>().createFloors(floorSize, currentRightBodrer, currentZ, fromLeft: true, moveSpeed);
			}
		}
		else if (currentBgNumber == 3)
		{
			if (moveSpeed > 0f)
			{
				grayFloorMaker.GetComponent<CreateNewFloorsTest>().createFloors(floorSize, currentLeftBorder, currentZ, fromLeft: false, moveSpeed);
			}
			else
			{
				grayFloorMaker.GetComponent<CreateNewFloorsTest>().createFloors(floorSize, currentRightBodrer, currentZ, fromLeft: true, moveSpeed);
			}
		}
		timesMovedUp++;
		// The next-level marker is placed on the first climb of the run; later ones come from
		// increaseLevel and revive.
		if (timesMovedUp == 1)
		{
			instantiateNextLevelInfoFloor();
		}
	}

	/// <summary>
	/// Advances to the next level: plays the new-level effect when level &gt; 1 and the next level
	/// is above the stored maxLevel, loads the new level's data, moves the big marker floor to the
	/// end of the new level, resets the floor to full width, and increments achievements 1, 2 and 3
	/// on reaching levels 3, 10 and 25.
	/// </summary>
	public void increaseLevel()
	{
		if (level > 1 && level + 1 > PlayerPrefs.GetInt("maxLevel", 1))
		{
			newLevelReached();
		}
		initLevel(level + 1);
		deleteOldBigInfoFloor();
		instantiateNextLevelInfoFloor();
		currentLeftBorder = defaultLeftBorderX;
		currentRightBodrer = defaultRightBorderX;
		if (level == 3 && !Journal.GetAchievement(1).completed)
		{
			Journal.Increment(1, 1);
			Journal.Save();
		}
		if (level == 10 && !Journal.GetAchievement(2).completed)
		{
			Journal.Increment(2, 1);
			Journal.Save();
		}
		if (level == 25 && !Journal.GetAchievement(3).completed)
		{
			Journal.Increment(3, 1);
			Journal.Save();
		}
		txtLevelGame.text = level.ToString();
		prevSize = defaultPlatformSize;
	}

	/// <summary>
	/// Ends the run once: a call in GameOver, or in the frame after a revive, returns at once. It
	/// freezes the player's animations, removes the chest, next-level markers and preview floors,
	/// records the raw score as lastScore, saves the camera state for a revive, updates the score
	/// achievements, sets the revive price and shows how many raw points are missing from the high
	/// score. The current level is saved so the next run starts on it.
	/// </summary>
	public void gameOver()
	{
		if (gameState == GameState.GameOver || wasJustRevived)
		{
			return;
		}
		Animator[] animators = playerObject.GetComponentsInChildren<Animator>();
		for (int i = 0; i < animators.Length; i++)
		{
			animators[i].enabled = false;
		}
		GameObject[] taggedObjects = GameObject.FindGameObjectsWithTag("chestInfo");
		for (int j = 0; j < taggedObjects.Length; j++)
		{
			UnityEngine.Object.Destroy(taggedObjects[j]);
		}
		taggedObjects = GameObject.FindGameObjectsWithTag("nextLevel");
		for (int k = 0; k < taggedObjects.Length; k++)
		{
			UnityEngine.Object.Destroy(taggedObjects[k]);
		}
		videoReviveInProgress = false;
		setGameState(GameState.GameOver);
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundFallingDown();
		gameOverMoveSpeed = moveSpeed;
		moveSpeed = 0f;
		PlayerPrefs.SetInt("lastScore", score);
		deleteOldInfoFloors();
		deleteOldBigInfoFloor();
		mainCamera.GetComponent<cameraMove>().saveCurrentCameraState();
		mainCamera.GetComponent<cameraMove>().endCamMove(timesMovedUp);
		// Achievement 4 is incremented when the run ends one row before the level's last.
		if (levelStepCounter + 1 == levelSize && !Journal.GetAchievement(4).completed)
		{
			Journal.Increment(4, 1);
			Journal.Save();
		}
		multipliedScore = score * characterMultiplyer;
		O7Logger.Log("AppLog - Score on gameOver score=" + score + " characterMultiplyer=" + characterMultiplyer);
		O7Logger.Log("AppLog - Score on gameOver multipliedScore=" + multipliedScore);
		if (!Journal.GetAchievement(25).completed && multipliedScore >= 100)
		{
			Journal.Increment(25, multipliedScore);
			Journal.Save();
		}
		if (!Journal.GetAchievement(26).completed && multipliedScore >= 1000)
		{
			Journal.Increment(26, multipliedScore);
			Journal.Save();
		}
		if (!Journal.GetAchievement(27).completed && multipliedScore >= 10000)
		{
			Journal.Increment(27, multipliedScore);
			Journal.Save();
		}
		if (!Journal.GetAchievement(28).completed && multipliedScore >= 100000)
		{
			Journal.Increment(28, multipliedScore);
			Journal.Save();
		}
		Journal.Save();
		setRevivePrice();
		int highScore = PlayerPrefs.GetInt("highScore", 0);
		if (highScore > multipliedScore)
		{
			isHighscore = false;
			O7Logger.Log("AppLog - x-to-highscore multipliedScore=" + multipliedScore + " highScore=" + highScore);
			int pointsToHighScore = highScore - multipliedScore;
			// The gap is divided by the multiplier because the player earns raw points: high score
			// 500, multiplied score 320 and multiplier 3 give ceil(180 / 3) = 60 to go.
			pointsToHighScore = Mathf.CeilToInt((float)pointsToHighScore / characterMultiplyer);
			xToNewHighScore.text = pointsToHighScore + " to new high score";
		}
		else
		{
			// A score equal to the stored high score also counts as a new high score here.
			isHighscore = true;
			xToNewHighScore.text = "New high score! Keep going!";
		}
		PlayerPrefs.SetInt("currentLevel", currentLevel.level);
	}

	/// <summary>
	/// Ends the run and goes on to the review reload; goToGameOverReview does nothing while a video
	/// revive is in progress.
	/// </summary>
	public void QuitGame()
	{
		gameOver();
		goToGameOverReview();
	}

	/// <summary>
	/// Price is 10 × level × revivePriceProcent, rounded: level 7 with character 8 (0.6) costs 42.
	/// Character 99 gets the first revive of a run for free.
	/// </summary>
	private void setRevivePrice()
	{
		if (reviveCounter == 0 && PlayerPrefs.GetInt("currentChar", 0) == 99)
		{
			revivePrice = 0;
		}
		else
		{
			revivePrice = Mathf.RoundToInt(10f * currentLevel.level * revivePriceProcent);
		}
		contDiamonds.text = revivePrice.ToString();
	}

	/// <summary>
	/// Runs every GameOver frame: spins the player at 200 degrees per second about z, with the sign
	/// taken from its last direction, and once per death frees the rigidbody and pushes it onward
	/// in its direction of travel and upward; reInitPlayer clears didAddForce.
	/// </summary>
	private void rotateOnDead()
	{
		float direction;
		if (gameOverMoveSpeed < 0f)
		{
			direction = 1f;
		}
		else
		{
			direction = -1f;
		}
		playerObject.GetComponent<Transform>().Rotate(Vector3.forward * Time.deltaTime * 200f * direction);
		if (!didAddForce)
		{
			playerObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			playerObject.GetComponent<Rigidbody>().AddForce(base.transform.right * 100f * (0f - direction));
			playerObject.GetComponent<Rigidbody>().AddForce(base.transform.up * 100f);
			didAddForce = true;
		}
	}

	public void setDiamondCheck()
	{
		randomNumberD = UnityEngine.Random.Range(0f, 2f);
		diamondCheck = (float)(timesMovedUp / PlayerPrefs.GetInt("highScore", 1)) * sinceLastDiamond * level / randomNumberD;
	}

	/// <summary>
	/// Places a diamond near one end of the floor, offset from the centre by floorSize / (2.2 + r /
	/// 3) with r in [0, 1], so a 9.7-wide floor gives 9.7 / 2.2 ≈ 4.41 down to 9.7 / 2.53 ≈ 3.83. A
	/// positive curSpeed puts it left of centre and a negative one right, which from moveUp and
	/// perfectTap is the end the player walks toward after the turn; zero speed leaves x at 0.
	/// </summary>
	public void instantiatediamond(float posx, float floorSize, float curSpeed)
	{
		float x = 0f;
		if (curSpeed < 0f)
		{
			x = posx + floorSize / (2.2f + UnityEngine.Random.value / 3f);
		}
		else if (curSpeed > 0f)
		{
			x = posx - floorSize / (2.2f + UnityEngine.Random.value / 3f);
		}
		GameObject diamond = UnityEngine.Object.Instantiate(diamondPrefab, new Vector3(x, 0.4f, currentZ - 0.2f), Quaternion.Euler(290f, 0f, 0f));
		diamond.transform.localScale = new Vector3(0.01046503f, 0.01046503f, 0.01046503f);
		sinceLastDiamond = 0f;
	}

	/// <summary>
	/// Adds to the shared diamond count and refreshes both on-screen counters when they exist.
	/// </summary>
	public void addDiamonds(int addVal)
	{
		DiamondsHandler.addDiamonds(addVal);
		if (coinInfoMainMenu != null)
		{
			coinInfoMainMenu.GetComponent<DiamondsHandler>().updateDiamonds();
			coinInfoInfoTop.GetComponent<DiamondsHandler>().updateDiamonds();
		}
	}

	/// <summary>
	/// Revives only when the player can pay; the price is charged after revive has run and
	/// achievement 9 has been updated.
	/// </summary>
	public void reviveWithDiamonds()
	{
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
		if (revivePrice <= DiamondsHandler.diamonds)
		{
			revive();
			if (!Journal.GetAchievement(9).completed)
			{
				Journal.Increment(9, 1);
				Journal.Save();
			}
			DiamondsHandler.substractDiamonds(revivePrice);
			coinInfoMainMenu.GetComponent<DiamondsHandler>().updateDiamonds();
			coinInfoInfoTop.GetComponent<DiamondsHandler>().updateDiamonds();
		}
	}

	/// <summary>
	/// Marks the pending reward as revive, so rewardWasGiven or rewardNotGiven route the result
	/// back here, and blocks the review button meanwhile. lastScore is cleared first, so if the
	/// video is cancelled the reloaded scene takes the lastScore 0 branch and shows the high score
	/// rather than a count-up.
	/// </summary>
	public void reviveWithVideoAd()
	{
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
		if (O7VesselInterface.Video.IsRewardedVideoLoaded())
		{
			PlayerPrefs.SetString("videoViewResult", "revive");
			videoReviveInProgress = true;
			PlayerPrefs.SetInt("lastScore", 0);
			O7VesselInterface.Video.ShowRewardedVideo("revive");
		}
		else
		{
			VideoNotAvailableTxtObject.SetActive(value: true);
			adFreeTxtShaddow.effectColor = new Color(0.4609375f, 0.4609375f, 0.4609375f);
			WatchVideoToReviveBtn.GetComponent<Button>().interactable = false;
			O7Logger.Log("AppLog - Video not loaded");
		}
	}

	private void cancelRevive()
	{
		loadPlaySceneOnGameOver();
	}

	/// <summary>
	/// Restarts play on the row where the run ended: it removes the solid floors, restores the
	/// direction at death and steps the counters and row back by one, so that moveUp in the
	/// Reviving state climbs to the same row on a full-width floor without scoring. A new inactive
	/// player is created, the camera restored, and a three-second countdown resumes play; falling
	/// floors stay paused until then.
	/// </summary>
	private void revive()
	{
		setGameState(GameState.Reviving);
		deleteGameFloors();
		wasJustRevived = true;
		moveSpeed = gameOverMoveSpeed;
		levelStepCounter--;
		currentZ -= 1f;
		timesMovedUp--;
		moveUp();
		reInitPlayer();
		instantiateNextLevelInfoFloor();
		gameOverCanvas.SetActive(value: false);
		mainCamera.GetComponent<cameraMove>().notEnd(timesMovedUp);
		mainCamera.GetComponent<cameraMove>().resetCameraStateToSaved();
		reviveCounter++;
		gameOverFillerObject.GetComponent<gameOverLoader>().ResetTimer();
		StartFalling.PauseFalling();
		resumeGame();
	}

	/// <summary>
	/// Grades a tap by how much width the floor lost: at most perfectTapSize is perfect (3 × level
	/// points), at most greatTapSize great (2 ×), more is plain (1 ×) and breaks the streak. The
	/// first four steps of level 1 always score 1 ×. Example with default sizes: 10 down to 9.8
	/// loses 0.2, which is great.
	/// </summary>
	public void checkTapQuality()
	{
		curSize = currentRightBodrer - currentLeftBorder;
		float sizeLoss = prevSize - curSize;
		prevSize = curSize;
		if (currentLevel.level == 1 && levelStepCounter < 4)
		{
			addLevelAdaptedScore(1);
		}
		else if (sizeLoss <= perfectTapSize)
		{
			sequentialCounter++;
			perfectTap();
			addLevelAdaptedScore(3);
		}
		else if (sizeLoss <= greatTapSize)
		{
			sequentialCounter++;
			greatTap();
			addLevelAdaptedScore(2);
		}
		else
		{
			sequentialCounter = 0;
			addLevelAdaptedScore(1);
		}
	}

	/// <summary>
	/// Increments achievements 15 to 17 together until 17 completes and the streak achievements at
	/// 3, 5 and 15 in a row, flashes the perfect label, and for characters 12 and 17 drops a bonus
	/// diamond on the new floor.
	/// </summary>
	public void perfectTap()
	{
		if (!Journal.GetAchievement(17).completed)
		{
			Journal.Increment(15, 1);
			Journal.Increment(16, 1);
			Journal.Increment(17, 1);
			Journal.Save();
		}
		if (sequentialCounter == 3 && !Journal.GetAchievement(22).completed)
		{
			Journal.Increment(22, 1);
			Journal.Save();
		}
		if (sequentialCounter == 5 && !Journal.GetAchievement(23).completed)
		{
			Journal.Increment(23, 1);
			Journal.Save();
		}
		if (sequentialCounter == 15 && !Journal.GetAchievement(24).completed)
		{
			Journal.Increment(24, 1);
			Journal.Save();
		}
		StartCoroutine(HandlePerfectGameObject());
		if (PlayerPrefs.GetInt("currentChar", 0) == 12)
		{
			instantiatediamond(curCenterPos.x, curSize, moveSpeed);
		}
		if (PlayerPrefs.GetInt("currentChar", 0) == 17)
		{
			instantiatediamond(curCenterPos.x, curSize, moveSpeed);
		}
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundPerfect();
	}

	/// <summary>
	/// Hides both labels before showing perfect, so it replaces a great label still on screen; the
	/// label hides again after two seconds.
	/// </summary>
	private IEnumerator HandlePerfectGameObject()
	{
		perfectGameObject.SetActive(value: false);
		greatGameObject.SetActive(value: false);
		perfectGameObject.SetActive(value: true);
		yield return new WaitForSeconds(2f);
		perfectGameObject.SetActive(value: false);
	}

	public void newLevelReached()
	{
		StartCoroutine(HandleNewLevelGameObject());
		playThreeDiamondAudio();
	}

	/// <summary>
	/// Grows the next-level marker uniformly by 0.018 per second until its x scale reaches 0.015,
	/// then destroys it; it stops early if the marker is destroyed meanwhile, as gameOver does.
	/// </summary>
	private IEnumerator HandleNewLevelGameObject()
	{
		GameObject nextLevel = GameObject.FindGameObjectWithTag("nextLevel");
		if (nextLevel == null)
		{
			yield return null;
			yield break;
		}
		while (nextLevel.transform.localScale.x < 0.015f)
		{
			nextLevel.transform.localScale += new Vector3(0.018f * Time.deltaTime, 0.018f * Time.deltaTime, 0.018f * Time.deltaTime);
			yield return null;
			if (nextLevel == null)
			{
				yield break;
			}
		}
		if (nextLevel != null)
		{
			UnityEngine.Object.Destroy(nextLevel);
		}
	}

	public void nextLevelReached()
	{
		perfectGameObject.SetActive(value: false);
		greatGameObject.SetActive(value: false);
	}

	/// <summary>
	/// Same streak handling as perfectTap, with achievements 19 to 21 counted until 21 completes.
	/// </summary>
	public void greatTap()
	{
		if (!Journal.GetAchievement(21).completed)
		{
			Journal.Increment(19, 1);
			Journal.Increment(20, 1);
			Journal.Increment(21, 1);
			Journal.Save();
		}
		if (sequentialCounter == 3 && !Journal.GetAchievement(22).completed)
		{
			Journal.Increment(22, 1);
			Journal.Save();
		}
		if (sequentialCounter == 5 && !Journal.GetAchievement(23).completed)
		{
			Journal.Increment(23, 1);
			Journal.Save();
		}
		if (sequentialCounter == 15 && !Journal.GetAchievement(24).completed)
		{
			Journal.Increment(24, 1);
			Journal.Save();
		}
		StartCoroutine(HandleGreatGameObject());
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundGreat();
	}

	private IEnumerator HandleGreatGameObject()
	{
		greatGameObject.SetActive(value: false);
		perfectGameObject.SetActive(value: false);
		greatGameObject.SetActive(value: true);
		yield return new WaitForSeconds(2f);
		greatGameObject.SetActive(value: false);
	}

	public void playOneDiamondAudio()
	{
	}

	public void playThreeDiamondAudio()
	{
	}

	/// <summary>
	/// Toggles the journal panel and switches between Achievements, which freezes time, and
	/// MainMenu.
	/// </summary>
	public void toggleAchievements()
	{
		journalCanvas.ToggleAchievementPanel();
		if (gameState == GameState.Achievements)
		{
			setGameState(GameState.MainMenu);
		}
		else
		{
			setGameState(GameState.Achievements);
		}
	}

	public void goToAchivements()
	{
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
		PlayerPrefs.SetInt("lastScore", 0);
		SceneManager.LoadScene("HighscoresAndLeaderboards");
	}

	/// <summary>
	/// Cycles currentChar through 0, 1, 2, 3 and back to 0; any other character is kept, and the
	/// skin is reapplied either way.
	/// </summary>
	public void ChangeSkin()
	{
		if (PlayerPrefs.GetInt("currentChar", 0) == 0)
		{
			PlayerPrefs.SetInt("currentChar", 1);
		}
		else if (PlayerPrefs.GetInt("currentChar", 0) == 1)
		{
			PlayerPrefs.SetInt("currentChar", 2);
		}
		else if (PlayerPrefs.GetInt("currentChar", 0) == 2)
		{
			PlayerPrefs.SetInt("currentChar", 3);
		}
		else if (PlayerPrefs.GetInt("currentChar", 0) == 3)
		{
			PlayerPrefs.SetInt("currentChar", 0);
		}
		playerObject.GetComponent<playerSkinScript>().ChangeNow();
	}

	public void GainDiamondsFromAchievement(Achievement achievement)
	{
		O7Logger.Log("GainDiamondsFromAchievement, achivement=" + achievement.title + " value= " + achievement.points);
		addDiamonds(achievement.points);
	}

	public void putDiamondInMiddle()
	{
		instantiatediamond(curCenterPos.x, curSize, moveSpeed);
	}

	public void ContWithChartboostAds()
	{
		earnDiamondsWithAdsCounter++;
	}

	public void goToLeaderboards()
	{
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
		PlayerPrefs.SetInt("lastScore", 0);
		O7VesselInterface.Application.ShowLeaderboard();
	}

	public void exitGameStart()
	{
		setGameState(GameState.Exit);
	}

	public void exitGameFinish()
	{
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
		Application.Quit();
	}

	public void doNotExitGame()
	{
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
		setGameState(prevGameState);
	}

	public void goToGameOverReview()
	{
		if (!videoReviveInProgress)
		{
			GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
			loadPlaySceneOnGameOver();
		}
	}

	/// <summary>
	/// Finishes a run: marks the first play done, sets the static gameReviewState so the reloaded
	/// scene runs the score review, and reports the multiplied score to the native layer only when
	/// it is a high score (otherwise 0), also copying it into userState. The user state is then
	/// saved and the play scene reloaded.
	/// </summary>
	public void loadPlaySceneOnGameOver()
	{
		PlayerPrefs.SetInt("firstPlayEverDone", 1);
		gameReviewState = true;
		O7Logger.Log("AppLog - loadPlaySceneOnGameOver gameReviewState=" + gameReviewState);
		O7Logger.Log("AppLog - loadPlaySceneOnGameOver - isHighscore=" + isHighscore);
		if (isHighscore)
		{
			O7Logger.Log("AppLog - loadPlaySceneOnGameOver(with highscore) - NOT SaveUserState() event");
			O7VesselInterface.Application.OnGameplayEnded(multipliedScore);
			userState.hS = multipliedScore;
		}
		else
		{
			O7Logger.Log("AppLog - loadPlaySceneOnGameOver(noHighScore) - NOT SaveUserState() event");
			O7VesselInterface.Application.OnGameplayEnded(0L);
		}
		O7Logger.Log("AppLog - loadPlaySceneOnGameOver - SaveUserState() event");
		O7VesselInterface.Application.SaveUserState(false);
		SceneManager.LoadScene("play");
	}

	/// <summary>
	/// Lays clear preview floors on every remaining row of the level except the last, at the
	/// current floor's width and centre, coloured by their distance. Example: levelSize 10 at step
	/// 3 places rows currentZ + 1 to currentZ + 6; the last row gets its marker from
	/// instantiateNextLevelInfoFloor.
	/// </summary>
	public void instantiateNewInfoFloors()
	{
		infoZ = currentZ;
		int remainingSteps = levelSize - levelStepCounter;
		for (int i = 1; i < remainingSteps; i++)
		{
			Vector3 center = new Vector3(currentLeftBorder + currentRightBodrer, -0.3f, 2f * (infoZ + i)) / 2f;
			float floorWidth = Mathf.Abs(currentLeftBorder - currentRightBodrer);
			GameObject infoFloor = UnityEngine.Object.Instantiate(floorPrefabClear, new Vector3(center.x, -0.15f, infoZ + i), Quaternion.identity);
			infoFloor.transform.localScale = new Vector3(floorWidth, 0.3f, 1f);
			infoFloor.GetComponentInChildren<changeClearFloorColor>().changeColor(i);
			infoFloor.transform.GetChild(2).gameObject.SetActive(value: false);
		}
	}

	public void deleteGameFloors()
	{
		gameObjects = GameObject.FindGameObjectsWithTag("solidFloor");
		for (int i = 0; i < gameObjects.Length; i++)
		{
			UnityEngine.Object.Destroy(gameObjects[i]);
		}
	}

	/// <summary>
	/// Places the big marker floor on the row that completes the level, currentZ + levelSize -
	/// levelStepCounter, so row 3 at step 3 of 10 gives row 10. A chest and a next-level marker are
	/// added there when level &gt; 1 and the next level is above the stored maxLevel, the same
	/// condition increaseLevel uses for newLevelReached.
	/// </summary>
	public void instantiateNextLevelInfoFloor()
	{
		float nextLevelZ = currentZ + levelSize - levelStepCounter;
		UnityEngine.Object.Instantiate(floorPrefabClearBig, new Vector3(0f, -0.48f, nextLevelZ), Quaternion.identity).transform.localScale = new Vector3(1f, 1f, 1f);
		if (level > 1 && level + 1 > PlayerPrefs.GetInt("maxLevel", 1))
		{
			UnityEngine.Object.Instantiate(myChestObject, new Vector3(0f, 0.7f, nextLevelZ), Quaternion.identity).gameObject.tag = "chestInfo";
			UnityEngine.Object.Instantiate(nextLevelPrefab, new Vector3(0f, 0.7f, nextLevelZ), Quaternion.identity).gameObject.tag = "nextLevel";
		}
	}

	public void deleteOldInfoFloors()
	{
		gameObjects = GameObject.FindGameObjectsWithTag("clearFloor");
		for (int i = 0; i < gameObjects.Length; i++)
		{
			UnityEngine.Object.Destroy(gameObjects[i]);
		}
	}

	public void deleteOldBigInfoFloor()
	{
		gameObjects = GameObject.FindGameObjectsWithTag("clearFloorBig");
		for (int i = 0; i < gameObjects.Length; i++)
		{
			UnityEngine.Object.Destroy(gameObjects[i]);
		}
	}

	/// <summary>
	/// Resets buyFinished to 0 before starting the ads removal purchase; the store callbacks later
	/// set it to 1 or -1.
	/// </summary>
	public void removeAds()
	{
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
		PlayerPrefs.SetInt("buyFinished", 0);
		O7VesselInterface.Store.PerformBuy("com.dalderix.path.hopper.removeads");
	}

	public void LoadCharSelect()
	{
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
		PlayerPrefs.SetInt("lastScore", 0);
		SceneManager.LoadScene("SelectCharaterScene");
	}

	public void GoToSettings()
	{
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
		PlayerPrefs.SetInt("lastScore", 0);
		O7VesselInterface.Application.ShowSettings();
	}

	public void loadScene(string sceneName)
	{
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
		PlayerPrefs.SetInt("lastScore", 0);
		SceneManager.LoadScene(sceneName);
	}

	public void setEnviroment()
	{
		currentEnv = PlayerPrefs.GetInt("currentEnvioment", 0);
	}

	/// <summary>
	/// Cycles the environment through 0, 1 and 2 and stores the choice.
	/// </summary>
	public void toggleEnviroment()
	{
		currentEnv = (currentEnv + 1) % envCount;
		PlayerPrefs.SetInt("currentEnvioment", currentEnv);
		setEnviroment();
	}

	/// <summary>
	/// Adds multiplier × level to the raw score, so a perfect tap on level 4 adds 12.
	/// </summary>
	public void addLevelAdaptedScore(int multiplier)
	{
		score += multiplier * level;
		txtCurrentScore.text = score.ToString();
	}

	public void watchAddForFreeGift()
	{
		PlayerPrefs.SetString("rewardType", "endGame");
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
		PlayerPrefs.SetInt("lastScore", 0);
		SceneManager.LoadScene("Reward");
	}

	/// <summary>
	/// Shows the marker when the user's diamonds exceed the cheapest unowned character's value; a
	/// value of 0 hides it.
	/// </summary>
	public void setCharacterAvailableMarker()
	{
		int cheapestUnownedCharacterValue = characterService.getCheapestUnownedCharacterValue();
		if (userState.dm > cheapestUnownedCharacterValue && cheapestUnownedCharacterValue != 0)
		{
			characterAvailableMarker.SetActive(value: true);
		}
		else
		{
			characterAvailableMarker.SetActive(value: false);
		}
	}

	/// <summary>
	/// Enters Overlay, which keeps Time.timeScale but stops Update from moving the player, then
	/// pauses the falling floors and freezes the player's animations; resumeGame undoes all of
	/// these.
	/// </summary>
	public void pauseGame()
	{
		pausedGamePanel.SetActive(value: true);
		setGameState(GameState.Overlay);
		StartFalling.PauseFalling();
		Animator[] animators = playerObject.GetComponentsInChildren<Animator>();
		for (int i = 0; i < animators.Length; i++)
		{
			animators[i].enabled = false;
		}
	}

	/// <summary>
	/// Counts 3, 2, 1 one second apart through countDownResume, which restarts itself with the
	/// counter lowered by one and at 0 resumes falling, re-enters Playing, activates the player and
	/// restarts its animations.
	/// </summary>
	public void resumeGame()
	{
		pausedGamePanel.SetActive(value: false);
		resumingGamePanel.SetActive(value: true);
		resumeCountdown = 3;
		StartCoroutine(countDownResume());
	}

	private IEnumerator countDownResume()
	{
		if (resumeCountdown != 0)
		{
			pauseCountDownTxt.text = resumeCountdown.ToString();
			yield return new WaitForSeconds(1f);
			resumeCountdown--;
			StartCoroutine(countDownResume());
			yield break;
		}
		resumingGamePanel.SetActive(value: false);
		StartFalling.ResumeFalling();
		setGameState(GameState.Playing);
		playerObject.SetActive(value: true);
		Animator[] animators = playerObject.GetComponentsInChildren<Animator>();
		for (int i = 0; i < animators.Length; i++)
		{
			animators[i].enabled = true;
		}
	}

	/// <summary>
	/// In god mode Update climbs instead of ending the run when the player passes a border.
	/// </summary>
	public void ToggleGodMode()
	{
		godMode = !godMode;
		if (godMode)
		{
			godModeImg.GetComponent<Image>().color = new Color32(90, 222, 88, 100);
		}
		else
		{
			godModeImg.GetComponent<Image>().color = new Color32(192, 192, 192, 100);
		}
	}

	/// <summary>
	/// Sets Time.timeScale directly; the next setGameState call that sets a scale overrides it.
	/// </summary>
	public void ToggleDebugPause()
	{
		debugPaused = !debugPaused;
		if (debugPaused)
		{
			Time.timeScale = 0f;
			debugPausedImg.GetComponent<Image>().color = new Color32(byte.MaxValue, 47, 95, 100);
		}
		else
		{
			Time.timeScale = 1f;
			debugPausedImg.GetComponent<Image>().color = new Color32(192, 192, 192, 100);
		}
	}

	public void OnDestroy()
	{
		AchievementEvents.OnAchievementGrant -= GainDiamondsFromAchievement;
	}
}
