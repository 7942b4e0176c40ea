// Achievements: granted once at their goal, paid out in diamonds, and kept across Save and Load.
using AlviTra;
using UnityEngine;
using Xunit;

public class AchievementsTests
{
    /// <summary>
    /// xUnit builds a new instance for every fact, so Fresh and Journal.Load run ahead of each test
    /// here.
    /// </summary>
    public AchievementsTests()
    {
        TestGame.Fresh();
        Journal.Load();
    }

    [Fact]
    public void AnAchievementIsGrantedOnceAtItsGoalAndPaysItsPoints()
    {
        Program.Register();
        Engine.Start();
        Engine.Frame();
        int grants = 0;
        AchievementEvents.AchievementGrant count = achievement => grants++;
        AchievementEvents.OnAchievementGrant += count;
        try
        {
            Achievement collect = Journal.GetAchievement(Game.Goal.Goal_collect);
            // The loop stops one short of the goal: with a goal of 10, nine increments leave
            // progress at 9 and no grant.
            for (int i = 1; i < collect.goal; i++)
            {
                Journal.Increment(Game.Goal.Goal_collect, 1);
            }
            Assert.False(collect.completed);
            Assert.Equal(0, grants);

            Journal.Increment(Game.Goal.Goal_collect, 1);
            // One step past the goal checks that the grant comes only once.
            Journal.Increment(Game.Goal.Goal_collect, 1);
            Assert.True(collect.completed);
            Assert.Equal(1, grants);
            Assert.True(collect.points > 0);
            Assert.Equal(collect.points, DiamondsHandler.diamonds);
        }
        finally
        {
            // Unsubscribing in finally keeps the counting lambda off the static event even when an
            // assert fails. While subscribed, its closure target, which is not a UnityEngine
            // Object, would fail the grant-handler check in PlayJobsTests.
            AchievementEvents.OnAchievementGrant -= count;
        }
    }

    [Fact]
    public void ProgressAndCompletionSurviveSaveAndLoad()
    {
        Journal.Increment(Game.Goal.Goal_collect, 3);
        Journal.Increment(1, 1);
        Journal.Save();
        // This progress is not saved, so Load drops it and progress reads 3, not 7.
        Journal.Increment(Game.Goal.Goal_collect, 4);
        Journal.Load();

        Assert.Equal(29, Journal.achievementMaster.Count);
        Assert.Equal(3, Journal.GetAchievement(Game.Goal.Goal_collect).progress);
        Assert.False(Journal.GetAchievement(Game.Goal.Goal_collect).completed);
        Assert.True(Journal.GetAchievement(1).completed);
        Assert.False(Journal.GetAchievement(2).completed);
    }
}
