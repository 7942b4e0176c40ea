/*
 * While pulse is true, the object's scale swings between about 1 and 1.2 at 2 units per second.
 */
using UnityEngine;

public class tutorialPulsating : MonoBehaviour
{

    public bool pulse;
    private float growFactor = 2;
    // Use this for initialization
    void Start ()
    {
        pulse = false;	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (pulse)
        {
            // The sign flips only outside the 1 to 1.2 band, so the scale passes each edge by at
            // most one frame's step before it turns back.
            if (gameObject.transform.localScale.x < 1)
            {
                growFactor = Mathf.Abs(growFactor);
            }
            else if (gameObject.transform.localScale.x > 1.2)
            {
                growFactor = -Mathf.Abs(growFactor);
            }
            gameObject.transform.localScale += new Vector3(1, 1, 1) * Time.deltaTime * growFactor;

        }
	}
}
