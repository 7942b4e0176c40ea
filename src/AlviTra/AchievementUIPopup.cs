/*
 * Shows a granted achievement's title and points on popupPanel and hides the panel again three
 * seconds later. This component stays on an active object so that its coroutine can run; a newer
 * popup is not hidden by an older one's timer.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace AlviTra
{
    public class AchievementUIPopup : MonoBehaviour
    {
        public GameObject popupPanel;
        public Text titleText;
        public Text pointsText;

        private int shownCount;

        public void SetAchievementValues(Achievement achievement)
        {
            popupPanel.SetActive(true);
            titleText.text = achievement.title;
            pointsText.text = "+" + achievement.points;
            shownCount++;
            StartCoroutine(HideAfterDelay(shownCount));
        }

        private IEnumerator HideAfterDelay(int shown)
        {
            yield return new WaitForSeconds(3f);
            if (shown == shownCount)
            {
                popupPanel.SetActive(false);
            }
        }
    }
}
