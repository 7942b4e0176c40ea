/*
 * Opens the achievement panel when this screen starts. goBack plays the button sound, toggles the
 * panel again and returns to the play scene.
 */
using AlviTra;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HighscoresAndLeaderboeards : MonoBehaviour
{
    JournalCanvas journalCanvas;

    // Start is called before the first frame update
    void Start()
    {
        journalCanvas = FindObjectOfType<JournalCanvas>();
        journalCanvas.ToggleAchievementPanel();
       }

   public void goBack() {
    GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
    // journalCanvas is null only when no JournalCanvas was found in Start.
    if (journalCanvas) {
        journalCanvas.ToggleAchievementPanel();
    }
    SceneManager.LoadScene("play");
   }
}
