/*
 * The saved part of one achievement: its progress and whether it has been granted.
 */
namespace AlviTra
{
    [System.Serializable]
    public class AchievementProgressData
    {
        public int progress;
        public bool completed;
    }
}
