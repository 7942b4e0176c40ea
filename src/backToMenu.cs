/*
 * Plays the button sound through the persistent music object, then loads the scene named "play".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backToMenu : MonoBehaviour {

	public void backToPlay(){
		BackgroundMusicService script =  GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>();
		script.playSoundButton();
        SceneManager.LoadScene("play");	
	}

}
