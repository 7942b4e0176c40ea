/*
 * Shrinks its RectTransform width from full to zero over maxTime seconds, then calls
 * goToGameOverReview on the main camera's mainScript on every frame that follows; ResetTimer
 * restarts the full countdown.
 */
using UnityEngine;

public class gameOverLoader : MonoBehaviour
{
    private float timeLeft;
    public GameObject mainCameraObject;
    public float maxTime = 4f;

    private RectTransform reactTransform;

    private float fullLength;

    private float height;

    // Start is called before the first frame update
    void Start()
    {
        reactTransform = GetComponent<RectTransform>();
        fullLength = reactTransform.sizeDelta.x;
        height = reactTransform.sizeDelta.y;
        timeLeft = maxTime;

    }

    // Update is called once per frame
    void Update()
    {
        if (timeLeft > 0)
        {

            timeLeft -= Time.deltaTime;

            // Example: with maxTime 4 and 1 second left, the width is a quarter of the original;
            // the last step can leave timeLeft slightly negative for that frame.
            reactTransform.sizeDelta = new Vector2(fullLength * (timeLeft / maxTime), height);

        }
        else
        {
            mainCameraObject.GetComponent<mainScript>().goToGameOverReview();
        }


    }


    public void ResetTimer()
    {

        timeLeft = maxTime;
    }
}
