// The play scene's other jobs, played as a player would through the start's commands and the frames.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using AlviTra;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.UI;
using Xunit;
using static TestGame;

/// <summary>
/// Tests in one xUnit collection never run at the same time, which matters because Time, Input,
/// Screen.height and PlayerPrefs hold static state shared by every test.
/// </summary>
[Collection("engine")]
public class PlayJobsTests
{
    public PlayJobsTests()
    {
        TestGame.Fresh();
        mainScript.gameReviewState = false;
        Program.Register();
    }

    /// <summary>
    /// This marks the character at that index owned under the key Owned-&lt;name&gt;, with the same
    /// value "owned" that the cloud-save test expects, and makes it the current character.
    /// </summary>
    private static void Choose(int character)
    {
        PlayerPrefs.SetString("Owned-" + characterService.characterNames[character], "owned");
        PlayerPrefs.SetInt("currentChar", character);
    }

    /// <summary>
    /// The service is looked up on each use, since several tests replace Main and its scene while
    /// they run.
    /// </summary>
    private static BackgroundMusicService Music => Object.FindObjectOfType<BackgroundMusicService>();

    // What the commands print on standard output and standard error.
    private static string Printed(params string[] commands)
    {
        // Both streams go to one writer, so the result keeps the order in which lines were
        // printed, and the originals are put back afterwards. Application.OpenURL and
        // Debug.LogError print to these streams.
        TextWriter stdout = Console.Out, stderr = Console.Error;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        Console.SetError(printed);
        foreach (string command in commands)
        {
            Go(command);
        }
        Console.SetOut(stdout);
        Console.SetError(stderr);
        return printed.ToString();
    }

    private static void Menu()
    {
        Engine.Start();
        Engine.Frame();
    }

    [Fact]
    public void Level1TutorialSlowsTimeUntilTheTapAndSaysGo()
    {
        Play(1);
        // Early in level 1 the tutorial shows Wait..., and a tap then scores nothing: the score
        // text stays empty.
        Engine.Run(0.3f);
        Assert.Equal("Wait...", Main.tutorialTxt.text);
        Go("tap");
        Assert.Equal(string.Empty, Main.txtCurrentScore.text);
        Until(() => Main.tutorialTxt.text == "TAP NOW!");
        Engine.Run(0.1f);
        Assert.True(Main.tutorialObj.transform.localScale.x > 1f);
        Engine.Run(3f);
        // Left untapped for 3 s, time has slowed below a fifth of normal speed.
        Assert.True(Time.timeScale < 0.2f);
        // Each of the four timed taps adds 1 to the score and puts timeScale back to 1. GO! then
        // shows, and 2.1 s later the tutorial object is inactive.
        for (int hop = 1; hop <= 4; hop++)
        {
            Until(() => Main.tutorialTxt.text == "TAP NOW!");
            Go("tap", 0.1f);
            Assert.Equal(hop.ToString(), Main.txtCurrentScore.text);
            Assert.Equal(1f, Time.timeScale);
        }
        Assert.Equal("GO!", Main.tutorialTxt.text);
        Engine.Run(2.1f);
        Assert.False(Main.tutorialObj.activeSelf);
    }

    [Theory]
    [InlineData(2, "greenFloorMaker")]
    [InlineData(15, "brownFloorMaker")]
    [InlineData(10, "grayFloorMaker")]
    public void EachHopLaysTheLevelsFloorThatFallsAwayBehind(int level, string maker)
    {
        Play(level);
        HopAtEdge();
        // After one hop the new row is tagged solidFloor at z -4, and each piece is named after
        // the level's floor maker, for example greenFloorMakerPiece on level 2.
        GameObject[] row = GameObject.FindGameObjectsWithTag("solidFloor");
        Assert.NotEmpty(row);
        Assert.All(row, piece => Assert.StartsWith(maker + "Piece", piece.name));
        Assert.All(row, piece => Assert.Equal(-4f, piece.transform.position.z));
        // With a level size of 8, for example, 6 clearFloor pieces exist and clearFloorBig sits at
        // z 3.
        Assert.Equal(Main.levelSize - 2, GameObject.FindGameObjectsWithTag("clearFloor").Length);
        Assert.Equal(Main.levelSize - 5f, GameObject.FindGameObjectWithTag("clearFloorBig").transform.position.z);
        // God mode keeps the player hopping while the test waits for the row to drop below y 0. It
        // then waits for every piece to be destroyed, which == null reports for a UnityEngine
        // Object.
        Main.ToggleGodMode();
        Until(() => row[0].transform.position.y < 0f);
        Until(() => row.All(piece => piece == null));
    }

    // Row by row, a diamond comes at random from the 6th row, surely by the 9th; sooner for the crab and the hamburger.
    [Theory]
    [InlineData(0, 6, 9)]
    [InlineData(3, 3, 5)]
    [InlineData(4, 2, 3)]
    public void ADiamondComesEveryFewRowsAndTouchingItAddsOne(int character, int earliest, int latest)
    {
        Choose(character);
        Play(8);
        int rows = 0;
        // Each pass is one hop and one row. The loop has counted the rows when the first diamond
        // clone appears, for example 2 or 3 for character 4.
        while (GameObject.Find("myDiamond(Clone)") == null)
        {
            HopAtEdge();
            rows++;
        }
        Assert.InRange(rows, earliest, latest);
        GameObject diamond = GameObject.Find("myDiamond(Clone)");
        // The count is taken before the touch. By the time setEnd marks the touch, exactly one
        // diamond has been added and the coin sound is playing.
        int before = DiamondsHandler.diamonds;
        Until(() => diamond.GetComponent<diamondCollect>().setEnd);
        Assert.Equal(before + 1, DiamondsHandler.diamonds);
        Assert.True(Music.coinSound.isPlaying);
        Until(() => diamond == null);
    }

    // The chest is picked up once the last hop has raised the level: finishing level 2 gives 3 x 2; at most 50; the tank doubles.
    [Theory]
    [InlineData(2, 0, 6)]
    [InlineData(2, 9, 12)]
    [InlineData(25, 0, 50)]
    public void TheChestOnANewLevelsLastRowGivesTwiceTheLevelInDiamonds(int level, int character, int diamonds)
    {
        Choose(character);
        Play(level);
        // The loop makes one hop per row of the level, which reaches its last row.
        for (int size = Main.levelSize; size > 0; size--)
        {
            HopAtEdge();
        }
        // Single also requires exactly one chest on the player's current row.
        GameObject chest = GameObject.FindGameObjectsWithTag("chestInfo").Single(c => c.transform.position.z == mainScript.currentZ);
        int before = DiamondsHandler.diamonds;
        Until(() => chest == null);
        // Traced payouts: level 2 becomes 3, giving 3 x 2 = 6; the tank (character 9) doubles that
        // to 12; level 25 becomes 26, and its 52 is capped at 50.
        Assert.Equal(before + diamonds, DiamondsHandler.diamonds);
        Assert.True(Music.chestPickupSound.isPlaying);
    }

    [Fact]
    public void ReachingALevelOfAnotherBackgroundFadesItsSetInAndTheOldOneOut()
    {
        Play(9);
        BackgroundChange sets = Object.FindObjectOfType<BackgroundChange>();
        // Level 9 starts without set 3. After its last row, god mode keeps the run going while the
        // fade plays.
        Assert.False(sets.bacgroundBase3.activeSelf);
        for (int size = Main.levelSize; size > 0; size--)
        {
            HopAtEdge();
        }
        Main.ToggleGodMode();
        Engine.Run(1f);
        // One second in, both the incoming set 3 and the outgoing set 1 are partly transparent.
        // 6.5 s later set 3 is opaque and set 1 is inactive.
        Assert.InRange(sets.bacgroundMid3.GetComponent<Image>().color.a, 0.1f, 0.9f);
        Assert.InRange(sets.bacgroundMid1.GetComponent<Image>().color.a, 0.1f, 0.9f);
        Engine.Run(6.5f);
        Assert.Equal(1f, sets.bacgroundMid3.GetComponent<Image>().color.a, 3);
        Assert.False(sets.bacgroundMid1.activeSelf);
    }

    [Fact]
    public void TheLevelPanelOpensWithLockedLevelsDimmedClosesWithEscapeAndGrowsWhenScrolledToItsEnd()
    {
        PlayerPrefs.SetInt("maxLevel", 31);
        Engine.Start();
        Engine.Frame();
        Go("click toggleLevels.PauseGame");
        Assert.Equal("levelsMenuToggle", Object.FindObjectOfType<toggleLevels>().panelLevels.GetComponent<Animator>().state);
        Assert.Equal(mainScript.GameState.Overlay, Main.gameState);
        Text[] labels = Object.FindObjectsOfType<levelButonScript>().Select(b => b.level).ToArray();
        Assert.Equal(50, labels.Length);
        // With a maximum of 31, the label 31 is at full alpha and the label 32 is dimmed to
        // 127/255.
        Assert.Equal(1f, labels.Single(l => l.text == "31").color.a);
        Assert.Equal(127f / 255f, labels.Single(l => l.text == "32").color.a, 3);
        // Scrolling to 0.5 adds nothing, while scrolling to 0.1, near the end of the list, adds 20
        // buttons: 50 becomes 70.
        Go("scroll 0 0.5");
        Assert.Equal(50, Object.FindObjectsOfType<levelButonScript>().Length);
        Go("scroll 0 0.1");
        Assert.Equal(70, Object.FindObjectsOfType<levelButonScript>().Length);
        // Escape plays the panel's out animation, returns to the main menu and leaves timeScale at
        // 1.
        Go("key Escape", 0.1f);
        Assert.Equal("levelsMenuToggleOut", Object.FindObjectOfType<toggleLevels>().panelLevels.GetComponent<Animator>().state);
        Assert.Equal(mainScript.GameState.MainMenu, Main.gameState);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PauseAndLosingFocusStopTheRunAndResumeCountsThreeTwoOne()
    {
        Play(2);
        Assert.True(Main.pauseGameBtn.activeSelf);
        Go("click mainScript.pauseGame", 1f);
        Assert.True(Main.pausedGamePanel.activeSelf);
        float x = Main.playerObject.transform.position.x;
        // While the game is paused, the player's x does not change over a second of frames.
        Engine.Run(1f);
        Assert.Equal(x, Main.playerObject.transform.position.x);
        // Resuming counts 3, 2, 1 a second apart and returns to Playing a second after showing 1.
        Go("click mainScript.resumeGame");
        Assert.Equal("3", Main.pauseCountDownTxt.text);
        Engine.Run(1f);
        Assert.Equal("2", Main.pauseCountDownTxt.text);
        Engine.Run(1f);
        Assert.Equal("1", Main.pauseCountDownTxt.text);
        Engine.Run(1f);
        Assert.Equal(mainScript.GameState.Playing, Main.gameState);
        Assert.False(Main.resumingGamePanel.activeSelf);
        // Losing focus during play pauses the same way, with the Overlay state and the paused
        // panel shown.
        Go("away");
        Assert.Equal(mainScript.GameState.Overlay, Main.gameState);
        Assert.True(Main.pausedGamePanel.activeSelf);
    }

    [Fact]
    public void LosingFocusInTheTutorialStartsPlayAfresh()
    {
        Play(1);
        // The running mainScript is kept to show that losing focus in level 1 replaces it within a
        // frame by a fresh one on the main menu, instead of pausing.
        mainScript run = Main;
        Go("away");
        Engine.Frame();
        Assert.NotSame(run, Main);
        Assert.Equal(mainScript.GameState.MainMenu, Main.gameState);
    }

    [Fact]
    public void EscapeOnTheMenuAsksToExitEscapeOrNoStaysAndYesQuits()
    {
        Engine.Start();
        Engine.Frame();
        // Escape alternates between the exit dialog and the menu, and the No button closes the
        // dialog too. Yes sets Engine.QuitRequested, the flag that Application.Quit sets here.
        Go("key Escape");
        Assert.Equal(mainScript.GameState.Exit, Main.gameState);
        Assert.True(Main.exitObject.activeSelf);
        Go("key Escape");
        Assert.Equal(mainScript.GameState.MainMenu, Main.gameState);
        Assert.False(Main.exitObject.activeSelf);
        Go("key Escape");
        Go("click mainScript.doNotExitGame");
        Assert.Equal(mainScript.GameState.MainMenu, Main.gameState);
        Go("key Escape");
        Go("click mainScript.exitGameFinish");
        Assert.True(Engine.QuitRequested);
    }

    // A first hop that loses 0.2 of the row is great, but perfect for the sports car; the drink revives 40 % cheaper.
    [Theory]
    [InlineData(0, "O7Lion", "greatGameObject", "20")]
    [InlineData(6, "O7Car", "perfectGameObject", "20")]
    [InlineData(8, "O7Drink", "greatGameObject", "12")]
    public void TheChosenCharactersSkinTapSizesAndReviveDiscountHoldInPlay(int character, string skin, string tap, string price)
    {
        Choose(character);
        Play(2);
        Assert.Equal(new[] { skin }, Main.playerObject.GetComponentsInChildren<Animator>().Select(a => a.name));
        HopAtEdge(4.33f);
        Assert.Equal(tap == "perfectGameObject" ? "PERFECT!" : "GREAT!", GameObject.Find(tap).GetComponent<Text>().text);
        // After 4 s without taps, contDiamonds shows the revive price: 20 diamonds, or 12 for the
        // drink, which is 20 less 40 %.
        Engine.Run(4f);
        Assert.Equal(price, Main.contDiamonds.text);
    }

    // On a screen taller than 1080 x 1920 the canvas matches its width, so 150 pixels stay 150 canvas units.
    [Theory]
    [InlineData(1920, 1620, 1770)]
    [InlineData(2340, 2007, 2157)]
    public void WithAdsTheBannersHeightIsKeptFreeUntilAdsAreOff(int screenHeight, int topWithAds, int topAdFree)
    {
        // Screen.height is static and is set for each case, while the width stays 1080.
        Screen.height = screenHeight;
        Menu();
        RectTransform content = (RectTransform)Main.canvasContent.transform;
        Assert.Equal(-150f, content.offsetMax.y);
        // In both cases the ad-free top is 150 above the top with ads: 1770 - 1620 and 2157 -
        // 2007.
        Assert.Equal(topWithAds, mainScript.topPixelIgnore);
        // The purchase click alone changes nothing shown: buyFinished is -1, the button stays, and
        // the 150-unit gap remains until the debug command turns ads off.
        Go("click mainScript.removeAds", 0.1f);
        Assert.Equal(-1, PlayerPrefs.GetInt("buyFinished"));
        Assert.True(Main.removeAdsBtn.activeSelf);
        Assert.Equal(-150f, content.offsetMax.y);
        Go("debug Ads free");
        Assert.Equal(0f, content.offsetMax.y);
        Assert.Equal(topAdFree, mainScript.topPixelIgnore);
        Assert.False(Main.removeAdsBtn.activeSelf);
    }

    [Fact]
    public void TheAchievementPanelOpensFromTheMenuAndAGrantShowsItsPopupPlaysItsSoundAndPays()
    {
        PlayerPrefs.SetInt("currentLevel", 2);
        Menu();
        Go("click mainScript.loadScene play");
        // The achievements panel opens and closes with the same button and hides the main canvas
        // while it is open.
        Go("click closeAchievements.activAch");
        Assert.Equal(mainScript.GameState.Achievements, Main.gameState);
        Assert.False(Main.MainCanvasObj.activeSelf);
        AchievementUIList list = Object.FindObjectOfType<AchievementUIList>();
        Assert.Contains("3 perfect or great taps in a row  0/1\n", list.listText.text);
        Go("click closeAchievements.activAch");
        Assert.Equal(mainScript.GameState.MainMenu, Main.gameState);
        Assert.False(list.gameObject.activeSelf);
        Go("click mainScript.beginPlayStarting", 0.2f);
        for (int hop = 0; hop < 3; hop++)
        {
            // Three edge hops in a row meet the goal. Its popup then shows the title and +5 and
            // plays its sound, and the diamonds read 5.
            HopAtEdge();
        }
        AchievementUIPopup popup = Object.FindObjectOfType<AchievementUIPopup>();
        Assert.Equal("3 perfect or great taps in a row", popup.titleText.text);
        Assert.Equal("+5", popup.pointsText.text);
        Assert.True(popup.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(5, DiamondsHandler.diamonds);
        // The private static event is read by reflection. Every handler's target must be a
        // UnityEngine Object that still compares non-null, since the cast throws for any other
        // target, so handlers of destroyed scene objects must have been removed.
        Delegate grant = (Delegate)typeof(AchievementEvents).GetField("OnAchievementGrant", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Assert.All(grant.GetInvocationList(), handler => Assert.True((Object)handler.Target != null));
        // Pressing the popup opens the achievements list, and the popup panel is hidden 3 s later.
        Go("press popupPanel");
        Assert.True(list.gameObject.activeSelf);
        Engine.Run(3f);
        Assert.False(popup.popupPanel.activeSelf);
    }

    [Fact]
    public void TheSoundSwitchesShowTheirImagesAndClosingTheSdkSettingsAppliesItsSwitches()
    {
        Menu();
        Settings settings = Object.FindObjectOfType<Settings>();
        Go("click Settings.SetSound 0");
        Go("click Settings.SetSoundEffects 0");
        Assert.True(settings.soundOffImg.activeSelf && !settings.soundOnImg.activeSelf);
        Assert.True(settings.soundEffectsOffImg.activeSelf && !settings.soundEffectsOnImg.activeSelf);
        // Switching music off in the SDK settings leaves the music playing until GoToSettings
        // closes them and Main is replaced. Sound then shows off and effects on, and the music
        // stays off after a restart.
        Go("settings music off");
        Assert.True(Music.GetComponent<AudioSource>().isPlaying);
        mainScript before = Main;
        Go("click mainScript.GoToSettings", 0.1f);
        Assert.NotSame(before, Main);
        Assert.False(Music.GetComponent<AudioSource>().isPlaying);
        settings = Object.FindObjectOfType<Settings>();
        Assert.True(settings.soundOffImg.activeSelf && settings.soundEffectsOnImg.activeSelf);
        Restart();
        Program.Register();
        Menu();
        Assert.False(Music.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheLinksOpenTheirPagesAndTheLeaderboardOpens()
    {
        Menu();
        // The pages are checked through the "open " lines that Application.OpenURL prints.
        string printed = Printed("click Settings.GoToPrivacyURL", "click Settings.GoToLegalURL", "click Settings.GoToContactURL", "click mainScript.goToLeaderboards");
        Assert.Contains("open https://publisher.example/privacy", printed);
        Assert.Contains("open https://publisher.example/legal", printed);
        Assert.Contains("open https://publisher.example/contact", printed);
        Assert.Contains("SDK - ShowLeaderboard", printed);
    }

    [Fact]
    public void TheCloudSaveRaisesHighScoreLevelCharactersAndDiamonds()
    {
        PlayerPrefs.SetInt("highScore", 100);
        // The saved state is written before the menu starts. Its larger values win over the local
        // prefs, as the high score of 500 over 100 shows.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "userstate.json"), "{\"l\":12,\"hS\":500,\"af\":false,\"cb\":34,\"dm\":300}");
        Menu();
        // After the extra frame the checks see level 12 as the maximum with its gray floor and
        // background set 3, plus 300 diamonds, and these values are still in userState after a
        // restart.
        Engine.Frame();
        Assert.Equal("500", Main.lastScoreText.text);
        Assert.Equal("x3", Main.multiplyer.text);
        Assert.Equal("owned", PlayerPrefs.GetString("Owned-O7Badger"));
        Assert.Equal("12", Main.txtLevelMainMenu.text);
        Assert.Equal(12, PlayerPrefs.GetInt("maxLevel"));
        Assert.True(GameObject.Find("firstFloor0").GetComponent<FloorColorScript>().grayFloor.activeSelf);
        Assert.True(Object.FindObjectOfType<BackgroundChange>().bacgroundBase3.activeSelf);
        Assert.Equal("300", Main.coinInfoMainMenu.GetComponent<DiamondsHandler>().diamondsText.text);
        Restart();
        Program.Register();
        Menu();
        Engine.Frame();
        Assert.Equal(300, mainScript.userState.dm);
        Assert.Equal(34, mainScript.userState.cb);
    }

    [Fact]
    public void AStartAfterAMidRunQuitKeepsTheDiamondsEarnedSinceTheLastSave()
    {
        Play(2);
        mainScript over = Main;
        // The test waits until the first run's mainScript is replaced, adds 1000 diamonds and
        // starts another run. Restart follows with no save step in the test, yet the menu still
        // shows 1000.
        Until(() => Main != over);
        Go("debug +1000 coins(refresh menu only)");
        Go("click mainScript.beginPlayStarting", 0.5f);
        Restart();
        Program.Register();
        Menu();
        Engine.Frame();
        Assert.Equal("1000", Main.coinInfoMainMenu.GetComponent<DiamondsHandler>().diamondsText.text);
    }

    [Fact]
    public void TheDebugMenuAddsDiamondsAndLevelsAndResetsEverything()
    {
        Menu();
        Go("debug +1000 coins(refresh menu only)");
        Go("debug +10 levels reached");
        Go("click LevelService.setLevel 1", 0.1f);
        Assert.Equal("1000", Main.coinInfoMainMenu.GetComponent<DiamondsHandler>().diamondsText.text);
        Assert.Equal(11, PlayerPrefs.GetInt("maxLevel"));
        Go("debug Reset all player settings", 0.1f);
        Assert.Equal("0", Main.coinInfoMainMenu.GetComponent<DiamondsHandler>().diamondsText.text);
        // 0 is also GetInt's default when the key is gone, so this passes whether the reset stores
        // 0 or deletes the key. The file's dm shows that the reset reached the saved state.
        Assert.Equal(0, PlayerPrefs.GetInt("maxLevel"));
        Assert.Contains("\"dm\":0", File.ReadAllText(Path.Combine(Application.persistentDataPath, "userstate.json")));
    }

    [Fact]
    public void GodModeHopsAtTheEdgesAndTheDebugPauseStopsTime()
    {
        Play(2);
        Go("click mainScript.ToggleGodMode");
        // The god mode button tints green, and with it the run is still Playing after 8 s and has
        // a score.
        Assert.Equal((Color)new Color32(90, 222, 88, 100), Main.godModeImg.color);
        Engine.Run(8f);
        Assert.Equal(mainScript.GameState.Playing, Main.gameState);
        Assert.NotEqual(string.Empty, Main.txtCurrentScore.text);
        // The debug pause freezes the player and tints its button red, and a second click brings
        // timeScale back to 1.
        Go("click mainScript.ToggleDebugPause");
        float x = Main.playerObject.transform.position.x;
        Engine.Run(1f);
        Assert.Equal(x, Main.playerObject.transform.position.x);
        Assert.Equal((Color)new Color32(255, 47, 95, 100), Main.debugPausedImg.color);
        Go("click mainScript.ToggleDebugPause");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheNewsImageArrivesOnItsButtonAndPressingItOpensTheNews()
    {
        // The flag is static and is cleared first, so the image load runs again. It arrives as a
        // 1-pixel-wide texture.
        mainScript.crossPromoImageLoaded = false;
        Menu();
        Engine.Frame();
        Assert.True(Main.crossPromoBtnWrapper.activeSelf);
        Assert.Equal(1, Main.crossPromoImage.sprite.texture.width);
        Assert.Contains("SDK - News.Show", Printed("click mainScript.crossPromoButtonAction"));
    }

    [Fact]
    public void TheFreeGiftBecomesAvailableWhenItsTimeHasCome()
    {
        PlayerPrefs.SetInt("firstPlayEverDone", 1);
        // The gift time is set 1500 units of DateTime.ToBinary()/10000 ahead of now.
        PlayerPrefs.SetString("nextGiftTime", (DateTime.UtcNow.ToBinary() / 10000 + 1500).ToString());
        Menu();
        FreeGiftCountdown gift = Object.FindObjectOfType<FreeGiftCountdown>();
        Engine.Run(1.1f);
        Assert.True(gift.adImg.activeSelf && !gift.giftImg.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("freeGiftAvailable"));
        // Engine frames alone do not reach the gift time, because it is compared with the wall
        // clock. The real 1.6 s sleep carries the clock past it, and the next 1.1 s of frames
        // shows the gift and sets freeGiftAvailable to 1.
        Thread.Sleep(1600);
        Engine.Run(1.1f);
        Assert.True(gift.giftImg.activeSelf && !gift.adImg.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("freeGiftAvailable"));
    }

    [Fact]
    public void TheScenesScriptsShowTheLevelItsFirstFloorTheLogoAndSwayTheWater()
    {
        PlayerPrefs.SetInt("currentLevel", 15);
        Menu();
        Engine.Run(0.5f);
        // currentLevel 15 gives the level button 15 and a brown first floor, the same pairing the
        // floor theory uses for 15.
        Assert.Equal("15", Main.btnLevl.GetComponent<LevelHandler>().levelText.text);
        FloorColorScript floor = GameObject.Find("firstFloor0").GetComponent<FloorColorScript>();
        Assert.True(floor.brownFloor.activeSelf && !floor.greenFloor.activeSelf);
        Assert.Equal(1, GameObject.Find("logo").GetComponent<Image>().sprite.texture.width);
        // Half a second of frames has moved both water objects off x 0.
        Assert.NotEqual(0f, GameObject.Find("water").transform.localPosition.x);
        Assert.NotEqual(0f, GameObject.Find("water2").transform.localPosition.x);
        Go("click mainScript.toggleEnviroment");
        Assert.Equal(1, PlayerPrefs.GetInt("currentEnvioment"));
    }

    [Fact]
    public void TheRunsScriptsTintFadeSpinAndFollowThePlayer()
    {
        Play(2);
        HopAtEdge();
        Engine.Frame();
        // After one hop and a frame, the player's material has a blue of 0.985, the new floor's
        // child has the hexColor(39, 208, 250, 255) tint, the clear floor's child has an alpha of
        // 0.01, and the perfect text is mid-fade.
        Assert.Equal(0.985f, Main.playerObject.GetComponent<Renderer>().material.color.b, 4);
        GameObject piece = GameObject.FindGameObjectWithTag("solidFloor");
        Assert.Equal((Color)changeFloorColor.hexColor(39, 208, 250, 255), piece.transform.GetChild(0).GetComponent<Renderer>().material.color);
        Assert.Equal(0.01f, GameObject.FindGameObjectWithTag("clearFloor").transform.GetChild(0).GetComponent<Renderer>().material.color.a);
        Assert.InRange(Main.perfectGameObject.GetComponent<Text>().color.a, 0.01f, 0.99f);
        // changeColor with 0.5 sets the big clear floor to the color 108, 253, 168 out of 255 at
        // alpha 0.5.
        Go("click changeFloorColorInfoBig.changeColor 0.5");
        Assert.Equal(new Color(108f / 255f, 253f / 255f, 168f / 255f, 0.5f), GameObject.FindGameObjectWithTag("clearFloorBig").GetComponent<Renderer>().material.color);
        Transform nextLevel = GameObject.FindGameObjectWithTag("nextLevel").transform;
        Quaternion turn = nextLevel.rotation;
        Engine.Frame();
        Assert.NotEqual(turn, nextLevel.rotation);
        Renderer top = Object.FindObjectOfType<changeFloorColor>().rend;
        Go("click changeFloorColor.changeColor");
        HopAtEdge();
        Assert.InRange(top.material.color.r, 0.06f, 0.65f);
        while (GameObject.Find("myDiamond(Clone)") == null)
        {
            HopAtEdge();
        }
        Transform diamond = GameObject.Find("myDiamond(Clone)").transform;
        turn = diamond.rotation;
        Engine.Frame();
        Assert.NotEqual(turn, diamond.rotation);
        Transform river = GameObject.Find("river").transform;
        // The river waits at z 20 until enough hops have passed and then jumps to 170. The camera
        // keeps 12 to 15 units behind the player on z.
        while (river.position.z == 20f)
        {
            HopAtEdge();
        }
        Assert.Equal(170f, river.position.z);
        Assert.InRange(Main.mainCamera.transform.position.z - Main.playerObject.transform.position.z, -15f, -12f);
    }

    [Fact]
    public void AfterAFallTheBarEmptiesOnceAndTheReviewStampsTheNewHighScore()
    {
        Play(2);
        // One hop with no further taps ends in a fall, and 2 s after the game-over canvas shows,
        // the bar's width is between 350 and 450.
        HopAtEdge();
        Until(() => Main.gameOverCanvas.activeSelf);
        Engine.Run(2f);
        Assert.InRange(((RectTransform)Main.gameOverFillerObject.transform).sizeDelta.x, 350f, 450f);
        mainScript over = Main;
        // The 2.5 s wait must print exactly one OnGameplayEnded line and replace the mainScript,
        // and the new one shows the high-score stamp.
        string printed = Printed("wait 2.5");
        Assert.Single(printed.Split('\n'), line => line.StartsWith("SDK - OnGameplayEnded"));
        Assert.NotSame(over, Main);
        GameObject stamp = Main.highScoreAchievedObject;
        Engine.Frame();
        Until(() => stamp.activeSelf);
        // While the stamp shows, the high-score text is not active in the hierarchy. The stamp
        // starts above 3 times its size and settles at 1 within 0.3 s.
        Assert.False(Main.highScoreText.gameObject.activeInHierarchy);
        Engine.Frame();
        Assert.True(stamp.transform.localScale.x > 3f);
        Engine.Run(0.3f);
        Assert.Equal(1f, stamp.transform.localScale.x);
    }

    [Fact]
    public void WithoutALoadedVideoTheVideoReviveWaitsUntilOneHasLoaded()
    {
        Play(2);
        // The flag is cleared right after play starts. At game over the video revive then shows
        // its not-available text and a button that can't be pressed, and clicking it leaves the
        // state GameOver.
        mainScript.O7VesselInterface.Video.RewardedVideoLoaded = false;
        Until(() => Main.gameOverCanvas.activeSelf);
        Button watch = Main.WatchVideoToReviveBtn.GetComponent<Button>();
        Assert.True(Main.VideoNotAvailableTxtObject.activeSelf);
        Assert.False(watch.interactable);
        Go("click mainScript.reviveWithVideoAd", 0.1f);
        Assert.Equal(mainScript.GameState.GameOver, Main.gameState);
        // Once a video counts as loaded, a second of frames is enough for the button to become
        // pressable and the text to hide.
        mainScript.O7VesselInterface.Video.RewardedVideoLoaded = true;
        Engine.Run(1f);
        Assert.True(watch.interactable);
        Assert.False(Main.VideoNotAvailableTxtObject.activeSelf);
    }
}
