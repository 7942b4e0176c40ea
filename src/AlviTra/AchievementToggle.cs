/*
 * Makes the Button on this object toggle the achievement panel of the JournalCanvas found at
 * Start; the lambda reads journalCanvas at each click.
 */
using UnityEngine;

namespace AlviTra {
    public class AchievementToggle : MonoBehaviour
    {
        JournalCanvas journalCanvas;
        AchievementUIList achievementPanel;
        // Start is called before the first frame update
        void Start()
        {
            journalCanvas = FindObjectOfType<JournalCanvas>();

            GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
            journalCanvas.ToggleAchievementPanel());
        }
    }
}
