/*
 * Chooses one of three background sets, each made of base, top, mid and bottom layers, from the
 * current level. Start shows the saved level's set at once through setBackgroundInstant, while
 * changeBackgorundByLvl goes through updateBackgroundNumber, which fades the new set in and the
 * old one out using each layer's fadeScript. The static getBackgroundNumberFromLevel holds the
 * level mapping and is also used to pick the floor. In both paths the base layer's active state
 * stands for its whole set, so all four layers of a set must be switched together.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundChange : MonoBehaviour
{
    /// <summary>
    /// Layers of set 1; every layer needs an Image and a fadeScript for updateBackgroundNumber, and
    /// none may be left unassigned, since no field is checked for null.
    /// </summary>
    public GameObject bacgroundBase1;
    public GameObject bacgroundTop1;
    public GameObject bacgroundMid1;
    public GameObject bacgroundBottom1;
    /// <summary>
    /// Layers of set 2, used the same way as set 1.
    /// </summary>
    public GameObject bacgroundBase2;
    public GameObject bacgroundTop2;
    public GameObject bacgroundMid2;
    public GameObject bacgroundBottom2;
    /// <summary>
    /// Layers of set 3, used the same way as set 1.
    /// </summary>
    public GameObject bacgroundBase3;
    public GameObject bacgroundTop3;
    public GameObject bacgroundMid3;
    public GameObject bacgroundBottom3;

    /// <summary>
    /// Background number indexed by level from 0 to 50: levels 1-9 give 1, 10-14 give 3, 15-19 give
    /// 2, 20-24 give 1, 25-29 give 3, 30-39 give 2, 40-49 give 1 and 50 gives 3. Entry 0 is 0,
    /// which matches no set, so level 0 changes nothing.
    /// </summary>
    public static int[] levelBackground = { 0, 1,1,1,1,1,1,1,1,1, 3,3,3,3,3, 2,2,2,2,2, 1,1,1,1,1, 3,3,3,3,3, 2,2,2,2,2,2,2,2,2,2, 1,1,1,1,1,1,1,1,1,1, 3 };

    // Start is called before the first frame update
    void Start()
    {
        // Uses the saved currentLevel, defaulting to 1, and switches without fading so the first
        // frame already shows the right set.
        setBackgroundInstant(getBackgroundNumberFromLevel(PlayerPrefs.GetInt("currentLevel", 1)));
    }

    /// <summary>
    /// Called when the level changes; resolves the set number and fades to it.
    /// </summary>
    public void changeBackgorundByLvl(int currentLevel) {
        updateBackgroundNumber(getBackgroundNumberFromLevel(currentLevel));
    }

    public static int getBackgroundNumberFromLevel(int currentLevel) {
        // Above 50 the set cycles every 30 levels: level 51 gives 1 % 3 + 1 = 2, level 60 gives 2
        // % 3 + 1 = 3, and level 90 gives 3 % 3 + 1 = 1.
        if (currentLevel > 50) {
            return (currentLevel / 30) % 3 + 1;
        }
        // Levels 0 to 50 read the table; a negative level throws IndexOutOfRangeException.
        return levelBackground[currentLevel];
    }

    /// <summary>
    /// Switches sets at once with SetActive only. Values other than 1, 2 or 3 do nothing, and
    /// nothing happens when the requested set's base is already active.
    /// </summary>
    public void setBackgroundInstant(int background) {
        if (background == 1) {
            if (bacgroundBase1.activeSelf == false) {
                bacgroundBase1.SetActive(true);
                bacgroundTop1.SetActive(true);
                bacgroundMid1.SetActive(true);
                bacgroundBottom1.SetActive(true);

                // The other sets are turned off only if their base is active, which relies on all
                // four layers of a set sharing one state.
                if (bacgroundBase2.activeSelf == true) {
                    bacgroundBase2.SetActive(false);
                    bacgroundTop2.SetActive(false);
                    bacgroundMid2.SetActive(false);
                    bacgroundBottom2.SetActive(false);
                }
                
                if (bacgroundBase3.activeSelf == true) {
                    bacgroundBase3.SetActive(false);
                    bacgroundTop3.SetActive(false);
                    bacgroundMid3.SetActive(false);
                    bacgroundBottom3.SetActive(false);
                }
            }
        } else if (background == 2) {
            if (bacgroundBase2.activeSelf == false) {
                bacgroundBase2.SetActive(true);
                bacgroundTop2.SetActive(true);
                bacgroundMid2.SetActive(true);
                bacgroundBottom2.SetActive(true);

                if (bacgroundBase1.activeSelf == true) {
                bacgroundBase1.SetActive(false);
                bacgroundTop1.SetActive(false);
                bacgroundMid1.SetActive(false);
                bacgroundBottom1.SetActive(false);
                }
                
                if (bacgroundBase3.activeSelf == true) {
                bacgroundBase3.SetActive(false);
                bacgroundTop3.SetActive(false);
                bacgroundMid3.SetActive(false);
                bacgroundBottom3.SetActive(false);
                }
            }
        } else if (background == 3) {
            if (bacgroundBase3.activeSelf == false) {
                bacgroundBase3.SetActive(true);
                bacgroundTop3.SetActive(true);
                bacgroundMid3.SetActive(true);
                bacgroundBottom3.SetActive(true);

                if (bacgroundBase1.activeSelf == true) {
                bacgroundBase1.SetActive(false);
                bacgroundTop1.SetActive(false);
                bacgroundMid1.SetActive(false);
                bacgroundBottom1.SetActive(false);
                }
                
                if (bacgroundBase2.activeSelf == true) {
                bacgroundBase2.SetActive(false);
                bacgroundTop2.SetActive(false);
                bacgroundMid2.SetActive(false);
                bacgroundBottom2.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Follows the same selection rules as setBackgroundInstant, but the new set is activated fully
    /// transparent and faded in while any active set fades out. A fading set stays active until its
    /// fadeScript hides it at alpha zero.
    /// </summary>
    public void updateBackgroundNumber(int background) {
        if (background == 1) {
            if (bacgroundBase1.activeSelf == false) {
                bacgroundBase1.SetActive(true);
                bacgroundTop1.SetActive(true);
                bacgroundMid1.SetActive(true);
                bacgroundBottom1.SetActive(true);

                // Alpha is set to 0 before FadeIn so the fade starts from transparent instead of
                // jumping from the layer's last alpha; the colour channels are kept.
                Color myColorBase = bacgroundBase1.GetComponent<Image>().color;
                myColorBase.a = 0f;
                bacgroundBase1.GetComponent<Image>().color = myColorBase;

                Color myColorTop = bacgroundTop1.GetComponent<Image>().color;
                myColorTop.a = 0f;
                bacgroundTop1.GetComponent<Image>().color = myColorTop;

                Color myColorMid = bacgroundMid1.GetComponent<Image>().color;
                myColorMid.a = 0f;
                bacgroundMid1.GetComponent<Image>().color = myColorMid;

                Color myColorBot = bacgroundBottom1.GetComponent<Image>().color;
                myColorBot.a = 0f;
                bacgroundBottom1.GetComponent<Image>().color = myColorBot;
                

                // FadeIn restarts each layer's timer, so all four layers of the set rise together
                // over the same fade time.
                bacgroundBase1.GetComponent<fadeScript>().FadeIn();
                bacgroundTop1.GetComponent<fadeScript>().FadeIn();
                bacgroundMid1.GetComponent<fadeScript>().FadeIn();
                bacgroundBottom1.GetComponent<fadeScript>().FadeIn();

                // A set that is still fading out keeps its base active, so it gets FadeOut again,
                // which restarts its timer.
                if (bacgroundBase2.activeSelf == true) {
                    bacgroundBase2.GetComponent<fadeScript>().FadeOut();
                    bacgroundTop2.GetComponent<fadeScript>().FadeOut();
                    bacgroundMid2.GetComponent<fadeScript>().FadeOut();
                    bacgroundBottom2.GetComponent<fadeScript>().FadeOut();
                }

                if (bacgroundBase3.activeSelf == true) {
                    bacgroundBase3.GetComponent<fadeScript>().FadeOut();
                    bacgroundTop3.GetComponent<fadeScript>().FadeOut();
                    bacgroundMid3.GetComponent<fadeScript>().FadeOut();
                    bacgroundBottom3.GetComponent<fadeScript>().FadeOut();
                }
            }
        } else if (background == 2) {
            // Set 2 follows the same steps as set 1.
            if (bacgroundBase2.activeSelf == false) {
                bacgroundBase2.SetActive(true);
                bacgroundTop2.SetActive(true);
                bacgroundMid2.SetActive(true);
                bacgroundBottom2.SetActive(true);

                Color myColorBase = bacgroundBase2.GetComponent<Image>().color;
                myColorBase.a = 0f;
                bacgroundBase2.GetComponent<Image>().color = myColorBase;

                Color myColorTop = bacgroundTop2.GetComponent<Image>().color;
                myColorTop.a = 0f;
                bacgroundTop2.GetComponent<Image>().color = myColorTop;

                Color myColorMid = bacgroundMid2.GetComponent<Image>().color;
                myColorMid.a = 0f;
                bacgroundMid2.GetComponent<Image>().color = myColorMid;

                Color myColorBot = bacgroundBottom2.GetComponent<Image>().color;
                myColorBot.a = 0f;
                bacgroundBottom2.GetComponent<Image>().color = myColorBot;
                

                bacgroundBase2.GetComponent<fadeScript>().FadeIn();
                bacgroundTop2.GetComponent<fadeScript>().FadeIn();
                bacgroundMid2.GetComponent<fadeScript>().FadeIn();
                bacgroundBottom2.GetComponent<fadeScript>().FadeIn();

                if (bacgroundBase1.activeSelf == true) {
                    bacgroundBase1.GetComponent<fadeScript>().FadeOut();
                    bacgroundTop1.GetComponent<fadeScript>().FadeOut();
                    bacgroundMid1.GetComponent<fadeScript>().FadeOut();
                    bacgroundBottom1.GetComponent<fadeScript>().FadeOut();
                }

                if (bacgroundBase3.activeSelf == true) {
                    bacgroundBase3.GetComponent<fadeScript>().FadeOut();
                    bacgroundTop3.GetComponent<fadeScript>().FadeOut();
                    bacgroundMid3.GetComponent<fadeScript>().FadeOut();
                    bacgroundBottom3.GetComponent<fadeScript>().FadeOut();
                }
            }
        } else if (background == 3) {
            // Set 3 follows the same steps as set 1.
            if (bacgroundBase3.activeSelf == false) {
                bacgroundBase3.SetActive(true);
                bacgroundTop3.SetActive(true);
                bacgroundMid3.SetActive(true);
                bacgroundBottom3.SetActive(true);

                Color myColorBase = bacgroundBase3.GetComponent<Image>().color;
                myColorBase.a = 0f;
                bacgroundBase3.GetComponent<Image>().color = myColorBase;

                Color myColorTop = bacgroundTop3.GetComponent<Image>().color;
                myColorTop.a = 0f;
                bacgroundTop3.GetComponent<Image>().color = myColorTop;

                Color myColorMid = bacgroundMid3.GetComponent<Image>().color;
                myColorMid.a = 0f;
                bacgroundMid3.GetComponent<Image>().color = myColorMid;

                Color myColorBot = bacgroundBottom3.GetComponent<Image>().color;
                myColorBot.a = 0f;
                bacgroundBottom3.GetComponent<Image>().color = myColorBot;
                

                bacgroundBase3.GetComponent<fadeScript>().FadeIn();
                bacgroundTop3.GetComponent<fadeScript>().FadeIn();
                bacgroundMid3.GetComponent<fadeScript>().FadeIn();
                bacgroundBottom3.GetComponent<fadeScript>().FadeIn();

                if (bacgroundBase1.activeSelf == true) {
                    bacgroundBase1.GetComponent<fadeScript>().FadeOut();
                    bacgroundTop1.GetComponent<fadeScript>().FadeOut();
                    bacgroundMid1.GetComponent<fadeScript>().FadeOut();
                    bacgroundBottom1.GetComponent<fadeScript>().FadeOut();
                }

                if (bacgroundBase2.activeSelf == true) {
                    bacgroundBase2.GetComponent<fadeScript>().FadeOut();
                    bacgroundTop2.GetComponent<fadeScript>().FadeOut();
                    bacgroundMid2.GetComponent<fadeScript>().FadeOut();
                    bacgroundBottom2.GetComponent<fadeScript>().FadeOut();
                }
            }
        }
    }
}
