// The play scene's jobs, played through the start's commands and the engine's frame loop.
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The engine collection and the assembly-wide switch in TestGame run these tests one at a time
/// with the scene tests, since they all share static state such as PlayerPrefs,
/// mainScript.userState and DiamondsHandler.diamonds.
/// </summary>
[Collection("engine")]
public class PlayTests
{
    /// <summary>
    /// xUnit builds a new instance for every fact, so this runs before each one. Fresh does not
    /// touch the static gameReviewState, so it is cleared here, and then the commands are
    /// registered for Go to call.
    /// </summary>
    public PlayTests()
    {
        TestGame.Fresh();
        mainScript.gameReviewState = false;
        Program.Register();
    }

    /// <summary>
    /// Four seconds of frames with no tap must end the run. Asserting it here makes a test fail at
    /// the miss itself rather than at a later revive or review step.
    /// </summary>
    private static void Miss()
    {
        Engine.Run(4f);
        Assert.Equal(mainScript.GameState.GameOver, Main.gameState);
    }

    [Fact]
    public void StartingARunWalksTheCharacterToTheStartAndPlays()
    {
        // One frame after Start leaves the game at the main menu with the pause button hidden. The
        // start click then passes through Starting, with the menu hidden, and reaches Playing
        // within 0.2 seconds.
        Engine.Start();
        Engine.Frame();
        Assert.Equal(mainScript.GameState.MainMenu, Main.gameState);
        Assert.False(Main.pauseGameBtn.activeSelf);
        Go("click mainScript.beginPlayStarting");
        Assert.Equal(mainScript.GameState.Starting, Main.gameState);
        Assert.False(Main.menu.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal(mainScript.GameState.Playing, Main.gameState);
        // Once playing, the MoveCharacter object is gone and the cloned Player prefab is the
        // player object.
        Assert.Null(GameObject.Find("MoveCharacter"));
        Assert.Equal("Player(Clone)", Main.playerObject.name);
        Assert.True(Main.gameInfoTop.activeSelf);
    }

    [Fact]
    public void AHopScoresAndMovesTheRowUp()
    {
        Play(1);
        // On level 1 the tutorial asks for the tap after 4.5 seconds, and that tap scores 1 and
        // takes the player's z to -4.
        Engine.Run(4.5f);
        Assert.Equal("TAP NOW!", Main.tutorialTxt.text);
        Go("tap");
        Assert.Equal("1", Main.txtCurrentScore.text);
        Assert.Equal(-4f, Main.playerObject.transform.position.z);
    }

    // The row is cut to [1, 5] (or [-5, -1]), then its inner side loses 1.5 more: a plain tap, not a perfect one.
    [Fact]
    public void ATapOnARowWhollyOnOneSideIsGradedByItsRealLoss()
    {
        Play(2);
        // HopAtEdge waits until the character is within abs(moveSpeed)/30 of x. That is two
        // frames' travel at the 60 frames a second implied by Until's 6000 frames for 100 seconds.
        HopAtEdge();
        HopAtEdge(-1.5f);
        HopAtEdge();
        // Three hops make 14, and the fourth, tapped at -3 on the cut row, adds only 2.
        Assert.Equal("14", Main.txtCurrentScore.text);
        HopAtEdge(-3f);
        Assert.Equal("16", Main.txtCurrentScore.text);
    }

    [Fact]
    public void AMissEndsInGameOverWithThePanelAndRevivePrice()
    {
        // With no diamonds the game-over panel shows a 20-diamond revive, the not-enough text and
        // a revive button that takes no press.
        Play(2);
        Miss();
        Assert.True(Main.gameOverCanvas.activeSelf);
        Assert.Equal("20", Main.contDiamonds.text);
        Assert.True(Main.NotEnoughCoinsTxtObject.activeSelf);
        Assert.False(Main.reviveWithCoinsButton.GetComponent<UnityEngine.UI.Button>().interactable);
    }

    [Fact]
    public void ReviveWithEnoughDiamondsPaysAndPlaysOn()
    {
        // 100 diamonds cover the 20-diamond revive, and Reviving ends within 3.5 seconds.
        Play(2, 100);
        Miss();
        Go("click mainScript.reviveWithDiamonds");
        Assert.Equal(mainScript.GameState.Reviving, Main.gameState);
        Assert.False(Main.gameOverCanvas.activeSelf);
        Engine.Run(3.5f);
        Assert.Equal(mainScript.GameState.Playing, Main.gameState);
        // 100 - 20 for the revive + 10 for its achievement.
        Assert.Equal(90, PlayerPrefs.GetInt("diamonds"));
        // The top bar's diamond text shows the same saved total.
        Assert.Equal("90", Main.coinInfoInfoTop.GetComponent<DiamondsHandler>().diamondsText.text);
    }

    [Fact]
    public void ReviveWithTooFewDiamondsDoesNothing()
    {
        // 5 diamonds is under the 20 price, so the click leaves the state, the panel and the saved
        // diamonds as they were.
        Play(2, 5);
        Miss();
        Go("click mainScript.reviveWithDiamonds");
        Assert.Equal(mainScript.GameState.GameOver, Main.gameState);
        Assert.True(Main.gameOverCanvas.activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("diamonds"));
    }

    [Fact]
    public void ReviveByVideoPlaysOn()
    {
        Play(2);
        Miss();
        // The video button is open even with no diamonds, and 0.1 seconds after its click the game
        // is already Reviving.
        Assert.True(Main.WatchVideoToReviveBtn.GetComponent<UnityEngine.UI.Button>().interactable);
        Go("click mainScript.reviveWithVideoAd", 0.1f);
        Assert.Equal(mainScript.GameState.Reviving, Main.gameState);
        Engine.Run(3.5f);
        Assert.Equal(mainScript.GameState.Playing, Main.gameState);
        Assert.True(Main.playerObject.activeSelf);
    }

    [Fact]
    public void TheReviewAfterGameOverCountsTheMultipliedScoreUp()
    {
        // Duck is owned, and the review later shows its x2 multiplier.
        PlayerPrefs.SetString("Owned-O7Duck", "owned");
        Play(2);
        // One tap before the miss gives a score above zero to multiply.
        Go("tap");
        Miss();
        int score = PlayerPrefs.GetInt("lastScore");
        Assert.True(score > 0);
        mainScript over = Main;
        // Game over reloads play, so frames run until FindObjectOfType returns a different
        // mainScript. One more frame brings the new one to the main menu with its score panel.
        while (Main == over)
        {
            Engine.Frame();
        }
        Engine.Frame();
        Assert.Equal(mainScript.GameState.MainMenu, Main.gameState);
        Assert.True(Main.scorePanel.activeSelf);
        Assert.Equal("x2", Main.multiplyer.text);
        Assert.Equal(score.ToString(), Main.lastScoreText.text);
        // Two seconds count the shown score from lastScore up to twice that value, and the doubled
        // value is saved as the high score.
        Engine.Run(2f);
        Assert.Equal((2 * score).ToString(), Main.lastScoreText.text);
        Assert.Equal(2 * score, PlayerPrefs.GetInt("highScore"));
    }

    [Fact]
    public void FinishingALevelMovesToTheNextAndUnlocksIt()
    {
        Play(2);
        // Five taps at the full-row edge finish level 2, so play goes on at level 3 and maxLevel
        // rises to 3.
        for (int i = 0; i < 5; i++)
        {
            HopAtEdge();
        }
        Assert.Equal(mainScript.GameState.Playing, Main.gameState);
        Assert.Equal("3", Main.txtLevelGame.text);
        Assert.Equal(3, PlayerPrefs.GetInt("maxLevel"));
    }

    // A locked level takes no press; an open one reloads play at that level, ready for the next command.
    [Fact]
    public void PickingALevelInTheGridReloadsPlayAtThatLevel()
    {
        // With maxLevel 5, level 6 is locked. Its press leaves currentLevel unset, so GetInt falls
        // back to its default of 1.
        PlayerPrefs.SetInt("maxLevel", 5);
        Engine.Start();
        Engine.Frame();
        Go("click toggleLevels.PauseGame");
        Go("press 6");
        Assert.Equal(1, PlayerPrefs.GetInt("currentLevel", 1));
        // Level 4 is open, and the start click then plays at it.
        Go("press 4");
        Go("click mainScript.beginPlayStarting", 0.2f);
        Assert.Equal(mainScript.GameState.Playing, Main.gameState);
        Assert.Equal("4", Main.txtLevelGame.text);
    }
}
