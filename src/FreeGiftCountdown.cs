/*
 * Shows the free gift state on this object's Text. Start marks the gift unavailable and shows the
 * ad image, then a coroutine checks the stored nextGiftTime once a second. When getCountdownText
 * returns empty, the coroutine marks the gift available, swaps to the gift image and stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;

public class FreeGiftCountdown : MonoBehaviour
{
    public GameObject adImg;
    public GameObject giftImg;
    
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("freeGiftAvailable", 0);
        adImg.SetActive(true);
        giftImg.SetActive(false);
        
        // Start the countdownCoroutine
        StartCoroutine(countDownTime());
    }

    // Get the text to next gift time
    public string getCountdownText(long validTo) {
        // Check if timeOfNextGift is in the past
        long now = DateTime.UtcNow.ToBinary() / 10000;
        // now is DateTime.UtcNow's binary form divided by 10000, so validTo must be stored on that
        // same scale for this comparison to hold.
        if (validTo > now) {
            return "GET REWARD!";
        } else {
            return "";
        }
    }

    // Countdown coroutine
    private IEnumerator countDownTime() {
        // NumberStyles.None accepts digits only, so a stored value with a sign, spaces or other
        // text throws FormatException; a missing key parses as 0.
        long validTo = long.Parse(PlayerPrefs.GetString("nextGiftTime", "0"), NumberStyles.None);
        String countDownText = getCountdownText(validTo);
        if (countDownText == "") {
            //change image here
            this.gameObject.GetComponent<Text>().text = "GET REWARD!";
            PlayerPrefs.SetInt("freeGiftAvailable", 1);
            adImg.SetActive(false);
            giftImg.SetActive(true);
        } else {
            this.gameObject.GetComponent<Text>().text = countDownText;
            //wait then loop
            yield return new WaitForSeconds(1f);
            // Each pass starts a fresh coroutine after one second instead of looping, so the check
            // repeats until the empty-text branch is reached.
            StartCoroutine(countDownTime());
        }
    }
}
