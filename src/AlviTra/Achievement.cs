/*
 * One achievement as listed in achievements.json: its title, the diamonds it grants (points), the
 * goal its progress must reach, the progress so far and whether it has been granted.
 */
namespace AlviTra
{
    [System.Serializable]
    public class Achievement
    {
        public string title;
        public int points;
        public int goal;
        public int progress;
        public bool completed;
    }
}
