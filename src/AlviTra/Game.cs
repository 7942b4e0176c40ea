/*
 * Named achievement indexes: Goal holds the four tiers of the diamonds-collected chain and
 * Achievement.player is its last tier.
 */
namespace AlviTra
{
    public class Game
    {
        public static class Goal
        {
            public const int Goal_collect = 5;
            public const int Goal_score = 6;
            public const int Goal_play = 7;
            public const int Goal_fb = 8;
        }

        public static class Achievement
        {
            public const int player = 8;
        }
    }
}
