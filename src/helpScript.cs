/*
 * Menu button handlers: each logs, plays the button sound through the object tagged "music", and
 * loads a scene that replaces the current one. All but goToPlay reset "lastScore" to 0 first. The
 * two gift handlers load the same Reward scene and differ only in the giftType they store.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Outfit7.Sdk.NativeInterface;

public class helpScript : MonoBehaviour {


    public void Leaderboards()
    {

        O7Logger.Log("AppLog - GOTO - Leaderboards");
        // Needs an object tagged "music" with a BackgroundMusicService; if none exists, the lookup
        // returns null and this line throws before the scene loads.
        GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();

        PlayerPrefs.SetInt("lastScore", 0);
       
        // Loads by build index 3 rather than by name, so this depends on the scene order in the
        // build settings.
        SceneManager.LoadScene(3, LoadSceneMode.Single);

    }

    public void achievementsBtn()
    {
        O7Logger.Log("AppLog - GOTO - Achivements");
        GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();

        PlayerPrefs.SetInt("lastScore", 0);

        SceneManager.LoadScene("JurnalAchievements", LoadSceneMode.Single);



    }

    public void goToFreeGift()
    {
        O7Logger.Log("AppLog - GOTO - FreeGift");
        GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();

        PlayerPrefs.SetString("giftType", "free");
        PlayerPrefs.SetInt("lastScore", 0);
        SceneManager.LoadScene("Reward", LoadSceneMode.Single);
    }

    public void goToGiftAfterPlay()
    {
        O7Logger.Log("AppLog - GOTO - GiftAfterPlay");
        GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
        
        PlayerPrefs.SetString("giftType", "afterPlay");
        PlayerPrefs.SetInt("lastScore", 0);
        SceneManager.LoadScene("Reward", LoadSceneMode.Single);
    }

    public void goToShop()
    {
        O7Logger.Log("AppLog - GOTO - Shop");
        GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
        PlayerPrefs.SetInt("lastScore", 0);
        SceneManager.LoadScene("Shop", LoadSceneMode.Single);
    }

    public void goToPlay()
    {
        O7Logger.Log("AppLog - GOTO - Play");
        GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
        SceneManager.LoadScene("Play", LoadSceneMode.Single);
    }



}
