/*
 * Button handler that looks up the object tagged MainCamera on every call and toggles achievements
 * through its mainScript.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class closeAchievements : MonoBehaviour
{

    GameObject maincam = null;

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void activAch()
    {
        maincam = GameObject.FindGameObjectWithTag("MainCamera");
        maincam.GetComponent<mainScript>().toggleAchievements();

    }
}
