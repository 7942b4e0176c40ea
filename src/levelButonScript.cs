/*
 * Makes a level button load its level: when clicked, it parses the number in its label and passes
 * it to LevelService.setLevel.
 */
using UnityEngine;
using UnityEngine.UI;


public class levelButonScript : MonoBehaviour {

    public Button button;
    public Text level;
    public GameObject mainCamera;
	// Use this for initialization
	void Start () {
        button.onClick.AddListener(onButtonClick);	
	}
	
    private void onButtonClick()
    {
        mainCamera.GetComponent<LevelService>().setLevel(int.Parse(level.text));
    }
}
