/*
 * Plays background music and sound effects, keeping one instance alive across scene loads through
 * the "music" tag. The music and effects switches are read from
 * mainScript.O7VesselInterface.Application and saved to PlayerPrefs, and every play method checks
 * the in-memory effects flag first. Wheel ticks rotate through a pool of 20 copies, so rapid ticks
 * overlap instead of restarting a single source.
 */
using UnityEngine;

public class BackgroundMusicService : MonoBehaviour {
	public AudioSource coinSound;
	public AudioSource greatSound;
	public AudioSource perfectSound;
	public AudioSource buttonSound;
	public AudioSource fallingDownSound;
	public AudioSource MultiplyerIncreaseSound;
	public AudioSource scoreUpSound;
	public AudioSource chestPickupSound;
	public AudioSource wheelTickSound;
	private AudioSource[] wheelTickSoundArray;
	private int currentWheelTickIndex = 0;

	/// <summary>
	/// Starts true on every launch; only setSoundEffects changes it.
	/// </summary>
	private bool soundEffectsOn = true;
	// Use this for initialization
	void Start () {
		GameObject[] objs = GameObject.FindGameObjectsWithTag("music");
      // A second object tagged "music" means an earlier instance already exists, so this one is
      // destroyed.
      if (objs.Length > 1) {
           Destroy(this.gameObject);  
           return;
	  }
      DontDestroyOnLoad(this.gameObject);
		// A missing soundOn key counts as on, so music plays by default on the first launch.
		if(PlayerPrefs.GetInt("soundOn", 1) == 1){
		AudioSource audio = GetComponent<AudioSource>();
		if(audio.enabled) audio.Play();
		}

		wheelTickSoundArray = new AudioSource[20];
		for(int i = 0 ; i < 20; i++)
		{
			// Builds the pool of wheel tick copies and keeps each of them across scene loads along
			// with this object.
			wheelTickSoundArray[i] = Instantiate(wheelTickSound);
			DontDestroyOnLoad(wheelTickSoundArray[i]);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void setSound(){
		if(mainScript.O7VesselInterface.Application.GetMusicEnabled()){
			GetComponent<AudioSource>().Play();
			PlayerPrefs.SetInt("soundOn", 1);
		}
		else{
			GetComponent<AudioSource>().Stop();
			PlayerPrefs.SetInt("soundOn", 0);
		}
	}
	public void setSoundEffects(){
		int val = 0;
		if(mainScript.O7VesselInterface.Application.GetSfxEnabled()){
			val = 1;
			soundEffectsOn = true;
		}
		else{
			val = 0;
			soundEffectsOn = false;
		}
		PlayerPrefs.SetInt("SoundEffectsOn", val);
	}

	public void playSoundCoin(){
		if(soundEffectsOn)
			coinSound.Play();
	}

	public void playSoundGreat(){
		if(soundEffectsOn)
			greatSound.Play();
	}

	public void playSoundPerfect(){
		if(soundEffectsOn)
			perfectSound.Play();
	}
	
	public void playSoundButton(){
		if(soundEffectsOn)
			buttonSound.Play();
	}
	
	public void playSoundFallingDown(){
		if(soundEffectsOn)
			fallingDownSound.Play();
	}
	
	public void playSoundMultiplyerIncrease(){
		if(soundEffectsOn)
			MultiplyerIncreaseSound.Play();
	}
	
	public void playSoundScoreUp(){
		if(soundEffectsOn)
			scoreUpSound.Play();
	}

	public void stopSoundScoreUp(){
		if(soundEffectsOn)
			scoreUpSound.Stop();
	}
	
	public void playSoundWheelTick(){
		if(soundEffectsOn)
		{
			wheelTickSoundArray[this.currentWheelTickIndex].Play();
			// The index wraps modulo 20, e.g. 19 goes back to 0, which reuses the oldest copy.
			currentWheelTickIndex = (currentWheelTickIndex + 1) % 20;
		}
	}
	
	public void playSoundChestPickup(){
		if(soundEffectsOn)
			chestPickupSound.Play();
	}
}
