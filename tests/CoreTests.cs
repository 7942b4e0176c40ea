// The game's rules that need no scene: levels, characters, diamonds and the post-processing materials.
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class CoreTests
{
    public CoreTests() => TestGame.Fresh();

    [Fact]
    public void TableLevelsComeFromTheTablesAndGeneratedOnesRepeat()
    {
        Level seven = LevelService.getLevelData(7);
        // Level 7 comes straight from the tables, with initial speed 5.5, final speed 6 and size
        // 8.
        Assert.Equal((5.5f, 6f, 8), (seven.initialSpeed, seven.finalSpeed, seven.size));

        Level first = LevelService.getLevelData(60);
        // Level 60 is asked for twice and must give the same values, so its generation has to be
        // repeatable.
        Level again = LevelService.getLevelData(60);
        Assert.Equal((first.initialSpeed, first.finalSpeed, first.size), (again.initialSpeed, again.finalSpeed, again.size));
        Assert.True(first.size > 0 && first.finalSpeed > first.initialSpeed);
    }

    [Fact]
    public void AskingForALevelAboveTheMaximumRaisesIt()
    {
        PlayerPrefs.SetInt("maxLevel", 4);
        // The flag is static, so it is cleared first. Asking for 3 under a maximum of 4 must leave
        // it false; asking for 5 must raise the maximum to 5 in both the prefs and userState.
        LevelService.newLevelReached = false;
        LevelService.getLevelData(3);
        Assert.False(LevelService.newLevelReached);

        LevelService.getLevelData(5);
        Assert.True(LevelService.newLevelReached);
        Assert.Equal(5, PlayerPrefs.GetInt("maxLevel", 1));
        Assert.Equal(5, mainScript.userState.l);
    }

    [Fact]
    public void CharactersAreValidFreeOrForTheirHours()
    {
        Assert.True(characterService.isCharacterValid("O7Lion"));
        Assert.False(characterService.isCharacterValid("O7Duck"));
        Assert.Equal(1, characterService.getNumberOfValidCharacters());
        Assert.Equal(50, characterService.getCheapestUnownedCharacterValue());

        characterService.buyCharacterForHours("O7Duck", 24);
        Assert.True(characterService.isCharacterValid("O7Duck"));
        // The pattern allows for a second passing between buying and reading, so a 24-hour
        // purchase shows 24:00:00 or 23:59 and some seconds.
        Assert.Matches(@"^(23:59:\d\d|24:00:00)$", characterService.getCountdown("O7Duck"));
        Assert.Equal(2, characterService.getNumberOfValidCharacters());
        // With the duck owned, the cheapest character not yet valid costs 200 instead of 50.
        Assert.Equal(200, characterService.getCheapestUnownedCharacterValue());

        // A ValidTo 1000 below the current DateTime.ToBinary()/10000 is already past, so the duck
        // turns invalid and its countdown empties.
        PlayerPrefs.SetString("ValidTo-O7Duck", (DateTime.UtcNow.ToBinary() / 10000 - 1000).ToString());
        Assert.False(characterService.isCharacterValid("O7Duck"));
        Assert.Equal(string.Empty, characterService.getCountdown("O7Duck"));
    }

    [Fact]
    public void DiamondsKeepPrefsAndUserStateInStep()
    {
        DiamondsHandler.addDiamonds(30);
        DiamondsHandler.substractDiamonds(12);
        Assert.Equal(18, DiamondsHandler.diamonds);
        Assert.Equal(18, PlayerPrefs.GetInt("diamonds", 0));
        Assert.Equal(18, mainScript.userState.dm);

        PlayerPrefs.SetInt("diamonds", 7);
        // initDiamonds reads the prefs value back into userState, so 7 replaces 18.
        DiamondsHandler.initDiamonds();
        Assert.Equal(7, mainScript.userState.dm);
    }

    [Fact]
    public void MaterialFactoryKeepsOneMaterialPerShaderUntilDisposed()
    {
        var factory = new MaterialFactory();
        Material bloom = factory.Get("Hidden/Post FX/Bloom");
        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
        Assert.Equal("PostFX - Bloom", bloom.name);
        Assert.Throws<ArgumentException>(() => factory.Get(""));

        factory.Dispose();
        Engine.Frame();
        // This is written as == rather than Assert.Null so that UnityEngine.Object's == operator
        // decides. The Frame call runs first, before the disposed material is expected to read as
        // null.
        Assert.True(bloom == null);
    }
}
