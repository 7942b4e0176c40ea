/*
 * The canvas that carries the achievement panel: ToggleAchievementPanel shows or hides it and
 * HideAchievementPanel hides it.
 */
using UnityEngine;

namespace AlviTra
{
    public class JournalCanvas : MonoBehaviour
    {
        public AchievementUIList achievementPanel;

        public void ToggleAchievementPanel()
        {
            achievementPanel.gameObject.SetActive(!achievementPanel.gameObject.activeSelf);
        }

        public void HideAchievementPanel()
        {
            achievementPanel.gameObject.SetActive(false);
        }
    }
}
