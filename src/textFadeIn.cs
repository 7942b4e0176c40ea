/*
 * Each time the object is enabled, its Text fades in over 0.2 seconds and later fades out over 0.8
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class textFadeIn : MonoBehaviour {

    private float countdown;
	// Use this for initialization
	void OnEnable () {
        StartCoroutine(FadeTextToFullAlpha(0.2f, gameObject.GetComponent<Text>()));
        // countdown counts Update calls, not seconds, so the fade-out begins on the tenth frame
        // after enabling (60 down to 50) whatever the frame rate.
        countdown = 60;

    }

    void Update()
    {
        countdown--;
        if (countdown == 50)
        {
            StartCoroutine(FadeTextToZeroAlpha(0.8f, gameObject.GetComponent<Text>()));
        }
    }

    public IEnumerator FadeTextToFullAlpha(float t, Text i)
    {
        i.color = new Color(i.color.r, i.color.g, i.color.b, 0.0f);
        while (i.color.a < 1.0f)
        {
            // Alpha rises by deltaTime divided by t each frame, so t is the fade length in
            // seconds; the loop stops once alpha reaches 1 or more.
            i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a + (Time.deltaTime / t));
            yield return null;
        }
    }
    public IEnumerator FadeTextToZeroAlpha(float t, Text i)
    {
        i.color = new Color(i.color.r, i.color.g, i.color.b, 1.0f);
        while (i.color.a > 0.0f)
        {
            i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a - (Time.deltaTime / t));
            yield return null;
        }
    }

}
