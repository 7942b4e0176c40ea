// The scenes besides play, reached from play through the start's commands and run frame by frame.
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class SceneTests
{
    public SceneTests()
    {
        TestGame.Fresh();
        Program.Register();
        Engine.Start();
        Engine.Run(0.5f);
    }

    private static void Go(string command, float seconds = 0.5f)
    {
        Program.Execute(command, TextWriter.Null);
        Engine.Run(seconds);
    }

    private static string Scene() => SceneManager.GetActiveScene().name;

    private static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    [Fact]
    public void PagingShowsTheCharacterAndItsPrice()
    {
        Go("click mainScript.LoadCharSelect");
        Assert.Equal("SelectCharaterScene", Scene());
        Assert.True(GameObject.Find("O7Lion").transform.GetChild(2).gameObject.activeSelf);
        Assert.False(Find<SelectBtnScript>().buyBtn.activeSelf);

        Go("scroll 0.12 0");
        Assert.False(GameObject.Find("O7Lion").transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal("Your loyal buddy for every day", GameObject.Find("O7Duck").transform.GetChild(2).GetComponent<Text>().text);
        Assert.True(GameObject.Find("O7Duck").transform.GetChild(2).gameObject.activeSelf);
        SelectBtnScript select = Find<SelectBtnScript>();
        Assert.True(select.buyBtn.activeSelf);
        Assert.Equal("50", select.buyBtn.GetComponentInChildren<Text>().text);
        Assert.Equal("0/1", select.watchBtn.GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void BuyingWithEnoughDiamondsSelectsTheCharacterAndGoesBack()
    {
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
    public void TooFewDiamondsOpensTheGoToShopDialog()
    {
        Go("click mainScript.LoadCharSelect");
        Go("scroll 0.33 0");
        SelectBtnScript select = Find<SelectBtnScript>();
        Go("click SelectBtnScript.BuyCharacter");
        Assert.True(select.goToShopDialog.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("Owned-O7Crab"));

        Go("click SelectBtnScript.dismissGoToShopDialog");
        Assert.False(select.goToShopDialog.activeSelf);
        Go("click backToMenu.backToPlay");
        Assert.Equal("play", Scene());
    }

    [Fact]
    public void ABoughtSpinStopsAndGrantsItsPrize()
    {
        // With every character owned the first spin lands on the first panel: 15 diamonds.
        foreach (string name in characterService.characterNames)
        {
            PlayerPrefs.SetString("Owned-" + name, "owned");
        }
        DiamondsHandler.addDiamonds(30);
        Go("click mainScript.watchAddForFreeGift");
        Assert.Equal("Reward", Scene());
        WheelScript wheel = Find<WheelScript>();
        Assert.Equal("15", wheel.panel1diamondValue.text);

        Go("click WheelScript.buySpin", 8f);
        Assert.True(wheel.rewardDialog.activeSelf);
        Assert.Equal("+15", wheel.coinAmount.text);
        Assert.Equal(15, DiamondsHandler.diamonds);
        Assert.Equal("15", wheel.diamondsObject.GetComponent<DiamondsHandler>().diamondsText.text);

        Go("click WheelScript.ExitReward");
        Assert.False(wheel.rewardDialog.activeSelf);
        Go("click backToMenu.backToPlay");
        Assert.Equal("play", Scene());
    }

    [Fact]
    public void TheShopShowsItsPacksAndARefusedBuyGivesNothing()
    {
        Go("click mainScript.loadScene Shop");
        Assert.Equal("Shop", Scene());
        ShopScript shop = Find<ShopScript>();
        Assert.True(shop.contentPanel.activeSelf);
        Assert.Equal("N/A", shop.coins100.text);

        Go("click ShopScript.buyCoins 1000");
        Assert.Equal(-1, PlayerPrefs.GetInt("buyFinished"));
        Assert.False(shop.coinsModal.activeSelf);
        Assert.Equal(0, DiamondsHandler.diamonds);
        Go("click backToMenu.backToPlay");
        Assert.Equal("play", Scene());
    }

    [Fact]
    public void HighscoresShowTheAchievementsAndGoBack()
    {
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
        Go("click mainScript.loadScene menu");
        Assert.Equal("menu", Scene());
        Assert.Equal("Your Best: 42", Find<menuScript>().yourBest.text);

        Go("click helpScript.achievementsBtn");
        Assert.Equal("JurnalAchievements", Scene());
        Assert.True(Find<AlviTra.AchievementUIList>().gameObject.activeSelf);

        Go("click AchivementsCloseScript.CloseJournal");
        Assert.Equal("play", Scene());
    }
}
