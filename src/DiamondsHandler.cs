/*
 * Keeps the diamond count in a static field that is mirrored into PlayerPrefs under "diamonds" and
 * into mainScript.userState.dm, and shows it in a UI Text. initDiamonds copies the saved
 * PlayerPrefs value over the user state, while userStateUpdate copies the user state over the
 * local value and PlayerPrefs, so the two run in opposite directions and the one called last
 * decides the count. addDiamonds and substractDiamonds change all three copies together.
 */
using Outfit7.Sdk.NativeInterface;
using UnityEngine;
using UnityEngine.UI;

 public class DiamondsHandler : MonoBehaviour
{
    public Text diamondsText;

    /// <summary>
    /// Static, so every instance shares it; Start and updateDiamonds only read it, so the label
    /// changes only when one of them runs after a change.
    /// </summary>
    public static int diamonds;

    // Start is called before the first frame update
    void Start()
    {

        diamondsText.text = diamonds.ToString();


    }

    public static void initDiamonds()
    {

        // The default 0 applies when nothing has been saved yet, and that 0 then overwrites the
        // user state value.
        diamonds = PlayerPrefs.GetInt("diamonds", 0);

        O7Logger.Log("AppLog - initDiamonds - local=" + diamonds + " vessel onInit=" + mainScript.userState.dm);
        mainScript.userState.dm = diamonds;
        O7Logger.Log("AppLog - initDiamonds - vessel afterInit=" + mainScript.userState.dm );

    }

    public static void userStateUpdate()
    {
        O7Logger.Log("AppLog - diamondshandler - pre - userStateUpdate - local =" + diamonds);
        O7Logger.Log("AppLog - diamondshandler - pre - userStateUpdate - local saved=" + PlayerPrefs.GetInt("diamonds", 0));
        O7Logger.Log("AppLog - diamondshandler - pre - userStateUpdate - vessel=" + mainScript.userState.dm);

        // The user state wins here: any local count that was never copied into it is replaced.
        diamonds = mainScript.userState.dm;
        PlayerPrefs.SetInt("diamonds", diamonds);

        O7Logger.Log("AppLog - diamondshandler - Post - userStateUpdate - local =" + diamonds);
        O7Logger.Log("AppLog - diamondshandler - Post - userStateUpdate - local saved=" + PlayerPrefs.GetInt("diamonds", 0));
        O7Logger.Log("AppLog - diamondshandler - Post - userStateUpdate - vessel=" + mainScript.userState.dm);
    }

    public static void addDiamonds(int addVal)
    {
        diamonds += addVal;
        mainScript.userState.dm = diamonds;
        PlayerPrefs.SetInt("diamonds", diamonds);
        
        O7Logger.Log("AppLog - addDiamonds - add=" + addVal + " local =" + diamonds);

    }

    public static void substractDiamonds(int subVal)
    {
        // The amount is subtracted as given, and the result is written to both stores without any
        // check.
        diamonds -= subVal;
        mainScript.userState.dm = diamonds;
        PlayerPrefs.SetInt("diamonds", diamonds);

        O7Logger.Log("AppLog - addDiamonds - subscract=" + subVal + " local =" + diamonds);
    }

    
    public void updateDiamonds()
    {

        diamondsText.text = diamonds.ToString();
    }
}
