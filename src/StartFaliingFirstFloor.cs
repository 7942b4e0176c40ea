/*
 * After StartFallingCountdown is called, a timer of 7 plus 0.3 per delay tile drains at the
 * level's initialSpeed per second; the object then falls 5 units per second and is destroyed below
 * y = -15, all paused while StartFalling.paused is set.
 */
using UnityEngine;

public class StartFaliingFirstFloor : MonoBehaviour {

    public int numberOfTilesDelay;

    private float moveSpeed;
    private static float unitSize = 0.3f;
    private static int counter = 0;

    private bool fallingActive;

    float timer = 7;

    // Use this for initialization
    void Start () {

        moveSpeed = LevelService.getLevelData(PlayerPrefs.GetInt("currentLevel", 1)).initialSpeed;
        // With numberOfTilesDelay 10 the timer is 10, so at an initialSpeed of 2 falling begins
        // after 5 seconds.
        timer += numberOfTilesDelay * unitSize;
    }

    public void StartFallingCountdown()
    {
        fallingActive = true;
    }
	
	// Update is called once per frame
	void Update ()
    {

        if (!StartFalling.paused && fallingActive) {

            timer -= moveSpeed * Time.deltaTime; 

            if (timer <= 0)
            {
                transform.Translate(-Vector3.up * Time.deltaTime * 5, Space.World);
            }
            if (transform.position.y < -15)
            {
                Destroy(gameObject);
            }
        }
    }
}
