/*
 * Runs a prize wheel with eight panels, where the result is chosen before the wheel turns.
 * calculateReward fills the eight reward slots, shows them on the panels, rolls the winning index
 * and saves a target rotation. spinTheWheel starts the wheel. The wheel then calls OnSpinEnd,
 * which shows and grants the reward. ExitReward rolls the next result. Rewarded-video availability
 * is polled once per second to switch the video buttons on or off. The flags
 * checkAdVideoAvailableActive and rewardDialogClosed stop the polling coroutines from stacking or
 * from outliving the dialog.
 */
using System.Collections;

using System.Collections.Generic;



using UnityEngine;

using System;

using UnityEngine.UI;

using Outfit7.Util;

using Outfit7.Sdk.NativeInterface;

using Outfit7.Sdk;



public class WheelScript : MonoBehaviour {

	public GameObject mainCamera;

	public GameObject videoNotAvailable;

	public GameObject videoAdButton;

	public Shadow videoAdTextShadow;

	public GameObject exitButton;

	public Button topMenuShopButton;

	public GameObject panel1diamond;

	public GameObject panel2diamond;

	public GameObject panel3diamond;

	public GameObject panel4diamond;

	public GameObject panel5diamond;

	public GameObject panel6diamond;

	public GameObject panel7diamond;

	public GameObject panel8diamond;

	public GameObject panel1character;

	public GameObject panel3character;

	public GameObject panel5character;

	public GameObject panel7character;

	public Text panel1characterTime;

	public Text panel3characterTime;

	public Text panel5characterTime;

	public Text panel7characterTime;

	public Text panel1diamondValue;

	public Text panel2diamondValue;

	public Text panel3diamondValue;

	public Text panel4diamondValue;

	public Text panel5diamondValue;

	public Text panel6diamondValue;

	public Text panel7diamondValue;

	public Text panel8diamondValue;



	/// <summary>
	/// Cumulative upper bounds for the roll, one per slot; a roll picks the first slot whose bound
	/// is at or above it.
	/// </summary>
	private int[] oddsMapper;



	private int rotation;

	/// <summary>
	/// Winning slot, 0 to 7; slot i is shown on panel i+1.
	/// </summary>
	private int selectedItemIndex;

	/// <summary>
	/// Coin multiplier from the player's level, clamped to the range 2 to 10.
	/// </summary>
	private int factor;

	

	public bool canSpin;



	public GameObject wheel;

	public GameObject spinPanel;

	public GameObject actionPanel;

	public Text coinsToBuySpin;



	public GameObject diamondsObject;

	public GameObject goToShopDialog;



	public GameObject dimBackground;

	public GameObject rewardDialog;

	public GameObject RewardCoin;

	public GameObject RewardChar;



	public GameObject CharSelected;



	public GameObject WatchToDoubleBtn;

	public GameObject adUnavailableTxtDouble;

	public Shadow doubleAdTextShadow;

	public Text charSelectedButonTxt;



	public Text coinAmount;

	public Text charName;

	public Text charDescription;

	public Image charImage;



	private int spinPrice;

	private bool firstSpinEver;



	private bool debug;

	public GameObject debugSpinWheelBtn;



	/// <summary>
	/// "coin" or "char" per slot; displayReward branches on this, not on charRewardName.
	/// </summary>
	private string[] rewardTypes = new string[8];

	/// <summary>
	/// Coin amount for coin slots, or rental hours for character slots.
	/// </summary>
	private int[] rewardValues = new int[8];

	string[] charRewardName = { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };

	/// <summary>
	/// Cleared while the reward dialog is open; WaitAndRecheckDoubleCoinVideo only keeps polling
	/// while this is false.
	/// </summary>
	private bool rewardDialogClosed = true;

	/// <summary>
	/// True while a one-second recheck is pending, so callers skip starting a second polling loop.
	/// </summary>
	private bool checkAdVideoAvailableActive = false;



	private int doubledReward;

	private int currCoinsDisplayed;



	// Use this for initialization

	void Start() {



		firstSpinEver = PlayerPrefs.GetInt ("firstSpinEverDone", 0) == 0;



		spinPrice = 30;



		goToShopDialog.SetActive (false);

		// resetSpin also rolls the first result, so a result is ready before any spin is possible.
		resetSpin ();



		// Using the stored free gift clears its flag and schedules the next gift. The spin panel
		// replaces the action panel, and exit is hidden until the spin ends.
		if (PlayerPrefs.GetInt ("freeGiftAvailable", 0) == 1) {

			spinPanel.SetActive (true);

			actionPanel.SetActive (false);

			canSpin = true;



			PlayerPrefs.SetInt ("freeGiftAvailable", 0);

			setNewGiftTime ();



			exitButton.SetActive (false);

		} else {

			exitButton.SetActive (true);

		}



		if (!checkAdVideoAvailableActive) {

			checkAdVideoAvailable ();

		}



		if (BuildConfig.IsProdOrDevel) {

			debug = true;

		}

		debugSpinWheelBtn.SetActive (debug);

	}



	/// <summary>
	/// If the rewarded video is not loaded, the watch button is greyed out and a recheck is
	/// scheduled. Each recheck calls this again, so polling continues every second until a video
	/// loads.
	/// </summary>
	private void checkAdVideoAvailable() {

		if (!mainScript.O7VesselInterface.Video.IsRewardedVideoLoaded()) {

			videoNotAvailable.SetActive(true);

			videoAdButton.GetComponent<Button>().interactable = false;

			videoAdTextShadow.effectColor = new Color(0.4609375f, 0.4609375f, 0.4609375f);

			Debug.LogError("ERROR - video not loaded");



			StartCoroutine(WaitAndRecheckAdFreeVideoAvailable());

		} else {

			videoNotAvailable.SetActive(false);

			videoAdButton.GetComponent<Button>().interactable = true;

			videoAdTextShadow.effectColor = new Color(0.76953125f, 0.29296875f, 0);

		}

	}



	private IEnumerator WaitAndRecheckAdFreeVideoAvailable() {

		checkAdVideoAvailableActive = true;

		yield return new WaitForSeconds(1.0f);

		// The flag is cleared before rechecking, so the recheck can schedule the next round
		// itself.
		checkAdVideoAvailableActive = false;

		checkAdVideoAvailable();

	}



	private void setNewGiftTime() {

		// The next-gift time is one hour in milliseconds added to this value. It is stored as a
		// string because PlayerPrefs has no long type.
		long now = DateTime.UtcNow.ToBinary() / 10000;

		long giftIntervalMs = 3600000L;// In milliseconds



		PlayerPrefs.SetString ("nextGiftTime", (now + giftIntervalMs).ToString());// 1 hour



		mainScript.setupReminders ();

	}



	public void resetSpin() {



		calculateReward();



		resetScreen();

		spinPanel.SetActive(false);

		actionPanel.SetActive(true);

		

		setActionPanel();

	}



	public void spinTheWheel() {

		O7Logger.Log ("AppLog - spinTheWheel", O7LogType.Debug);



		resetScreen();



		spinPanel.SetActive(false);

		actionPanel.SetActive(false);



		// SetSpinningState hides both panels and clears canSpin, and canSpin is set back to true
		// right after.
		SetSpinningState ();

		canSpin = true;



		// Avoid entering WheelScreen during spin

		topMenuShopButton.enabled = false;



		// The wheel calls OnSpinEnd when it stops, which leads to displayReward.
		wheel.GetComponent<SpinThingyScript>().startRotation();

	}



	public void rewardCanceled() {

		if (!checkAdVideoAvailableActive) {

			checkAdVideoAvailable ();

		}

	}



	public void resetScreen() {

		dimBackground.SetActive(false);

		rewardDialog.SetActive(false);

		CharSelected.SetActive (false);



		exitButton.SetActive (true);

		// Re-enables the shop button that spinTheWheel disables. spinTheWheel therefore calls this
		// first and disables the button afterwards.
		topMenuShopButton.enabled = true;



	}



	public void calculateReward() {



		// The "homescreen" reward type selects the gift layout, which has its own odds and coin
		// values. Any other value selects the standard layout.
		bool isGiftMap = PlayerPrefs.GetString ("rewardType") == "homescreen";



		int level = PlayerPrefs.GetInt ("currentLevel", 1);

		// Integer division: level 5 gives 1, raised to 2; level 13 gives 3; level 60 gives 15,
		// capped to 10.
		factor = level / 4;

		if (factor < 2)

			factor = 2;

		else if (factor > 10)

			factor = 10;



		// Only indices 0 to 3 are read. A null or empty entry turns its slot into a fixed coin
		// prize.
		string[] rewardCharacters = characterService.GetRewardCharacters ();



		if (isGiftMap) {

			// Gift odds over rolls 0 to 100: slot 0 wins for rolls 0 to 5, which is 6 of 101
			// values; slot 1 wins for 6 to 45.
			oddsMapper = new int[8] {5, 45, 75, 87, 88, 93, 98, 100};



			if (rewardCharacters [0] != null && rewardCharacters [0].Length > 0) {

				rewardTypes [0] = "char";

				charRewardName [0] = rewardCharacters [0];

				rewardValues [0] = 3;



				panel1character.SetActive (true);

				panel1diamond.SetActive (false);



				panel1character.transform.GetComponentInChildren<Image> ().sprite = mainCamera.GetComponent<characterService> ().getCharacterSpriteByName (charRewardName [0]);

				panel1character.transform.GetComponentInChildren<Text> ().text = rewardValues [0] + "h";

			} else {

				rewardTypes [0] = "coin";

				rewardValues [0] = 15;



				panel1character.SetActive (false);

				panel1diamond.SetActive (true);



				panel1diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [0].ToString ();

			}



			rewardTypes [1] = "coin";

			rewardValues [1] = factor;

			// Coin panels only have their text updated; only panels 1, 3, 5 and 7 switch between
			// character and coin views.
			panel2diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [1].ToString ();



			rewardTypes [2] = "coin";

			rewardValues [2] = factor * 2;

			// In the gift layout, slots 2 and 6 are always coins, so their character views are
			// hidden.
			panel3character.SetActive (false);

			panel3diamond.SetActive (true);



			panel3diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [2].ToString ();



			rewardTypes [3] = "coin";

			rewardValues [3] = factor * 3;

			panel4diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [3].ToString ();



			if (rewardCharacters [1] != null && rewardCharacters [1].Length > 0) {

				rewardTypes [4] = "char";

				charRewardName [4] = rewardCharacters [1];

				rewardValues [4] = 3;



				panel5character.SetActive (true);

				panel5diamond.SetActive (false);



				panel5character.transform.GetComponentInChildren<Image> ().sprite = mainCamera.GetComponent<characterService> ().getCharacterSpriteByName (charRewardName [4]);

				panel5character.transform.GetComponentInChildren<Text> ().text = rewardValues [4] + "h";

			} else {

				rewardTypes [4] = "coin";

				rewardValues [4] = 25;



				panel5character.SetActive (false);

				panel5diamond.SetActive (true);



				panel5diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [4].ToString ();

			}



			rewardTypes [5] = "coin";

			rewardValues [5] = factor * 4;

			panel6diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [5].ToString ();



			rewardTypes [6] = "coin";

			rewardValues [6] = factor * 5;



			panel7character.SetActive (false);

			panel7diamond.SetActive (true);



			panel7diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [6].ToString ();



			rewardTypes [7] = "coin";

			rewardValues [7] = 50;



			panel8diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [7].ToString ();

		} else {

			// Standard odds: a roll of 46 passes 15, 40 and 45 and stops at 70, selecting slot 3.
			oddsMapper = new int[8] {15, 40, 45, 70, 72, 87, 90, 100};



			if (rewardCharacters [0] != null && rewardCharacters [0].Length > 0) {

				rewardTypes [0] = "char";

				charRewardName [0] = rewardCharacters [0];

				rewardValues [0] = 3;



				panel1character.SetActive (true);

				panel1diamond.SetActive (false);



				panel1character.transform.GetComponentInChildren<Image> ().sprite = mainCamera.GetComponent<characterService> ().getCharacterSpriteByName (charRewardName [0]);

				panel1character.transform.GetComponentInChildren<Text> ().text = rewardValues [0] + "h";

			} else {

				rewardTypes [0] = "coin";

				rewardValues [0] = 15;



				panel1character.SetActive (false);

				panel1diamond.SetActive (true);



				panel1diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [0].ToString ();

			}



			rewardTypes [1] = "coin";

			rewardValues [1] = factor*2;

			panel2diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [1].ToString ();



			if (rewardCharacters [1] != null && rewardCharacters [1].Length > 0) {

				rewardTypes [2] = "char";

				charRewardName [2] = rewardCharacters [1];

				rewardValues [2] = 3;



				panel3character.SetActive (true);

				panel3diamond.SetActive (false);



				panel3character.transform.GetComponentInChildren<Image> ().sprite = mainCamera.GetComponent<characterService> ().getCharacterSpriteByName (charRewardName [2]);

				panel3character.transform.GetComponentInChildren<Text> ().text = rewardValues [2] + "h";

			} else {

				rewardTypes [2] = "coin";

				rewardValues [2] = 20;

			

				panel3character.SetActive (false);

				panel3diamond.SetActive (true);

			

				panel3diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [2].ToString ();

			}



			rewardTypes [3] = "coin";

			rewardValues [3] = factor*3;

			panel4diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [3].ToString ();



			if (rewardCharacters [2] != null && rewardCharacters [2].Length > 0) {

				rewardTypes [4] = "char";

				charRewardName [4] = rewardCharacters [2];

				// Characters on slots 4 and 6 are rented for 12 hours, against 3 hours on slots 0
				// and 2.
				rewardValues [4] = 12;



				panel5character.SetActive (true);

				panel5diamond.SetActive (false);



				panel5character.transform.GetComponentInChildren<Image> ().sprite = mainCamera.GetComponent<characterService> ().getCharacterSpriteByName (charRewardName [4]);

				panel5character.transform.GetComponentInChildren<Text> ().text = rewardValues [4] + "h";

			} else {

				rewardTypes [4] = "coin";

				rewardValues [4] = 75;

			

				panel5character.SetActive (false);

				panel5diamond.SetActive (true);

			

				panel5diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [4].ToString ();

			}



			rewardTypes [5] = "coin";

			rewardValues [5] = factor*5;

			panel6diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [5].ToString ();



			if (rewardCharacters [3] != null && rewardCharacters [3].Length > 0) {

				rewardTypes [6] = "char";

				charRewardName [6] = rewardCharacters [3];

				rewardValues [6] = 12;



				panel7character.SetActive (true);

				panel7diamond.SetActive (false);



				panel7character.transform.GetComponentInChildren<Image> ().sprite = mainCamera.GetComponent<characterService> ().getCharacterSpriteByName (charRewardName [6]);

				panel7character.transform.GetComponentInChildren<Text> ().text = rewardValues [6] + "h";

			} else {

				rewardTypes [6] = "coin";

				rewardValues [6] = 100;

			

				panel7character.SetActive (false);

				panel7diamond.SetActive (true);

			

				panel7diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [6].ToString ();

			}



			rewardTypes [7] = "coin";

			rewardValues [7] = 50;

			panel8diamond.transform.GetComponentInChildren<Text> ().text = rewardValues [7].ToString ();

		}



		// The very first spin always lands on slot 0. This is saved at once, so later scenes roll
		// normally.
		if (firstSpinEver) {

			selectedItemIndex = 0;

			PlayerPrefs.SetInt ("firstSpinEverDone", 1);

			firstSpinEver = false;

		} else {

			// The integer overload excludes its upper bound, so the roll is 0 to 100. The last
			// bound is 100, so the loop always finds a slot.
			int randomRoll = UnityEngine.Random.Range (0, 101);



			for (int i = 0; i < oddsMapper.Length; i++) {

				if (randomRoll <= oddsMapper [i]) {

					selectedItemIndex = i;

					break;

				}

			}

		}



		// 45 degrees per slot across eight slots, plus three full turns and a 23 degree offset.
		// For slot 3 that is 135 + 1080 + 23 = 1238.
		rotation = 45 * selectedItemIndex + 360 * 3 + 23;

		PlayerPrefs.SetInt ("wheelRotation", rotation);



		if (!checkAdVideoAvailableActive) {

			checkAdVideoAvailable ();

		}

	}



	public void OnSpinEnd()

	{

		StartCoroutine (displayReward());

	}



	private IEnumerator displayReward()

	{

		// Short pause after the wheel stops before the dialog appears.
		yield return new WaitForSeconds (0.7f);



		dimBackground.SetActive (true);

		rewardDialog.SetActive (true);

		rewardDialogClosed = false;



		adUnavailableTxtDouble.SetActive(false);

		WatchToDoubleBtn.GetComponent<Button> ().interactable = true;

		doubleAdTextShadow.effectColor = new Color(0f, 0.43359375f, 0.76953125f);



		if (rewardTypes[selectedItemIndex] == "coin") {

			RewardCoin.SetActive (true);

			RewardChar.SetActive (false);



			coinAmount.text = "+" + rewardValues [selectedItemIndex].ToString ();

			// The coins are added when the dialog opens, before any doubling. Doubling later adds
			// only the difference.
			DiamondsHandler.addDiamonds (rewardValues [selectedItemIndex]);



			diamondsObject.GetComponent<DiamondsHandler> ().updateDiamonds ();



			O7Logger.Log ("AppLog - displayReward(coins) - SaveUserState() event", O7LogType.Debug);

			mainScript.O7VesselInterface.Application.SaveUserState(false);



			SetupDoubleCoinVideoButton();

		} else {

			// Character rewards use an 800-high dialog. Coin dialogs are 750 without the double
			// button and 900 with it.
			rewardDialog.GetComponent<RectTransform> ().sizeDelta = new Vector2 ( rewardDialog.GetComponent<RectTransform> ().sizeDelta.x, 800.0f);



			RewardCoin.SetActive (false);

			RewardChar.SetActive (true);



		

			charSelectedButonTxt.text = "SELECT"; //without localization as it is used also in basic

			

			string charNameStr = characterService.getCharacterDisplayNameByName (charRewardName [selectedItemIndex]);

			string charDescriptionStr = characterService.getCharacterDescriptionByName (charRewardName [selectedItemIndex]);



			charImage.sprite = mainCamera.GetComponent<characterService> ().getCharacterSpriteByName (charRewardName [selectedItemIndex]);



			charDescription.text = charDescriptionStr;

			charName.text = charNameStr.ToUpper ();



			// The character is granted for rewardValues hours as soon as it is shown, whether or
			// not the player presses select.
			characterService.buyCharacterForHours(charRewardName [selectedItemIndex], rewardValues [selectedItemIndex]);

		}

	}



	/// <summary>
	/// Shows the double button only if a video is loaded. Otherwise it hides the button, shrinks
	/// the dialog and checks again in one second.
	/// </summary>
	private void SetupDoubleCoinVideoButton() {

		if (!mainScript.O7VesselInterface.Video.IsRewardedVideoLoaded()) {

			WatchToDoubleBtn.SetActive (false);

			rewardDialog.GetComponent<RectTransform> ().sizeDelta = new Vector2 ( rewardDialog.GetComponent<RectTransform> ().sizeDelta.x, 750.0f);



			StartCoroutine(WaitAndRecheckDoubleCoinVideo());

		} else {

			WatchToDoubleBtn.SetActive (true);

			rewardDialog.GetComponent<RectTransform> ().sizeDelta = new Vector2 ( rewardDialog.GetComponent<RectTransform> ().sizeDelta.x, 900.0f);



		}

	}



	private IEnumerator WaitAndRecheckDoubleCoinVideo() {

		yield return new WaitForSeconds(1.0f);

		if (!rewardDialogClosed) {

			SetupDoubleCoinVideoButton();

		}

	}



	public void SetSpinningState() {

		canSpin = false;



		spinPanel.SetActive(false);

		actionPanel.SetActive(false);



	}



	public void ExitReward() {

		// Setting this first ends the double-button polling.
		rewardDialogClosed = true;

		canSpin = false;



		spinPanel.SetActive(false);

		setActionPanel();

		// Rolls the next result now, so the following spin is already decided. The wheel is then
		// set back to zero rotation.
		calculateReward();

		wheel.transform.rotation = Quaternion.identity;



		resetScreen();

	}



	private void setActionPanel() {

		actionPanel.SetActive (true);

		coinsToBuySpin.text = spinPrice.ToString();

	}



	public void watchAddToSpin() {

		if (mainScript.O7VesselInterface.Video.IsRewardedVideoLoaded()) {

			// The result key is written before the video starts.
			PlayerPrefs.SetString ("videoViewResult", "spinAgainReward");

			mainScript.O7VesselInterface.Video.ShowRewardedVideo ("endGameReward");

		} else if (!checkAdVideoAvailableActive) {

			checkAdVideoAvailable();

		}

	}



	public void watchAddToDoubleCoins() {

		if (mainScript.O7VesselInterface.Video.IsRewardedVideoLoaded()) {

			PlayerPrefs.SetString ("videoViewResult", "doubleCoins");

			mainScript.O7VesselInterface.Video.ShowRewardedVideo ("doubleCoins");



		} else {

			adUnavailableTxtDouble.SetActive (true);

			WatchToDoubleBtn.GetComponent<Button> ().interactable = false;

			doubleAdTextShadow.effectColor = new Color(0.4609375f, 0.4609375f, 0.4609375f);

			Debug.LogError("ERROR - video not loaded");



		}

	}



	public void DoubleCoinsAfterVideoAd() {

		// Counts from the shown reward up to twice that amount. For a 10-coin reward the count is
		// 10, 11 and so on to 20, giving 10 steps that each add one diamond.
		currCoinsDisplayed = rewardValues [selectedItemIndex];

		doubledReward = currCoinsDisplayed * 2;



		WatchToDoubleBtn.SetActive (false);

		rewardDialog.GetComponent<RectTransform> ().sizeDelta = new Vector2 ( rewardDialog.GetComponent<RectTransform> ().sizeDelta.x, 750.0f);



		StartCoroutine(doubleCoinsUp ());

	}



	private IEnumerator doubleCoinsUp() {

		// Rewards under 3 step every 0.3 s, others every 0.1 s. A 2-coin reward takes two slow
		// steps to reach 4.
		if (currCoinsDisplayed < 3) {

			yield return new WaitForSeconds (0.3f);

		} else {

			yield return new WaitForSeconds (0.1f);

		}



		if (currCoinsDisplayed != doubledReward) {

			currCoinsDisplayed += 1;



			DiamondsHandler.addDiamonds (1);

			diamondsObject.GetComponent<DiamondsHandler>().updateDiamonds ();



			coinAmount.text = "+" + currCoinsDisplayed.ToString ();



			// Each step starts a new coroutine instead of looping. User state is saved only once
			// the target is reached.
			StartCoroutine(doubleCoinsUp());



		} else {

			O7Logger.Log ("AppLog - doubleCoinsUp finished - SaveUserState() event", O7LogType.Debug);

			mainScript.O7VesselInterface.Application.SaveUserState(false);

		}



	}



	public void buySpin() {

		if (DiamondsHandler.diamonds >= spinPrice) {

			DiamondsHandler.substractDiamonds (spinPrice);



			diamondsObject.GetComponent<DiamondsHandler> ().updateDiamonds ();



			// The price grows by half after each purchase: 30, then 45, then 68 (Mathf rounds 67.5
			// to the even value), then 102. Start sets it back to 30.
			spinPrice = Mathf.RoundToInt(spinPrice * 1.5f);



			spinTheWheel ();

		} else {

			goToShopDialog.SetActive (true);

		}

	}



	public void dismissGoToShopDialog() {

		goToShopDialog.SetActive (false);

	}



	public void selectChar() {

		// Saves the index of the rewarded character as the current character.
		int selectedCharIndex = characterService.getCharacterIndexByName (charRewardName [selectedItemIndex]);



		PlayerPrefs.SetInt ("currentChar", selectedCharIndex);



		charSelectedButonTxt.text = "SELECTED"; //without localization as it is used also in basic

		StartCoroutine(CloseRewardAfter1s());

	}



	private IEnumerator CloseRewardAfter1s() {

		yield return new WaitForSeconds (1.0f);



		ExitReward ();

	}

}
