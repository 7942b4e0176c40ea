/*
 * Trigger handler for the collecting object. On touching a collider named "myDiamond(Clone)", it
 * starts that diamond's exit animation, adds one diamond, plays the coin sound, and, while the
 * "player" achievement is incomplete, advances four journal goals by one and saves. A collider
 * tagged chestInfo is destroyed, and on levels above 1 that reach a new highest level it grants a
 * level-scaled diamond reward.
 */
using UnityEngine;
using AlviTra;

public class diamondColDetection : MonoBehaviour
{
    public GameObject MainCamera;

    private GameObject[] gameObjectsChest;

    void Start()
    {

    }
    void Update()
    {

    }


    void OnTriggerEnter(Collider col)
    {
        if (col.name == "myDiamond(Clone)")
        {
            
            col.gameObject.GetComponent<diamondCollect>().setEndBool();
            MainCamera.GetComponent<mainScript>().addDiamonds(1);

            GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundCoin();
            if (!Journal.GetAchievement(Game.Achievement.player).completed)
            {
                Journal.Increment(Game.Goal.Goal_collect, 1);
                Journal.Increment(Game.Goal.Goal_score, 1);
                Journal.Increment(Game.Goal.Goal_play, 1);
                Journal.Increment(Game.Goal.Goal_fb, 1);
                Journal.Save();
            }
            

        }
        else if(col.tag == "chestInfo")
        {
            GameObject mb = GameObject.FindGameObjectWithTag("music");

            Destroy(col.gameObject);
            mb.GetComponent<BackgroundMusicService>().playSoundChestPickup();


            if ( MainCamera.GetComponent<mainScript>().level > 1)
            {



                // level + 1 > maxLevel means level is at least maxLevel, so replaying an older
                // level pays nothing.
                if (MainCamera.GetComponent<mainScript>().level +1 > PlayerPrefs.GetInt("maxLevel", 1))
                {
                    // Example: level 3 gives 6, level 2 gives 4 raised to 5, level 30 gives 60
                    // capped at 50; current character 9 then doubles it, so the most is 100.
                    int diamondsToGive = MainCamera.GetComponent<mainScript>().level*2 ;

                    if(diamondsToGive < 5)
                    {
                        diamondsToGive = 5;
                    }
                    else
                    {
                        if(diamondsToGive > 50)
                        {
                            diamondsToGive = 50;
                        }
                    }

                    if (PlayerPrefs.GetInt("currentChar", 0) == 9)
                    {
                        diamondsToGive = diamondsToGive * 2;

                    }

                    MainCamera.GetComponent<mainScript>().addDiamonds(diamondsToGive);
                }

                
            }

            

        }


    }
}
