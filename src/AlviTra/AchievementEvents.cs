/*
 * Static events let any script announce an achievement's value change or its grant without a
 * reference to the listeners. Each raise method invokes every subscriber synchronously and does
 * nothing when no one is subscribed.
 */
using UnityEngine;

namespace AlviTra
{
    public class AchievementEvents : MonoBehaviour
    {
        public delegate void AchievementValueChange(Achievement achievement);
        public static event AchievementValueChange OnAchievementChange;
        public static void AchievementValueChanged(Achievement achievement)
        {
            if (OnAchievementChange != null)
            {
                OnAchievementChange(achievement);
            }
        }

        public delegate void AchievementGrant(Achievement achievement);
        public static event AchievementGrant OnAchievementGrant;
        public static void AchievementGranted(Achievement achievement)
        {
            if (OnAchievementGrant != null)
            {
                OnAchievementGrant(achievement);
            }
        }
    }
}
