/*
 * Serializable wrapper so that a list of Achievement entries serializes as one object.
 */
using System.Collections.Generic;

namespace AlviTra
{
    #region Data
    [System.Serializable]
    public class AchievementCollection
    {
        public List<Achievement> AchievementList;
    }
    #endregion
}
