/*
 * When a nonzero lastScore is stored, the RectTransform starts at startScale and shrinks to 1 at
 * 20 units per second; otherwise it starts at 1 and never changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class stampEffect : MonoBehaviour
{

    public float startScale = 4;
    private float currentScale;
    // Use this for initialization
    void Start ()
    {
        int lastScore = PlayerPrefs.GetInt("lastScore",0);
        // A missing key also returns 0 here, so having no stored score behaves the same as a zero
        // score.
        if (lastScore == 0)
        {
            //no score --> no stamp
            currentScale = 1;
            gameObject.GetComponent<RectTransform>().localScale = new Vector3(currentScale, currentScale, currentScale);
        }
        else
        {
        currentScale = startScale;
        gameObject.GetComponent<RectTransform>().localScale = new Vector3(startScale, startScale, startScale);
        }
        }
	
	// Update is called once per frame
	void Update ()
    {
        if (currentScale > 1)
        {
            currentScale -= 20 * Time.deltaTime;
            // The clamp stops the last step from going below 1; with startScale 4 the shrink takes
            // 0.15 seconds.
            if (currentScale < 1 )
            {
                currentScale = 1;
            }
            gameObject.GetComponent<RectTransform>().localScale = new Vector3(currentScale, currentScale, currentScale);
        }
		
	}
}
