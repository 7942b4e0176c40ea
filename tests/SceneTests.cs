// The scenes besides play, reached from play through the start's commands and run frame by frame.
using System.IO;
using System.Reflection;
using Outfit7.Sdk;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Shares the engine collection with PlayTests, and both reset the static state these scenes read.
/// </summary>
[Collection("engine")]
public class SceneTests
{
    /// <summary>
    /// Runs before each fact with a fresh save and engine. The static cooldown array survives
    /// between tests, so it is refilled to 99 by reflection. The commands are then registered, and
    /// half a second of frames loads play before the first command.
    /// </summary>
    public SceneTests()
    {
        TestGame.Fresh();
        // The wheel's character cooldowns, as a new process has them.
        System.Array.Fill((int[])typeof(characterService).GetField("coolDownCount", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null), 99);
        Program.Register();
        Engine.Start();
        Engine.Run(0.5f);
    }

    /// <summary>
    /// Unlike TestGame.Go, which runs no time by default, this waits half a second so that a scene
    /// load begun by the command has finished before the asserts.
    /// </summary>
    private static void Go(string command, float seconds = 0.5f)
    {
        Program.Execute(command, TextWriter.Null);
        Engine.Run(seconds);
    }

    private static string Scene() => SceneManager.GetActiveScene().name;

    /// <summary>
    /// If several objects of T are alive, this returns just one of them.
    /// </summary>
    private static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    [Fact]
    public void PagingShowsTheCharacterAndItsPrice()
    {
        // The character page opens on Lion with its child 2 active and no buy button.
        Go("click mainScript.LoadCharSelect");
        Assert.Equal("SelectCharaterScene", Scene());
        Assert.True(GameObject.Find("O7Lion").transform.GetChild(2).gameObject.activeSelf);
        Assert.False(Find<SelectBtnScript>().buyBtn.activeSelf);

        // Scrolling 0.12 pages to Duck. Lion's child 2 hides, Duck's description and name show,
        // and Duck is offered for 50 diamonds or 0 of 1 videos.
        Go("scroll 0.12 0");
        Assert.False(GameObject.Find("O7Lion").transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal("Your loyal buddy for every day", GameObject.Find("O7Duck").transform.GetChild(2).GetComponent<Text>().text);
        Assert.True(GameObject.Find("O7Duck").transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal("Duck", GameObject.Find("O7Duck").transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
        SelectBtnScript select = Find<SelectBtnScript>();
        Assert.True(select.buyBtn.activeSelf);
        Assert.Equal("50", select.buyBtn.GetComponentInChildren<Text>().text);
        Assert.Equal("0/1", select.watchBtn.GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void BuyingWithEnoughDiamondsSelectsTheCharacterAndGoesBack()
    {
        // 120 diamonds less Duck's price of 50 leaves 70, shown on the page. Duck becomes owned
        // and current at index 1 with an x2 multiplier, and one more second returns to play.
        DiamondsHandler.addDiamonds(120);
        Go("click mainScript.LoadCharSelect");
        Go("scroll 0.12 0");
        Go("click SelectBtnScript.BuyCharacter", 1f);
        Assert.Equal(70, DiamondsHandler.diamonds);
        Assert.Equal("70", Find<SelectBtnScript>().DiamondsObject.GetComponent<DiamondsHandler>().diamondsText.text);
        Assert.Equal("owned", PlayerPrefs.GetString("Owned-O7Duck"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentChar"));
        Assert.Equal("x2", Find<SelectBtnScript>().multiplyer.text);

        Engine.Run(1f);
        Assert.Equal("play", Scene());
    }

    [Fact]
    public void TooFewDiamondsOpensTheDialogThatLeadsToTheShop()
    {
        Go("click mainScript.LoadCharSelect");
        // Scrolling 0.33 reaches Crab, which cannot be bought with no diamonds, so the shop dialog
        // opens and Crab stays unowned.
        Go("scroll 0.33 0");
        SelectBtnScript select = Find<SelectBtnScript>();
        Go("click SelectBtnScript.BuyCharacter");
        Assert.True(select.goToShopDialog.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("Owned-O7Crab"));
        // While the dialog is open, selecting character 1 leaves currentChar at 0.
        Go("click SelectBtnScript.SelectCharacter 1");
        Assert.Equal(0, PlayerPrefs.GetInt("currentChar"));

        Go("click SelectBtnScript.dismissGoToShopDialog");
        Assert.False(select.goToShopDialog.activeSelf);
        // After the dismiss, goToShop loads the Shop scene.
        Go("click helpScript.goToShop");
        Assert.Equal("Shop", Scene());
    }

    [Fact]
    public void VideosUnlockACharacterForADayUntilItsCountdownRunsOut()
    {
        Go("click mainScript.LoadCharSelect");
        Go("scroll 0.33 0");
        SelectBtnScript select = Find<SelectBtnScript>();
        // Crab takes two videos. The first shows 1/2 and no countdown. The second starts a day's
        // countdown, which reads 24:00:00 or a few seconds under after 0.1 s, and widens the bar
        // to 580. Within 2.5 s it returns to play with Crab current at index 3.
        Go("click SelectBtnScript.WatchAddForCharacterByName");
        Assert.Equal("1/2", select.watchBtn.GetComponentInChildren<Text>().text);
        Assert.False(select.countDownObj.activeSelf);

        Go("click SelectBtnScript.WatchAddForCharacterByName", 0.1f);
        Assert.True(select.countDownObj.activeSelf);
        Assert.Matches("^(24:00:00|23:59:5)", select.countDownObj.GetComponent<countDown>().countDownText.text);
        Assert.Equal(580f, select.countDownreactTransform.sizeDelta.x, 0);
        Engine.Run(2.5f);
        Assert.Equal("play", Scene());
        Assert.Equal(3, PlayerPrefs.GetInt("currentChar"));

        // Back on its page the day runs out: the character locks again and Lion is used.
        Go("click mainScript.LoadCharSelect");
        Go("scroll 0.33 0");
        select = Find<SelectBtnScript>();
        // Crab is in use on its page again.
        Assert.True(select.usingBtn.activeSelf);
        // The expiry, written as UtcNow.ToBinary() / 10000, is set to now. The next second of
        // frames finds the day over: the countdown hides, the buy button returns, the video count
        // restarts at 0/2 and currentChar falls back to 0.
        PlayerPrefs.SetString("ValidTo-O7Crab", (System.DateTime.UtcNow.ToBinary() / 10000).ToString());
        Engine.Run(1f);
        Assert.False(select.countDownObj.activeSelf);
        Assert.True(select.buyBtn.activeSelf);
        Assert.Equal("0/2", select.watchBtn.GetComponentInChildren<Text>().text);
        Assert.Equal(0, PlayerPrefs.GetInt("currentChar"));
    }

    [Fact]
    public void ABoughtSpinStopsAndGrantsItsPrize()
    {
        // With every character owned the first spin lands on the first panel: 15 diamonds.
        foreach (string name in characterService.characterNames)
        {
            PlayerPrefs.SetString("Owned-" + name, "owned");
        }
        // 30 diamonds pay for the first spin, so 30 - 30 + 15 leaves 15 after its prize. The
        // doubling video then adds 15 more for 30 and hides its button.
        DiamondsHandler.addDiamonds(30);
        Go("click mainScript.watchAddForFreeGift");
        Assert.Equal("Reward", Scene());
        WheelScript wheel = Find<WheelScript>();
        Assert.Equal("15", wheel.panel1diamondValue.text);

        // Eight seconds let the wheel spin out and stop on panel 1 while its tick sound is still
        // playing.
        Go("click WheelScript.buySpin", 8f);
        Assert.Contains(Object.FindObjectsOfType<AudioSource>(), a => a.name == "wheelTickSound(Clone)" && a.isPlaying);
        Assert.True(wheel.rewardDialog.activeSelf);
        Assert.Equal("+15", wheel.coinAmount.text);
        Assert.Equal(15, DiamondsHandler.diamonds);
        Assert.Equal("15", wheel.diamondsObject.GetComponent<DiamondsHandler>().diamondsText.text);

        Go("click WheelScript.watchAddToDoubleCoins", 2.5f);
        Assert.Equal("+30", wheel.coinAmount.text);
        Assert.Equal(30, DiamondsHandler.diamonds);
        Assert.False(wheel.WatchToDoubleBtn.activeSelf);

        // The next spin costs half more and is no longer the first: seeded, its roll misses panel 1.
        Random.InitState(1);
        // Closing the reward raises the next spin to 45, which 30 diamonds cannot pay, so the shop
        // dialog opens and the balance stays 30. By the formula below, 1103 is the panel-1
        // rotation, and the saved rotation already differs from it.
        Go("click WheelScript.ExitReward");
        Assert.False(wheel.rewardDialog.activeSelf);
        Assert.Equal("45", wheel.coinsToBuySpin.text);
        Assert.NotEqual(1103, PlayerPrefs.GetInt("wheelRotation"));
        Go("click WheelScript.buySpin");
        Assert.True(wheel.goToShopDialog.activeSelf);
        Assert.Equal(30, DiamondsHandler.diamonds);
        Go("click WheelScript.dismissGoToShopDialog");

        // A video spins it free; it stops on the panel its rotation was computed for.
        Go("click WheelScript.watchAddToSpin", 10f);
        // Each panel lies 45 degrees past the previous one from 1103, so a saved rotation of 1193
        // gives (1193 - 1103) / 45 + 1 = 3. The prize shown and the diamonds gained must match
        // that panel's text.
        int panel = (PlayerPrefs.GetInt("wheelRotation") - 1103) / 45 + 1;
        Assert.Equal("+" + GameObject.Find("panel" + panel + "diamond").GetComponentInChildren<Text>().text, wheel.coinAmount.text);
        Assert.Equal(30 + int.Parse(wheel.coinAmount.text), DiamondsHandler.diamonds);
        Go("click WheelScript.ExitReward");
        // Even after the reward dialog is closed, goToShop reaches the Shop.
        Go("click helpScript.goToShop");
        Assert.Equal("Shop", Scene());
    }

    [Fact]
    public void TheFreeGiftSpinsHoursOfACharacterToSelect()
    {
        // After a first game the gift's time has come; of the cheap characters only Duck is locked.
        PlayerPrefs.SetInt("firstPlayEverDone", 1);
        PlayerPrefs.SetString("Owned-O7Robot", "owned");
        // Reloading play after a first game marks the free gift available.
        Go("click mainScript.loadScene play");
        Assert.Equal(1, PlayerPrefs.GetInt("freeGiftAvailable"));
        // The gift opens the spin panel without an exit button, and its first panel offers 3 hours
        // of a character.
        Go("click mainScript.watchAddForFreeGift");
        WheelScript wheel = Find<WheelScript>();
        Assert.True(wheel.spinPanel.activeSelf);
        Assert.False(wheel.exitButton.activeSelf);
        Assert.Equal("3h", wheel.panel1characterTime.text);

        // The spin grants Duck for 3 hours with no doubling offered, and isCharacterValid then
        // reports Duck usable.
        Go("click SpinThingyScript.startRotation", 8f);
        Assert.True(wheel.RewardChar.activeSelf);
        Assert.False(wheel.WatchToDoubleBtn.activeSelf);
        Assert.Equal("DUCK", wheel.charName.text);
        Assert.True(characterService.isCharacterValid("O7Duck"));
        Assert.Equal("3", PlayerPrefs.GetString("OwnedFor-O7Duck"));

        // Selecting marks Duck SELECTED and current. A second later the dialog is gone, and going
        // back to play sets freeGiftAvailable to 0.
        Go("click WheelScript.selectChar");
        Assert.Equal("SELECTED", wheel.charSelectedButonTxt.text);
        Assert.Equal(1, PlayerPrefs.GetInt("currentChar"));
        Engine.Run(1f);
        Assert.False(wheel.rewardDialog.activeSelf);
        Go("click backToMenu.backToPlay");
        Assert.Equal(0, PlayerPrefs.GetInt("freeGiftAvailable"));
    }

    [Fact]
    public void TheShopWaitsForItsPacksARefusedBuyGivesNothingAndAPaidOnePays()
    {
        // The shop opens on its loading panel with its content hidden, and the content's top edge
        // sits at -150.
        Go("click mainScript.loadScene Shop");
        Assert.Equal("Shop", Scene());
        ShopScript shop = Find<ShopScript>();
        Assert.True(shop.loadingPanel.activeSelf);
        Assert.False(shop.contentPanel.activeSelf);
        RectTransform content = (RectTransform)Find<setAdsUI>().canvasContent1.transform;
        Assert.Equal(-150f, content.offsetMax.y);

        VesselPurchase refused = null;
        // The refused purchase is caught from the store's failure event so that the test can
        // replay the same purchase as paid.
        mainScript.O7VesselInterface.Store.HandleFailedPurchase += purchase => refused = purchase;
        // A refused 1000-coin buy leaves buyFinished at -1, with no modal and no diamonds.
        Go("click ShopScript.buyCoins 1000");
        Assert.Equal(-1, PlayerPrefs.GetInt("buyFinished"));
        Assert.False(shop.coinsModal.activeSelf);
        Assert.Equal(0, DiamondsHandler.diamonds);

        // The same buy paid, as the store would report it: the coins come, the modal shows and the ads go.
        mainScript.Store_HandleSuccessfulPurchase(refused);
        // The paid purchase brings 1000 diamonds, the +1000 modal and the ads-free state, and it
        // moves the content's top edge to 0. Closing the modal and going back then reaches play.
        Assert.Equal("1000", shop.coinTextObject.GetComponent<DiamondsHandler>().diamondsText.text);
        Assert.True(shop.coinsModal.activeSelf);
        Assert.Equal("+1000", shop.coinNumber.text);
        Assert.Equal(1, PlayerPrefs.GetInt("userState-adsFree"));
        Assert.Equal(0f, content.offsetMax.y);
        Go("click ShopScript.closeModal");
        Assert.False(shop.coinsModal.activeSelf);
        Go("click backToMenu.backToPlay");
        Assert.Equal("play", Scene());
    }

    [Fact]
    public void HighscoresShowTheAchievementsAndGoBack()
    {
        // The highscores scene lists the achievements with progress counts, hence the slash, and
        // goBack returns to play.
        Go("click mainScript.goToAchivements");
        Assert.Equal("HighscoresAndLeaderboards", Scene());
        Assert.Contains("/", Find<AlviTra.AchievementUIList>().listText.text);

        Go("click HighscoresAndLeaderboeards.goBack");
        Assert.Equal("play", Scene());
    }

    [Fact]
    public void TheMenuLeadsToTheAchievementsAndBack()
    {
        PlayerPrefs.SetInt("highScore", 42);
        // After 2.5 seconds the menu scene shows the saved best of 42.
        Go("click mainScript.loadScene menu", 2.5f);
        Assert.Equal("menu", Scene());
        menuScript menu = Find<menuScript>();
        Assert.Equal("Your Best: 42", menu.yourBest.text);
        // The player swept right, turned before the border and is on its way back.
        Assert.True(menu.moveSpeed < 0f);
        Assert.InRange(menu.playerObject.transform.position.x, 0f, 4.5f);

        Go("click helpScript.achievementsBtn");
        Assert.Equal("JurnalAchievements", Scene());
        Assert.True(Find<AlviTra.AchievementUIList>().gameObject.activeSelf);

        // The tester keys: L and Q complete the first two, S saves, P adds one to each, R redraws.
        foreach (string key in new[] { "L", "Q", "S", "P", "R" })
        {
            // The keys are sent with no time run between them, and the one frame after the loop
            // lets them act before the list is read.
            Go("key " + key, 0f);
        }
        Engine.Frame();
        string list = Find<AlviTra.AchievementUIList>().listText.text;
        Assert.Contains("Warm up  1/1  (done)", list);
        Assert.Contains("Reach level 10  1/1  (done)", list);
        Assert.Contains("Collect 10 diamonds  1/10", list);

        // Closing the journal returns to play, where the journal reports achievement 1 completed
        // and achievement 2 not.
        Go("click AchivementsCloseScript.CloseJournal");
        Assert.Equal("play", Scene());
        Assert.True(AlviTra.Journal.GetAchievement(1).completed);
        Assert.False(AlviTra.Journal.GetAchievement(2).completed);
    }

    [Fact]
    public void TheMenuButtonsReachTheirScenes()
    {
        (string button, string scene)[] buttons =
        {
            ("restartScript.restart", "play"), ("restartScript.highscores", "menu"),
            ("helpScript.Leaderboards", "HighscoresAndLeaderboards"), ("helpScript.goToFreeGift", "Reward"),
            ("helpScript.goToGiftAfterPlay", "Reward"), ("helpScript.goToShop", "Shop"), ("helpScript.goToPlay", "play")
        };
        // Each button starts from a freshly loaded menu given half a second, so no press depends
        // on the scene the previous press reached.
        foreach ((string button, string scene) in buttons)
        {
            SceneManager.LoadScene("menu");
            Engine.Run(0.5f);
            Go("click " + button);
            Assert.Equal(scene, Scene());
        }
        // Twenty wheelTickSound clones are expected alive once all seven presses and the scene
        // loads between them are done.
        Assert.Equal(20, System.Array.FindAll(Object.FindObjectsOfType<AudioSource>(), a => a.name == "wheelTickSound(Clone)").Length);
    }

    [Fact]
    public void TheSmallScriptsMoveWhatTheyDrive()
    {
        Go("click mainScript.loadScene menu");
        // cameraMove2: the camera eases from its start at z -20 toward the player's offset at -13.
        Assert.InRange(Find<cameraMove2>().transform.position.z, -19f, -13f);

        // A free gift waits: the spin panel shows with its button.
        PlayerPrefs.SetInt("freeGiftAvailable", 1);
        // With the gift flag set, goToFreeGift shows the spin panel.
        Go("click helpScript.goToFreeGift");
        // wobble: the spin button rocks.
        Assert.NotEqual(0f, GameObject.Find("spinButton").transform.eulerAngles.z);
        // ExampleWheelController: one frame of the up arrow spins the model, shown as motion.
        Go("key UpArrow");
        // One frame of the up arrow gives a motion amount of 1/60, one frame's time at 60 frames a
        // second, compared to three decimals.
        Assert.Equal(1f / 60f, Find<ExampleWheelController>().motionVectorRenderer.material.GetFloat(Shader.PropertyToID("_MotionAmount")), 3);
    }
}
