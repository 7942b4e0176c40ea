using UnityEngine;

using UnityEngine.UI;

public class LevelHandler : MonoBehaviour
{

    public Text levelText;

    private int level;

    // Start is called before the first frame update
    void Start()
    {
        level = PlayerPrefs.GetInt("currentLevel", 1);
        levelText.text = level.ToString();





    }

    // Update is called once per frame
    void Update()
    {



    }




}
