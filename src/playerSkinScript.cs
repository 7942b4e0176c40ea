/*
 * Shows one of ten character models according to the stored "currentChar" index and turns it to
 * face the direction of travel. ChangeNow reads the index, activates only the matching model and
 * records it as activeObject. TurnCharacterAround then reads the mainScript on mainCam for game
 * state and moveSpeed, and rotates that model and mirrors its local x offset. The crab model is
 * never turned.
 */
using UnityEngine;

public class playerSkinScript : MonoBehaviour
{
    public GameObject mainCam;
    /// <summary>
    /// The model ChangeNow selected. It stays null or keeps its earlier value when the stored index
    /// is outside 0 to 9.
    /// </summary>
    private GameObject activeObject;
    private MeshRenderer classicCube;
    private float playerSpeed;

    public GameObject O7Duck;
    public GameObject O7Lion;
    public GameObject O7Crab;
    public GameObject O7Badger;
    public GameObject O7Bunny;
    public GameObject O7Burger;
    public GameObject O7Drink;
    public GameObject O7Robot;
    public GameObject O7Tank;
    public GameObject O7Car;
    

    void Start()
    {
        // Without a mainScript, Start applies the skin. Otherwise the skin is shown only when
        // ChangeNow is called.
        if (mainCam.GetComponent<mainScript>() == null)
        {
            ChangeNow();
        }
    }



    /// <summary>
    /// Does nothing unless the state is Playing or Reviving. The rotation is set in world space,
    /// while the offset change is to localPosition.x.
    /// </summary>
    public void TurnCharacterAround()
    {
        if(mainCam.GetComponent<mainScript>() == null) { return; }
        if (mainCam.GetComponent<mainScript>().gameState == mainScript.GameState.Playing ||
            mainCam.GetComponent<mainScript>().gameState == mainScript.GameState.Reviving)
        {
            if (activeObject != null && activeObject != O7Crab)
            {
                // The sign of moveSpeed gives the direction. A speed of 0 leaves the rotation
                // unchanged in both branches.
                playerSpeed = mainCam.GetComponent<mainScript>().moveSpeed;

                if (mainCam.GetComponent<mainScript>().gameState == mainScript.GameState.Reviving)
                {
                    if (playerSpeed < 0)
                    {
                        
                        // While reviving with negative speed, the model faces -90 degrees and its
                        // x offset is mirrored. With positive speed, it faces 90 degrees and the
                        // offset is written back unchanged.
                        activeObject.transform.rotation = Quaternion.AngleAxis(-90, Vector3.up);
                        activeObject.transform.localPosition = new Vector3(activeObject.transform.localPosition.x * -1, activeObject.transform.localPosition.y, activeObject.transform.localPosition.z);
                    }
                    else if (playerSpeed > 0)
                    {

                        activeObject.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
                        activeObject.transform.localPosition = new Vector3(activeObject.transform.localPosition.x, activeObject.transform.localPosition.y, activeObject.transform.localPosition.z);

                    }
                }
                else
                {
                    if (playerSpeed > 0)
                    {

                        // Outside revival, the angles are the reverse of the Reviving branch:
                        // positive speed gives -90 degrees and negative speed gives 90.
                        activeObject.transform.rotation = Quaternion.AngleAxis(-90, Vector3.up);

                    }
                    else if (playerSpeed < 0)
                    {
                        activeObject.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);

                    }
                    // The offset is mirrored on every call, whatever the speed, so an x of 0.2
                    // becomes -0.2 and returns to 0.2 on the next call.
                    activeObject.transform.localPosition = new Vector3(activeObject.transform.localPosition.x * -1, activeObject.transform.localPosition.y, activeObject.transform.localPosition.z);
                }


            }
        }
    }
    public void ChangeNow()
    {
        // The default of 0 selects the lion when no index has been stored.
        int activeSkin = PlayerPrefs.GetInt("currentChar", 0);

        if (mainCam.GetComponent<mainScript>() != null)
        {
            classicCube = GetComponent<MeshRenderer>();

            // The cube's own renderer shows only for index 99. At that index all ten models below
            // are hidden and activeObject is not reassigned.
            classicCube.enabled = (activeSkin == 99);
        }

        // Each model is active only when the index matches, so at most one is visible.
        O7Lion.SetActive(activeSkin == 0);
        O7Duck.SetActive(activeSkin == 1);
        O7Robot.SetActive(activeSkin == 2);


        O7Crab.SetActive(activeSkin == 3);
        O7Burger.SetActive(activeSkin == 4);
        O7Badger.SetActive(activeSkin == 5);
        O7Car.SetActive(activeSkin == 6);
        O7Bunny.SetActive(activeSkin == 7);
        O7Drink.SetActive(activeSkin == 8);
        O7Tank.SetActive(activeSkin == 9);

      
        if (activeSkin == 0)
        {
            activeObject = O7Lion;
        }
        else if (activeSkin == 1)
        {
            activeObject = O7Duck;
        }
        else if (activeSkin == 2)
        {
            activeObject = O7Robot;
        }
        else if (activeSkin == 3)
        {
            activeObject = O7Crab;
        }
        else if (activeSkin == 4)
        {
            activeObject = O7Burger;
        }
        else if (activeSkin == 5)
        {
            activeObject = O7Badger;
        }
        else if (activeSkin == 6)
        {
            activeObject = O7Car;
        }
        else if (activeSkin == 7)
        {
            activeObject = O7Bunny;
        }
        else if (activeSkin == 8)
        {
            activeObject = O7Drink;
        }
        else if (activeSkin == 9)
        {
            activeObject = O7Tank;
        }
    
    }

}
