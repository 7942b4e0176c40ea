/*
 * The achievement panel. Each time it is shown it writes one line per achievement into listText:
 * the title and progress/goal, with completed ones marked. It loads the Journal first when no
 * scene has loaded it yet.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace AlviTra
{
    public class AchievementUIList : MonoBehaviour
    {
        public Text listText;

        private void OnEnable()
        {
            if (Journal.achievementMaster == null)
            {
                Journal.Load();
            }

            StringBuilder lines = new StringBuilder();
            foreach (Achievement achievement in Journal.achievementMaster)
            {
                lines.Append(achievement.title + "  " + achievement.progress + "/" + achievement.goal);
                if (achievement.completed)
                {
                    lines.Append("  (done)");
                }
                lines.Append("\n");
            }
            listText.text = lines.ToString();
        }
    }
}
