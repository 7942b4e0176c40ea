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
    private GameObject[] levelButtons;
    private GameObject[] myLevelButtons;

    // Use this for initialization
    void Start () {
        

        levelButtons = GameObject.FindGameObjectsWithTag("levelBtn");

        for (int i = 0; i < levelButtons.Length; i++)
        {
            string level;
            // The label comes from the object name starting at character index 10: one character
            // for a 12-character name, otherwise two. A name shorter than 12 characters makes
            // Substring throw.
            if (levelButtons[i].transform.name.Length == 12)
            {
                level = levelButtons[i].transform.name.Substring(10, 1);
            }
            else
            {
                level = levelButtons[i].transform.name.Substring(10, 2);
            }
          
            
            levelButtons[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = level;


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
        for (int i = 0; i < levelButtons.Length; i++)
        {
            level = int.Parse(levelButtons[i].transform.GetChild(0).gameObject.GetComponent<Text>().text);
            maxLevel = PlayerPrefs.GetInt("maxLevel", 1);
            if (level <= maxLevel )
            {
                levelButtons[i].transform.GetComponent<Button>().interactable = true;
                levelButtons[i].transform.GetChild(0).gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            }
            else
            {

                levelButtons[i].transform.GetComponent<Button>().interactable = false;
                levelButtons[i].transform.GetChild(0).gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 127);
            }
        }
    }

   


    public void RefreshMyLevels()
    {
        // FindGameObjectsWithTag returns only active objects.
        myLevelButtons = GameObject.FindGameObjectsWithTag("myLevelBtn");
        int level;
        int maxLevel;
        for (int i = 0; i < myLevelButtons.Length; i++)
        {
            level = int.Parse(myLevelButtons[i].transform.GetChild(0).gameObject.GetComponent<Text>().text);
            maxLevel = PlayerPrefs.GetInt("maxLevel", 1);
            if (level <= maxLevel)
            {
                myLevelButtons[i].transform.GetComponent<Button>().interactable = true;
                myLevelButtons[i].transform.GetChild(0).gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
                myLevelButtons[i].transform.GetChild(0).gameObject.GetComponent<Shadow>().enabled = true;
            }
            else
            {

                myLevelButtons[i].transform.GetComponent<Button>().interactable = false;
                myLevelButtons[i].transform.GetChild(0).gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 127);
                // Shadow is switched off for locked labels and back on once they unlock.
                myLevelButtons[i].transform.GetChild(0).gameObject.GetComponent<Shadow>().enabled = false;
            }
        }
    }




}
