/*
 * Shifts UI canvases down below the top banner ad and any display obstructions reported by the
 * native interface. Start sets the CanvasScaler match once per run, measures the banner and parses
 * obstructions once, also per run. refreshAddUI then picks the ad-free or ad layout from
 * "userState-adsFree", publishes gameAreaTop and calls mainScript.calculateTopPixelIgnore. Heights
 * are kept in screen pixels and in reference-resolution units for RectTransform offsets. A banner
 * height of 0 triggers polling with growing delays.
 */
using Outfit7.Sdk;
using Outfit7.Sdk.NativeInterface;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Filled by JsonUtility, so field names must match the JSON keys; only y and height are read here.
/// </summary>
[System.Serializable]
public class Obstruction
{
	public int x;
	public int y;
	public int width;
	public int height;
	public bool transparent;
}

[System.Serializable]
public class ObstructionsObject
{
	public string orientation;
	public List<Obstruction> obstructions;
}

public class setAdsUI : MonoBehaviour {

	public GameObject scalingCanvas1;
	public GameObject scalingCanvas2;
	public GameObject canvasContent1;
	public GameObject canvasContent2;
	public GameObject achivementCanvas;
	public GameObject removeAdsBtn;
	public GameObject achivementsWrapper;

	float refreshTime = 0.2f;
	bool adFree;

	/// <summary>
	/// Static, so the obstruction result and canvas match survive scene loads and are computed once
	/// per run while each instance applies them.
	/// </summary>
	static int obstructionHeight;
	static int obstructionHeightInScreenPx;
	/// <summary>
	/// Top band in screen pixels that holds the banner and obstructions.
	/// </summary>
	public static int gameAreaTop;
	static int adHeight = 150;
	static int adHeightInScreenPx = 150;

	static float referenceScreenHeight = 1920f;
	static float referenceScreenWidth = 1080f;

	static bool canvasRatioMatchSet;
	static float matchWidthOrHeight;

	static bool obstructionsSet;


	// Use this for initialization
	void Start () 
	{
		if (!canvasRatioMatchSet)
		{
			SetCanvasRatioMatch();
		}
		//call on all canvas
		if(scalingCanvas1)
		{
			scalingCanvas1.gameObject.GetComponent<CanvasScaler>().matchWidthOrHeight = matchWidthOrHeight;
		}
		if(scalingCanvas2)
		{
			scalingCanvas2.gameObject.GetComponent<CanvasScaler>().matchWidthOrHeight = matchWidthOrHeight;
		}

		setupAdSize();

		SetObstructions();

		refreshAddUI();
	}

	/// <summary>
	/// Converts banner pixels into reference units, i.e. percent of screen height times one percent
	/// of the effective reference height. For 1440x2560 with a 200 px banner: 7.8125% times
	/// max(1920, 1920)/100 = 19.2, giving adHeight 150.
	/// </summary>
	void setupAdSize()
	{
		adHeightInScreenPx = mainScript.O7VesselInterface.Banner.GetBannerHeightPx();
		O7Logger.Log ("AppLog - bannerHeight=" + adHeightInScreenPx, O7LogType.Debug);
		float adSizeInPct = (100f / Screen.height) * adHeightInScreenPx;
		float adSizeInRefRes = Mathf.Max(referenceScreenHeight, referenceScreenWidth * Screen.height / Screen.width) / 100;
		adHeight = Mathf.RoundToInt(adSizeInPct * adSizeInRefRes);
	}

	/// <summary>
	/// Screens relatively wider than 1080x1920 (height/width below about 1.78) match height (1);
	/// others match width (0).
	/// </summary>
	static void SetCanvasRatioMatch()
	{
		float referenceRatioHeightByWidth = referenceScreenHeight / referenceScreenWidth;
		
		float ratioHeighByWidth = Mathf.Round(Screen.height) / Screen.width;

		matchWidthOrHeight = 0;
		//if it's wider than the reference ratio we have to match height otherwise width = 0
		if (ratioHeighByWidth < referenceRatioHeightByWidth)
		{
			matchWidthOrHeight = 1;
		}
	}

	/// <summary>
	/// Without the interface it returns before setting the flag, so a later call can retry. Empty
	/// or unparsed data marks it done with no obstruction. Only obstructions with y = 0 count, and
	/// the tallest is kept; conversion rounds up so content clears it fully.
	/// </summary>
	public static  void SetObstructions() 
	{
		if (obstructionsSet || (mainScript.O7VesselInterface == null))
		{
			return;
		}
		string obstructions = string.Empty;
		if(mainScript.O7VesselInterface != null)
		{
			obstructions = mainScript.O7VesselInterface.Application.GetDisplayObstructionsInfoInPixels();
			O7Logger.Log ("AppLog - obstructions=" + obstructions, O7LogType.Debug);
		}

		if (obstructions == null || obstructions == string.Empty)
		{
			obstructionsSet = true;
			return;
		}

		ObstructionsObject obstructionsObject = JsonUtility.FromJson<ObstructionsObject>(obstructions);
		if (obstructionsObject == null || obstructionsObject.obstructions == null || obstructionsObject.obstructions.Count == 0){
			obstructionsSet = true;
			return;
		}

		obstructionHeightInScreenPx = 0;
		for(int i = 0; i < obstructionsObject.obstructions.Count; i++)
		{
			//find the tallest one at the top of the screen
			if (obstructionsObject.obstructions[i].y == 0 && obstructionsObject.obstructions[i].height > obstructionHeightInScreenPx)
			{
				obstructionHeightInScreenPx = obstructionsObject.obstructions[i].height;
			}
		}

		O7Logger.Log ("AppLog - obstructionHeightInScreenPx=" + obstructionHeightInScreenPx.ToString(), O7LogType.Debug);

		if (obstructionHeightInScreenPx > 0)
		{
			float obstructionSizeInPct = (100f / Screen.height) * obstructionHeightInScreenPx;
			float adSizeInRefRes = Mathf.Max(referenceScreenHeight, referenceScreenWidth * Screen.height / Screen.width) / 100;
			obstructionHeight = Mathf.CeilToInt(adSizeInRefRes * obstructionSizeInPct);
		}
		
		O7Logger.Log ("AppLog - obstructionHeight=" + obstructionHeight.ToString(), O7LogType.Debug);

		obstructionsSet = true;
	}

	/// <summary>
	/// Ad-free puts gameAreaTop at the obstruction height and hides the banner; otherwise the
	/// banner height is added. Both heights must already be measured.
	/// </summary>
	public void refreshAddUI()
	{
		adFree = PlayerPrefs.GetInt("userState-adsFree", 0) == 1;
		O7Logger.Log ("AppLog - refreshAddUI - adFree=" + adFree, O7LogType.Debug);
		if (adFree)
		{
			gameAreaTop = obstructionHeightInScreenPx;
			setAdFreeUI();
			mainScript.O7VesselInterface.Banner.Hide();
		}
		else
		{
			gameAreaTop = adHeightInScreenPx + obstructionHeightInScreenPx;
			setUIWithAds();
		}
		mainScript.calculateTopPixelIgnore();
	}

	void setAdFreeUI()
	{
		// A negative top offset pushes the content's top edge down by that many reference units.
		canvasContent1.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(0, -obstructionHeight);
		if (canvasContent2)
		{
			canvasContent2.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(0, -obstructionHeight);
		}
		if (achivementCanvas)
		{
			achivementCanvas.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(-40, -40 - obstructionHeight);
		}
		if (removeAdsBtn)
		{
			removeAdsBtn.SetActive(false);
		}
		if (achivementsWrapper)
		{
			// Shifting offsetMin and offsetMax by the same amount moves the wrapper without
			// resizing it.
			achivementsWrapper.gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(0, -obstructionHeight);
			achivementsWrapper.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(0, -obstructionHeight);
		}
	}

	void setUIWithAds()
	{
		canvasContent1.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(0, -adHeight - obstructionHeight);
		if (canvasContent2)
		{
			canvasContent2.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(0, -adHeight - obstructionHeight);
		}
		if (achivementCanvas)
		{
			achivementCanvas.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(-40, -40 -adHeight - obstructionHeight);
		}
		if (removeAdsBtn)
		{
			removeAdsBtn.SetActive(true);
		}
		if (achivementsWrapper)
		{
			achivementsWrapper.gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(0, -adHeight - obstructionHeight);
			achivementsWrapper.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(0, -adHeight - obstructionHeight);
		}
		// A zero height means the banner has not reported a size yet, so measuring is retried.
		if (adHeight == 0)
		{
			StartCoroutine(RecheckAdSize());
		}
	}

	/// <summary>
	/// Waits 0.2, 0.4, 0.8, 1.6, 3.2 and then 6.4 s; doubling stops once the delay reaches 5 or
	/// more. Each pass re-measures and re-lays out, and setUIWithAds starts the next pass while the
	/// height stays 0.
	/// </summary>
	IEnumerator RecheckAdSize()
	{
		yield return new WaitForSeconds(refreshTime);

		if (refreshTime < 5f)
		{
			refreshTime = refreshTime * 2;
		}

		setupAdSize();

		refreshAddUI();
	}
}
