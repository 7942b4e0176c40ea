/*
 * Holds the achievement list. Load reads the list from the achievements.json resource and then the
 * saved progress from PlayerPrefs; Save writes the progress back. Increment adds to an achievement's
 * progress and grants it once when its goal is reached.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace AlviTra
{
    public static class Journal
    {
        private const string ProgressKey = "AchievementProgress";

        public static List<Achievement> achievementMaster;

        public static void Load()
        {
            using (StreamReader reader = new StreamReader(typeof(Journal).Assembly.GetManifestResourceStream("achievements.json")))
            {
                achievementMaster = JsonUtility.FromJson<AchievementCollection>(reader.ReadToEnd()).AchievementList;
            }

            string saved = PlayerPrefs.GetString(ProgressKey, "");
            if (saved == "")
            {
                return;
            }
            List<AchievementProgressData> progressList = JsonUtility.FromJson<AchievementProgressDataCollection>(saved).achievementProgressList;
            for (int i = 0; i < progressList.Count && i < achievementMaster.Count; i++)
            {
                achievementMaster[i].progress = progressList[i].progress;
                achievementMaster[i].completed = progressList[i].completed;
            }
        }

        public static void Save()
        {
            AchievementProgressDataCollection collection = new AchievementProgressDataCollection();
            foreach (Achievement achievement in achievementMaster)
            {
                AchievementProgressData data = new AchievementProgressData();
                data.progress = achievement.progress;
                data.completed = achievement.completed;
                collection.achievementProgressList.Add(data);
            }
            PlayerPrefs.SetString(ProgressKey, JsonUtility.ToJson(collection));
        }

        public static Achievement GetAchievement(int index)
        {
            return achievementMaster[index];
        }

        public static void Increment(int index, int amount)
        {
            Achievement achievement = achievementMaster[index];
            if (achievement.completed)
            {
                return;
            }

            achievement.progress += amount;
            AchievementEvents.AchievementValueChanged(achievement);

            if (achievement.progress >= achievement.goal)
            {
                achievement.completed = true;
                AchievementEvents.AchievementGranted(achievement);
            }
        }
    }
}
