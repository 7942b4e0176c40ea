/*
 * Shows only the floor object that matches the background number for the saved currentLevel
 * (default 1), using the same level mapping as the backgrounds; unassigned floors are skipped.
 */
using UnityEngine;

public class FloorColorScript : MonoBehaviour
{
    public int currentEnviroment = 0;
    int curChar = 0;
    public Color altColor;
    //UNITY
    public Renderer rend;
    public GameObject greenFloor;
    public GameObject brownFloor;
    public GameObject grayFloor;
    public Material woodMat;
    public Material stoneMat;
    public Material spaceFloorMat;
    public float thisSizeX;
    public float thisPosX;

    // Start is called before the first frame update
    void Start()
    {
        setFirstFloor();
    }

    public void setFirstFloor() {
        int backgroundNumber = BackgroundChange.getBackgroundNumberFromLevel(PlayerPrefs.GetInt("currentLevel", 1));

        // Each floor is switched by comparison, so exactly one is active for numbers 1 to 3, and
        // none is active for level 0, which maps to 0.
        if (greenFloor != null) {
            greenFloor.SetActive(backgroundNumber == 1);
        }

        if (brownFloor != null) {
            brownFloor.SetActive(backgroundNumber == 2);
        }

        if (grayFloor != null) {
            grayFloor.SetActive(backgroundNumber == 3);
        }
    }
}
