/*
 * Drives a character-selection screen. Start builds one CharacterSelect entry per character from
 * characterContainer's children, and Update calls UpdateBtns whenever the ScrollSnapRect page
 * changes. UpdateBtns picks which of the use, using, buy and watch buttons show for the current
 * page, using PlayerPrefs and characterService. Buying with diamonds, or watching enough rewarded
 * videos, unlocks a character through characterService; SelectCharacter then stores it as the
 * current one and schedules a return to the "play" scene. refreshHighscoreAndMultiplier spots
 * newly valid characters and chains two coroutines that fly the label off and pulse the multiplier
 * text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectBtnScript : MonoBehaviour
{
    public GameObject DiamondsObject;
    public GameObject mainCamera;
    public GameObject characterContainer;
    public GameObject scrollSnap;
    public GameObject usingBtn;
    public GameObject buyBtn;
    public GameObject watchBtn;
    public GameObject VideoNotAvailableTxtObject;
    public Shadow watchBtnLabelShaddow;
    public Shadow watchBtnLabelShaddow2;
    public GameObject watchBtnLabel;
    public RectTransform charInfoRectTransform;
    public GameObject countDownObj;
    public RectTransform countDownreactTransform;
    public GameObject useBtn;
    /// <summary>
    /// Starts at -1, which never matches a page index, so the first Update always runs UpdateBtns
    /// once.
    /// </summary>
    private int prevPage = -1;
    private int currentPage;
    private float screenRatio;
    /// <summary>
    /// One entry per character, in characterContainer child order; the scroll page number indexes
    /// it directly, so page i uses child i.
    /// </summary>
    private CharacterSelect[] characterSelect;
    private string[] characterNames;
    public GameObject goToShopDialog;

    public Text highScoreText;
    public GameObject multiplyerObject;
    public Text multiplyer;
    /// <summary>
    /// Count of valid characters from characterService, displayed as "x" followed by the count.
    /// </summary>
    int characterMultiplyer;
    /// <summary>
    /// Loaded from "WatchedVideos-&lt;name&gt;" for the current page in UpdateBtns and incremented
    /// in onAddRewardSuccessfull.
    /// </summary>
    int adsWatched;
    private BackgroundMusicService backgroundMusicService;

    /// <summary>
    /// Target scale and per-second growth for IncreaseMultiplyer; at speed 4, growing from 1 to 2
    /// takes about 0.25 s.
    /// </summary>
    float desiredBigSize = 2;
    float speed = 4;

    // Use this for initialization
    void Start()
    {
        characterService.setGameObjectCharacter();
        characterNames = characterService.characterNames;
        characterSelect = new CharacterSelect[characterNames.Length];
        goToShopDialog.SetActive(false);

        for (int i = 0; i < characterNames.Length; i++)
        {
            characterSelect[i] = new CharacterSelect();
            // Requires at least characterNames.Length children; each child's own name, not
            // characterNames[i], becomes the key for every characterService lookup.
            GameObject charactorSelectContainer = characterContainer.transform.GetChild(i).gameObject;
            characterSelect[i].name = charactorSelectContainer.gameObject.name;
            characterSelect[i].charIndex = characterService.getCharacterIndexByName(charactorSelectContainer.gameObject.name);
            characterSelect[i].price = characterService.getCharacterPriceByName(characterSelect[i].name);
            characterSelect[i].adPrice = characterService.getCharacterAdPriceByName(characterSelect[i].name);
            // Child 1 shows the name and child 2 the description; the multiplier label is child 1
            // of the name object, so it shows and hides with the name.
            characterSelect[i].nameObject = charactorSelectContainer.transform.GetChild(1).gameObject;
            characterSelect[i].descriptionObject = charactorSelectContainer.transform.GetChild(2).gameObject;
            characterSelect[i].multiplyerLabel = charactorSelectContainer.transform.GetChild(1).gameObject.transform.GetChild(1).gameObject;
            //add the description
            characterSelect[i].descriptionObject.GetComponent<Text>().text = characterService.getCharacterDescriptionByName(characterSelect[i].name);
        }

        screenRatio = (float)Screen.width / Screen.height;

        characterMultiplyer = characterService.getNumberOfValidCharacters();
        multiplyer.text = "x" + characterMultiplyer.ToString();
        // Passing true only syncs label visibility to the current state, so already-unlocked
        // characters don't animate on entry.
        refreshHighscoreAndMultiplier(true);

        // background music
        if (GameObject.FindGameObjectWithTag("music") != null)
        {
            backgroundMusicService = GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>();
        }

    }

    /// <summary>
    /// On start, shows each character's multiplier label only while that character is not valid. On
    /// later calls (every UpdateBtns), a label that is still active for a character that is now
    /// valid means it was just unlocked, so the fly-off animation starts. Once that animation hides
    /// the label, later calls skip it.
    /// </summary>
    public void refreshHighscoreAndMultiplier(bool onStart = false)
    {
        characterMultiplyer = characterService.getNumberOfValidCharacters();

        int highscore = PlayerPrefs.GetInt("highScore", 0);
        highScoreText.text = highscore.ToString();

        for (int i = 0; i < characterSelect.Length; i++)
        {
            bool isValidCharacter = characterService.isCharacterValid(characterSelect[i].name);

            if (onStart)
            {
                characterSelect[i].multiplyerLabel.SetActive(!isValidCharacter);
            }
            else if ((characterSelect[i].multiplyerLabel.activeSelf) && (isValidCharacter))
            {
                //character was bought
                StartCoroutine(MultiplyerNumberAnimation(characterSelect[i].multiplyerLabel));
            }
        }
    }

    /// <summary>
    /// Moves the label 150 units right and 2500 up per second in local space until local y reaches
    /// 800; from y = 0 that takes about 0.32 s. It then hides the label and starts the scale pulse,
    /// which is where the new count is written.
    /// </summary>
    IEnumerator MultiplyerNumberAnimation(GameObject multiplyerObj)
    {
        while (multiplyerObj.GetComponent<RectTransform>().localPosition.y < 800)
        {
            multiplyerObj.GetComponent<RectTransform>().localPosition = new Vector3(
                multiplyerObj.gameObject.GetComponent<RectTransform>().localPosition.x + 150 * Time.deltaTime,
                multiplyerObj.gameObject.GetComponent<RectTransform>().localPosition.y + 2500 * Time.deltaTime,
                multiplyerObj.gameObject.GetComponent<RectTransform>().localPosition.z);
            yield return null;
        }
        multiplyerObj.SetActive(false);

        StartCoroutine(IncreaseMultiplyer());

    }

    /// <summary>
    /// Grows multiplyerObject until its x scale reaches desiredBigSize, waits 0.2 s, writes the new
    /// count and plays a sound if the music service was found, waits 0.5 s, then shrinks it back.
    /// </summary>
    IEnumerator IncreaseMultiplyer()
    {
        //up to 2
        while (multiplyerObject.transform.localScale.x < desiredBigSize)
        {
            multiplyerObject.transform.localScale += new Vector3(speed * Time.deltaTime, speed * Time.deltaTime, speed * Time.deltaTime);
            yield return null;
        }
        yield return new WaitForSeconds(0.2f);
        multiplyer.text = "x" + characterMultiplyer.ToString();
        if (backgroundMusicService != null)
        {
            backgroundMusicService.playSoundMultiplyerIncrease();
        }
        yield return new WaitForSeconds(0.5f);

        //down to 1
        while (multiplyerObject.transform.localScale.x > 1)
        {
            multiplyerObject.transform.localScale -= new Vector3(speed * Time.deltaTime, speed * Time.deltaTime, speed * Time.deltaTime);
            yield return null;
        }

        // Frame-sized steps can overshoot below 1, so the scale is clamped back to exactly 1.
        if (multiplyerObject.transform.localScale.x < 1)
        {
            multiplyerObject.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Handling UI change when page changed 
        currentPage = scrollSnap.GetComponent<ScrollSnapRect>()._currentPage;
        // Rebuilds the buttons only on a page change, not every frame.
        if (currentPage != prevPage)
        {
            UpdateBtns();
            prevPage = currentPage;
        }
    }

    public void backToPlay()
    {
        if (backgroundMusicService != null)
        {
            backgroundMusicService.playSoundButton();
        }
        SceneManager.LoadScene("play");

    }

    /// <summary>
    /// Does nothing without the interface, and skips the call while a retry coroutine is pending so
    /// only one polling chain runs.
    /// </summary>
    void checkVideoAvailable()
    {
        if (mainScript.O7VesselInterface == null)
        {
            return;
        }
        if (!videoAvailableCheckActive)
        {
            SetAdFreeVideoAvailable();
        }
    }
    /// <summary>
    /// With no rewarded video loaded, it hides the watch label, shows the unavailable text,
    /// switches both shadow colors and disables the button, then retries after 1 s. The retries
    /// chain until a video loads, which restores the button and clears the pending flag.
    /// </summary>
    void SetAdFreeVideoAvailable()
    {
        if (!mainScript.O7VesselInterface.Video.IsRewardedVideoLoaded())
        {
            watchBtnLabel.SetActive(false);
            VideoNotAvailableTxtObject.SetActive(true);
            watchBtnLabelShaddow.effectColor = new Color(0.4609375f, 0.4609375f, 0.4609375f);
            watchBtnLabelShaddow2.effectColor = new Color(0.4609375f, 0.4609375f, 0.4609375f);
            watchBtn.GetComponent<Button>().interactable = false;
            Debug.LogError("ERROR - video not loaded");
            StartCoroutine(WaitAndRecheckAdFreeVideoAvailable());
        }
        else
        {
            watchBtnLabel.SetActive(true);
            VideoNotAvailableTxtObject.SetActive(false);
            watchBtnLabelShaddow.effectColor = new Color(0.76953125f, 0.29296875f, 0);
            watchBtnLabelShaddow2.effectColor = new Color(0.76953125f, 0.29296875f, 0);
            watchBtn.GetComponent<Button>().interactable = true;
            videoAvailableCheckActive = false;
        }
    }

    /// <summary>
    /// True from the first retry until a video is found; checkVideoAvailable reads it to avoid
    /// starting a second chain.
    /// </summary>
    bool videoAvailableCheckActive = false;
    IEnumerator WaitAndRecheckAdFreeVideoAvailable()
    {
        videoAvailableCheckActive = true;
        yield return new WaitForSeconds(1);
        SetAdFreeVideoAvailable();
    }

    /// <summary>
    /// Page 0 never shows buy, watch or countdown. Its character index 0 also gets the use button
    /// even when not valid. On other pages, buy and watch appear only for locked characters. A
    /// valid character whose "Owned-&lt;name&gt;" pref is not "owned" shows the countdown instead.
    /// </summary>
    public void UpdateBtns(float goBackAfterS = 0f)
    {
        int currentChar = PlayerPrefs.GetInt("currentChar", 0);
        usingBtn.SetActive(currentChar == characterSelect[currentPage].charIndex);
        bool charValid = characterService.isCharacterValid(characterSelect[currentPage].name);
        useBtn.SetActive((currentChar != characterSelect[currentPage].charIndex) && (charValid || (characterSelect[currentPage].charIndex == 0)));
        if (currentPage > 0)
        {
            buyBtn.SetActive(!charValid);
            watchBtn.SetActive(!charValid);
            if (!charValid)
            {
                checkVideoAvailable();
            }
            if (charValid && PlayerPrefs.GetString("Owned-" + characterSelect[currentPage].name, string.Empty) != "owned")
            {
                countDownObj.SetActive(true);
                countDownObj.GetComponent<countDown>().startCountdown(characterSelect[currentPage].name, countDownreactTransform);
            }
            else
            {
                countDownObj.SetActive(false);
            }
            buyBtn.transform.GetChild(0).gameObject.GetComponent<Text>().text = characterSelect[currentPage].price.ToString();
            // Reloads the count for this page, so onAddRewardSuccessfull increments the right
            // character's count; e.g. 2 watched of adPrice 5 shows "2/5".
            adsWatched = PlayerPrefs.GetInt("WatchedVideos-" + characterSelect[currentPage].name, 0);
            watchBtn.transform.GetChild(0).gameObject.GetComponent<Text>().text = adsWatched + "/" + characterSelect[currentPage].adPrice.ToString();
        }
        else
        {
            buyBtn.SetActive(false);
            watchBtn.SetActive(false);
            countDownObj.SetActive(false);
        }

        //move info 
        if (!countDownObj.activeSelf && charValid)
        {
            charInfoRectTransform.offsetMax = new Vector2(charInfoRectTransform.offsetMax.x, -180);
        }
        else if (countDownObj.activeSelf)
        {
            charInfoRectTransform.offsetMax = new Vector2(charInfoRectTransform.offsetMax.x, -100);
        }
        else
        {
            charInfoRectTransform.offsetMax = new Vector2(charInfoRectTransform.offsetMax.x, 0);
        }

        //update multiplyer if needed
        refreshHighscoreAndMultiplier();

        //goBackAfterXs
        if (goBackAfterS > 0)
        {
            // Only a positive delay schedules a return: SelectCharacter passes 1 s by default and
            // the purchase paths pass 1.7 s.
            StartCoroutine(goBackAfterXs(goBackAfterS));
        }
    }

    /// <summary>
    /// Shows only the name and description objects for the given page and hides the rest; the
    /// parameter hides the field of the same name.
    /// </summary>
    public void updateItemsOnPageChanged(int currentPage)
    {
        for (int i = 0; i < characterNames.Length; i++)
        {
            characterSelect[i].nameObject.SetActive(i == currentPage);
            characterSelect[i].descriptionObject.SetActive(i == currentPage);
        }
    }

    IEnumerator goBackAfterXs(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        backToPlay();
    }

    /// <summary>
    /// Reads the price again from characterService and compares it with the static
    /// DiamondsHandler.diamonds. On success it buys, refreshes the diamond display, rebuilds the
    /// buttons and selects the character with a 1.7 s return. Otherwise it opens the shop dialog.
    /// </summary>
    public void BuyCharacter()
    {
        if (backgroundMusicService != null)
        {
            backgroundMusicService.playSoundButton();
        }
        int price = characterService.getCharacterPriceByName(characterSelect[currentPage].name);
        if (DiamondsHandler.diamonds >= price)
        {
            //buy character lifetime
            characterService.buyCharacter(characterSelect[currentPage].name);
            DiamondsObject.GetComponent<DiamondsHandler>().updateDiamonds();
            UpdateBtns();
            SelectCharacter(1.7f);
        }
        else
        {
            //The player doesn't have enough diamonds
            goToShopDialog.SetActive(true);
        }
    }

    public void dismissGoToShopDialog()
    {
        if (backgroundMusicService != null)
        {
            backgroundMusicService.playSoundButton();
        }
        goToShopDialog.SetActive(false);
    }

    /// <summary>
    /// Runs after a rewarded video and first re-checks availability for the next one. With adPrice
    /// 3 and 2 stored, the third view reaches 3 and grants a 24-hour unlock with a countdown. Below
    /// the price, the new count is saved and the label updated.
    /// </summary>
    public void onAddRewardSuccessfull()
    {
        checkVideoAvailable();
        adsWatched++;

        if (adsWatched >= characterSelect[currentPage].adPrice)
        {
            //buy character for 24h
            characterService.buyCharacterForHours(characterSelect[currentPage].name, 24);
            countDownObj.SetActive(true);
            countDownObj.GetComponent<countDown>().startCountdown(characterSelect[currentPage].name, countDownreactTransform);
            StartCoroutine(BuyCharAfter1s());
        }
        else
        {
            PlayerPrefs.SetInt("WatchedVideos-" + characterSelect[currentPage].name, adsWatched);
            watchBtn.transform.GetChild(0).gameObject.GetComponent<Text>().text = adsWatched.ToString() + "/" + characterSelect[currentPage].adPrice.ToString(); ;
        }
    }

    IEnumerator BuyCharAfter1s()
    {
        // The wait is 0.5 s; it gives the countdown time to show before the buttons change and the
        // return is scheduled.
        yield return new WaitForSeconds(0.5f);
        UpdateBtns();

        //animacija da mu je pokazano novog lika
        SelectCharacter(1.7f);
        // Clears the stored count after an unlock, so a later ad unlock counts from zero.
        PlayerPrefs.SetInt("WatchedVideos-" + characterSelect[currentPage].name, 0);
    }

    public void onAdCanceled()
    {
        checkVideoAvailable();
    }

    /// <summary>
    /// Stores the same tag in "videoViewResult" before showing the video under it. If none is
    /// loaded, it drops into the unavailable state and starts polling.
    /// </summary>
    public void WatchAddForCharacterByName()
    {
        if (backgroundMusicService != null)
        {
            backgroundMusicService.playSoundButton();
        }
        if (mainScript.O7VesselInterface == null)
        {
            return;
        }
        
        if (mainScript.O7VesselInterface.Video.IsRewardedVideoLoaded())
        {
            PlayerPrefs.SetString("videoViewResult", "watchAddForChar");
            mainScript.O7VesselInterface.Video.ShowRewardedVideo("watchAddForChar");
        }
        else
        {
            SetAdFreeVideoAvailable();
        }
    }

    /// <summary>
    /// Stores the character index only for a valid character or for page 0; otherwise only the
    /// button sound plays. The delay goes to UpdateBtns to schedule the return to play.
    /// </summary>
    public void SelectCharacter(float goBackAfterS = 1)
    {
        if (backgroundMusicService != null)
        {
            backgroundMusicService.playSoundButton();
        }
        //select character only if is not locked
        if (characterService.isCharacterValid(characterSelect[currentPage].name) || (currentPage == 0))
        {
            PlayerPrefs.SetInt("currentChar", characterService.getCharacterIndexByName(characterSelect[currentPage].name));
            UpdateBtns(goBackAfterS);
        }
    }

    /// <summary>
    /// Linear search over characterSelect; returns the first entry with a matching name, or null.
    /// </summary>
    CharacterSelect GetCharSelectByName(string charName)
    {
        for (int i = 0; i < characterSelect.Length; i++)
        {
            if (characterSelect[i].name == charName)
            {
                return characterSelect[i];
            }
        }
        return null;
    }
}
