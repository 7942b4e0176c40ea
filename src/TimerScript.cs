/*
 * Empties an Image fill from full to zero over maxTime seconds, then asks mainScript to go to the
 * game over review.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour
{
    private Image timerBar;
    public float maxTime = 2f;
    private float timeLeft;

    public GameObject mainCameraObject;

    void Start()
    {
        timerBar = GetComponent<Image>();
        timeLeft = maxTime;
    }

    void Update()
    {
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            timerBar.fillAmount = timeLeft / maxTime;
        }
        else
        {
            // timeLeft is not reset, so this call runs on every frame after time runs out.
            mainCameraObject.GetComponent<mainScript>().goToGameOverReview();
        }
    }
}
