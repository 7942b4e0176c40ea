/*
 * Drops a spawned floor piece: while not paused, timer falls by moveSpeed per second. At zero the
 * piece sinks 5 units per second and is destroyed below y = -15. Pieces without isClone never
 * move. The static paused flag halts every piece at once.
 */
using UnityEngine;

public class StartFalling : MonoBehaviour
{
    public bool isClone;
    public float moveSpeed;
    public float floorZPoz;
    public static bool paused;
    public float timer = 10f;
    private static int counter = 0;

    // Use this for initialization
    void Start()
    {
        int currentLevel = PlayerPrefs.GetInt("currentLevel", 0);
    }

    public static void PauseFalling()
    {
        paused = true;
    }

    public static void ResumeFalling()
    {
        paused = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isClone)
        {
            return;
        }
        else if (!paused)
        {
            timer = timer - moveSpeed * Time.deltaTime;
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
