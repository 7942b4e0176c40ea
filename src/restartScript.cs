/*
 * Button handlers that play a click sound through the music object's BackgroundMusicService, then
 * load the play scene or the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

   
public class restartScript : MonoBehaviour
{
   
    void Start()
    {

    }

 
    void Update()
    {

    }

    public void restart()
    {
        // Plays the click sound on the object tagged "music" before the scene is replaced.
        GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
        SceneManager.LoadScene("play");
    }
    public void highscores()
    {
        GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
        SceneManager.LoadScene("menu");
    }
}
