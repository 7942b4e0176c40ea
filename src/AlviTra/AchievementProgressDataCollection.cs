/*
 * Serializable container for the list of AchievementProgressData entries; the constructor starts
 * the list empty rather than null.
 */
using System.Collections.Generic;

namespace AlviTra
{
    [System.Serializable]
    public class AchievementProgressDataCollection
    {
        public List<AchievementProgressData> achievementProgressList;

        public AchievementProgressDataCollection() {
            achievementProgressList = new List<AchievementProgressData>();      
        }
    }
}
