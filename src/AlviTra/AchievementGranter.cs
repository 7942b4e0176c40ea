/*
 * Listens for granted achievements and answers each one by playing this object's AudioSource, when
 * SoundEffectsOn is 1 or unset, and by filling the AchievementUIPopup on the same object.
 */
using UnityEngine;

namespace AlviTra
{
    [DisallowMultipleComponent]
    public class AchievementGranter : MonoBehaviour
    {
        private AchievementUIPopup achievementPopup;
        private AudioSource audioSource;

        // Start is called before the first frame update
        private void Start()
        {
            achievementPopup = GetComponent<AchievementUIPopup>();
            audioSource = GetComponent<AudioSource>();

            // Because the handler is added in Start, grants raised before this object's first
            // frame are not shown.
            AchievementEvents.OnAchievementGrant += ShowAchievementGrant;
        }

        private void OnDestroy()
        {
            AchievementEvents.OnAchievementGrant -= ShowAchievementGrant;
        }

        public void ShowAchievementGrant(Achievement achievement) {
            if (PlayerPrefs.GetInt("SoundEffectsOn", 1) == 1) {
                audioSource.Play();
            }
            
            achievementPopup.SetAchievementValues(achievement);
        }
    }
}
