/*
 * Fades this object's Image alpha toward a target over time. FadeIn and FadeOut set the target and
 * restart the clock, Update eases the alpha each frame, and the object is deactivated once a
 * fade-out reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class fadeScript : MonoBehaviour
{
    public float FadeRate;
    private UnityEngine.UI.Image image;
    private float targetAlpha;
    public float startTimeOfCurrentSwitch;
    float fadingTime = 7f;  // time take to fadein/fadeout
    // Start is called before the first frame update
    void Start()
    {
        FadeRate = 1.0f;
        image = GetComponent<Image>();
        // Starting with a target of 1 holds an active layer opaque until FadeOut is called.
        targetAlpha = 1.0f;

    }

    // Update is called once per frame
    void Update()
    {
        Color curColor = image.color;
        float difference = Mathf.Abs(curColor.a - targetAlpha);

        if (difference > 0.0001f)
        {
            // Progress is the seconds since the last switch divided by 7, e.g. 3.5 s gives 0.5.
            // SmoothStep clamps it and returns the target at 1 or more, and easing from the
            // current alpha each frame makes the value converge.
            float progress = (Time.time - startTimeOfCurrentSwitch) / fadingTime;  // set the fading total Time 
            curColor.a = Mathf.SmoothStep(curColor.a, targetAlpha, progress);
            image.color = curColor;
        }
        else if (targetAlpha == 0 && difference < 0.0001f) {
            gameObject.SetActive(false);
        }

    }

    public void FadeOut()
    {
        startTimeOfCurrentSwitch = Time.time;
        targetAlpha = 0.0f;
    }
    public void FadeIn()
    {
        startTimeOfCurrentSwitch = Time.time;
        targetAlpha = 1.0f;
    }
}
