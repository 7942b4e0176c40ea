/*
 * Plays the button sound through the persistent music object, then loads the scene named "play".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backToMenu : MonoBehaviour {

	public void backToPlay(){
		GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
        SceneManager.LoadScene("play");	
	}

}
