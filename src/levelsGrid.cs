/*
 * Controls which level buttons can be clicked. At Start it labels the scene's "levelBtn" objects
 * from their names, then dims those above the saved maxLevel. RefreshMyLevels applies the same
 * unlock rule to "myLevelBtn" objects and searches for them again on each call, so buttons added
 * by createBtns are included.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelsGrid : MonoBehaviour {
    /// <summary>
    /// Found once, in Start; RefreshLevels reuses this list.
    /// </summary>
    private GameObject[] gameObjects;
    private GameObject[] MygameObjects;

    // Use this for initialization
    void Start () {
        

        gameObjects = GameObject.FindGameObjectsWithTag("levelBtn");

        for (int i = 0; i < gameObjects.Length; i++)
        {
            string level;
            // The label comes from the object name starting at character index 10: one character
            // for a 12-character name, otherwise two. A name shorter than 12 characters makes
            // Substring throw.
            if (gameObjects[i].transform.name.Length == 12)
            {
                level = gameObjects[i].transform.name.Substring(10, 1);
            }
            else
            {
                level = gameObjects[i].transform.name.Substring(10, 2);
            }
          
            
            gameObjects[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = level;


        }
        RefreshLevels();
    }

    /// <summary>
    /// Each label is parsed; int.Parse throws on text that is not a number. With maxLevel 7, level
    /// 7 is enabled at full opacity and level 8 is disabled at alpha 127.
    /// </summary>
    public void RefreshLevels()
    {
        int level;
        int maxLevel;
        for (int i = 0; i < gameObjects.Length; i++)
        {
            level = int.Parse(gameObjects[i].transform.GetChild(0).gameObject.GetComponent<Text>().text);
            maxLevel = PlayerPrefs.GetInt("maxLevel", 1);
            if (level <= maxLevel )
            {
                gameObjects[i].transform.GetComponent<Button>().interactable = true;
                gameObjects[i].transform.GetChild(0).gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            }
            else
            {

                gameObjects[i].transform.GetComponent<Button>().interactable = false;
                gameObjects[i].transform.GetChild(0).gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 127);
            }
        }
    }

   


    public void RefreshMyLevels()
    {
        // FindGameObjectsWithTag returns only active objects.
        MygameObjects = GameObject.FindGameObjectsWithTag("myLevelBtn");
        int level;
        int maxLevel;
        for (int i = 0; i < MygameObjects.Length; i++)
        {
            level = int.Parse(MygameObjects[i].transform.GetChild(0).gameObject.GetComponent<Text>().text);
            maxLevel = PlayerPrefs.GetInt("maxLevel", 1);
            if (level <= maxLevel)
            {
                MygameObjects[i].transform.GetComponent<Button>().interactable = true;
                MygameObjects[i].transform.GetChild(0).gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
                MygameObjects[i].transform.GetChild(0).gameObject.GetComponent<Shadow>().enabled = true;
            }
            else
            {

                MygameObjects[i].transform.GetComponent<Button>().interactable = false;
                MygameObjects[i].transform.GetChild(0).gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 127);
                // Shadow is switched off for locked labels and back on once they unlock.
                MygameObjects[i].transform.GetChild(0).gameObject.GetComponent<Shadow>().enabled = false;
            }
        }
    }




}
