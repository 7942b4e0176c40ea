/*
 * Mirrors two on/off preferences, "soundOn" and "SoundEffectsOn" (default 1), into paired on and
 * off images. Start reads them, and the two setters write a new value and swap the images; the
 * other handlers open fixed web pages.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
    public GameObject soundOnImg;
    public GameObject soundOffImg;
    public GameObject soundEffectsOnImg;
    public GameObject soundEffectsOffImg;

    // Use this for initialization
    void Start()
    {
        bool soundOn = PlayerPrefs.GetInt("soundOn", 1) == 1;
        soundOnImg.SetActive(soundOn);
        soundOffImg.SetActive(!soundOn);

        bool soundEffectsOn = PlayerPrefs.GetInt("SoundEffectsOn", 1) == 1;
        soundEffectsOnImg.SetActive(soundEffectsOn);
        soundEffectsOffImg.SetActive(!soundEffectsOn);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Fetches the music-tagged object's service with no null check, so that object must exist in
    /// the scene. A value other than 0 or 1 is still stored but hides both images.
    /// </summary>
    public void SetSound(int soundOn)
    {
        GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().setSound();
        PlayerPrefs.SetInt("soundOn", soundOn);
        soundOnImg.SetActive(soundOn == 1);
        soundOffImg.SetActive(soundOn == 0);
    }

    /// <summary>
    /// Same image rule as SetSound: only 0 and 1 show an image.
    /// </summary>
    public void SetSoundEffects(int soundEffectsOn)
    {
        PlayerPrefs.SetInt("SoundEffectsOn", soundEffectsOn);
        soundEffectsOnImg.SetActive(soundEffectsOn == 1);
        soundEffectsOffImg.SetActive(soundEffectsOn == 0);
    }

    public void GooglePlayConnect()
    {
    }

    public void GoToPrivacyURL()
    {
        Application.OpenURL("https://publisher.example/privacy");
    }

    public void GoToLegalURL()
    {
        Application.OpenURL("https://publisher.example/legal");
    }

    public void GoToContactURL()
    {
        Application.OpenURL("https://publisher.example/contact");
    }
}
