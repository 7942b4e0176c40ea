/*
 * Animates the menu's player object sweeping left and right between two x borders, and shows the
 * best score stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class menuScript : MonoBehaviour
{
    public GameObject playerObject;
    public float leftBorder;
    public float rightBorder;
    public float currentZ;
    public float locationX;
    public float sizeX;
    public float score;
    public Text yourBest;
    public float moveSpeed;

    void Start()
    {   
        moveSpeed = 3f;
        leftBorder = -5;
        rightBorder = 5;
        // Sets time to run at normal speed; at a timeScale of 0, Time.deltaTime would be 0 and the
        // sweep below would not move.
        Time.timeScale = 1f;
        currentZ = -5f;
        score = 0;
        // PlayerPrefs returns 0 when no "highScore" key exists yet.
        yourBest.text = "Your Best: " + PlayerPrefs.GetInt("highScore", 0);

    }

    // Update is called once per frame
    void Update()
    {

        // Translate moves along the object's local right axis by default, so the sign of moveSpeed
        // sets the direction.
        playerObject.transform.Translate(Vector3.right * Time.deltaTime * moveSpeed);
       
        // The 0.5 margin turns the object before the border itself: with borders of -5 and 5, it
        // heads right below x -4.5 and left above 4.5.
        if (playerObject.transform.position.x < leftBorder + 0.5)
        {
            moveSpeed = Mathf.Abs(moveSpeed);
        }
        if (playerObject.transform.position.x > rightBorder - 0.5)
        {
            moveSpeed = -Mathf.Abs(moveSpeed);
        }

    }
}
