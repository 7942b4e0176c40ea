/*
 * Fills this grid object with numbered level buttons and adds more later. Start builds a first
 * batch sized from the saved maxLevel. instantiateNewLevelButtons, driven by scrolling, appends 20
 * more once the player's progress nears the end of the list. currentLevelBtns holds how many
 * labels exist, so each batch continues the numbering. After each batch, the sibling levelsGrid
 * refreshes which buttons can be clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class createBtns : MonoBehaviour {

    public int currentLevelBtns;
    public GameObject levelsButtonprefab;

    void Start () {
        currentLevelBtns = 1;
        createLevelButtons();

	}
	
	public void createLevelButtons()
    {
        int initialLevelCount = PlayerPrefs.GetInt("maxLevel",1) ;
        // The count is rounded down to a multiple of 4, with a floor of 50. For maxLevel 37: 57
        // becomes 56, so there are 56 buttons. For maxLevel 1: 21 becomes 20, which is raised to
        // 50.
        int wantedLevelBtnCount = initialLevelCount + 20;
        wantedLevelBtnCount -= wantedLevelBtnCount % 4;
        if (wantedLevelBtnCount < 50)
        {
            wantedLevelBtnCount = 50;
        }
        for (int i = 0; i < wantedLevelBtnCount; i++)
        {
            GameObject levelBtn = Instantiate(levelsButtonprefab, new Vector3(1,1,1), Quaternion.identity);
            levelBtn.transform.SetParent(transform,false);
            levelBtn.transform.localScale = new Vector3(1, 1, 1);
            // Labels run from 1 to the count; levelsGrid later parses this text back into a level
            // number.
            levelBtn.transform.GetChild(0).GetComponent<Text>().text = (i + 1).ToString();
        }

        this.GetComponent<levelsGrid>().RefreshMyLevels();
        currentLevelBtns = wantedLevelBtnCount ;

    }

    public void instantiateNewLevelButtons()
    {
        int initialLevelCount = PlayerPrefs.GetInt("maxLevel",1);
        // Adds a batch only when maxLevel comes within 20 of the button count. With 50 buttons and
        // maxLevel 31, 31 > 30, so buttons 51 to 70 are made and the count becomes 70.
        if (initialLevelCount > currentLevelBtns - 20)
        {
            for (int i = currentLevelBtns; i < currentLevelBtns+ 20; i++)
            {
                GameObject levelBtn = Instantiate(levelsButtonprefab, new Vector3(1, 1, 1), Quaternion.identity);
                levelBtn.transform.parent = transform;
                levelBtn.transform.localScale = new Vector3(1, 1, 1);
                levelBtn.transform.GetChild(0).GetComponent<Text>().text = (i + 1).ToString();
            }
            this.GetComponent<levelsGrid>().RefreshMyLevels();
            currentLevelBtns += 20;
        }
        
    }
}
