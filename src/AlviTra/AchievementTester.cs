/*
 * Keyboard hooks for exercising achievements: Q and L call Journal.Increment with index 1 and
 * index 0, P calls it for every index in Journal.achievementMaster, S calls Journal.Save and R
 * reloads the active scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

namespace AlviTra
{
    public class AchievementTester : MonoBehaviour
    {
        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Q))
            {
                Journal.Increment(1, 1);
            }

            if (Input.GetKeyDown(KeyCode.L))
            {
                Journal.Increment(0, 1);
            }

            if (Input.GetKeyDown(KeyCode.P))
            {
                for (int i=0; i<Journal.achievementMaster.Count; i++) {
                    Journal.Increment(i, 1);
                }
            }

            if (Input.GetKeyDown(KeyCode.S))
            {
                Journal.Save();
            }

            if (Input.GetKeyDown(KeyCode.R))
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        }
    }
}
