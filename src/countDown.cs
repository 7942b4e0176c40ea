/*
 * Drives a character unlock progress bar and its countdown label. startCountdown sizes the bar and
 * sets the text once, then a coroutine repeats the same update every second until the remaining
 * share reaches zero, when it refreshes the character and the select buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class countDown : MonoBehaviour
{

    public Text countDownText;
    public string characterName;
    public GameObject mainCamera;
    /// <summary>
    /// Bar being resized, set by startCountdown; its height is kept and only its width changes.
    /// </summary>
    RectTransform loaderRT;
    float fullLength;
    float height;
    bool started;

    void Start() {
        // Bar width at a share of 1; a startCountdown call made before Start runs sees 0 here and
        // draws an empty bar.
        fullLength = 580;
    }

    public void startCountdown(string name, RectTransform reactTransform) {
        characterName = name;
        height = reactTransform.sizeDelta.y;
        loaderRT = reactTransform;

        // Update the loader progress
        float procent = characterService.getCountdownProcent(characterName);
        // Width scales with the share and is capped at fullLength, e.g. 0.5 gives 290 and 1.3
        // gives 754, clamped to 580.
        float length = fullLength * procent;
        if (length > fullLength) {
            length = fullLength;
        }
        loaderRT.sizeDelta = new Vector2(length, height);

        // Update the countdown text
        countDownText.text = characterService.getCountdown(characterName);

        // Start the countdownCoroutine
        StartCoroutine(countDownTime());
    }

    // Countdown coroutine
    private IEnumerator countDownTime() {
        while (true) {
            yield return new WaitForSeconds(1);
            float procent = characterService.getCountdownProcent(characterName);
            float length = fullLength * procent;

            // Update the loader progress
            if (length > fullLength) {
                length = fullLength;
            }
            loaderRT.sizeDelta = new Vector2(length, height);

            // Update the countdown text
            countDownText.text = characterService.getCountdown(characterName);

            // The loop ends only when the share is exactly 0; it then calls
            // setGameObjectCharacter, refreshes the buttons with UpdateBtns(0) and stops, which
            // needs a SelectBtnScript in the scene.
            if (procent == 0) {
                characterService.setGameObjectCharacter();
                SelectBtnScript selectBtn = FindObjectOfType<SelectBtnScript>();
                selectBtn.UpdateBtns(0);
                break;
            }
        }
    }
}
