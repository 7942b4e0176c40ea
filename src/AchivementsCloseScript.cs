/*
 * Returns from the achievements screen: CloseJournal plays the button sound through the
 * BackgroundMusicService on the object tagged music, then loads the play scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AlviTra;

public class AchivementsCloseScript : MonoBehaviour
{
    JournalCanvas journalCanvas;

    void Start() {
        journalCanvas = FindObjectOfType<JournalCanvas>();
    }
    
    public void CloseJournal() {
        GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
        SceneManager.LoadScene("play");
    }
}
