/*
 * Drives the title scene through the Play harness. Do runs console-style commands and returns what
 * they printed, and Save seeds stored values. PlayerPrefs and singleton instances are read
 * directly to check state the printed output does not show. Together the tests cover language
 * persistence, the new-game and load flows, the back-key exit prompt and button sounds.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void ChosenLanguageShowsOnEveryStart()
    {
        using var play = new Play();
        // The language is chosen on one load and checked on a fresh load, so the choice has to
        // survive scene loads.
        play.Do("load MainTitle", "click MainScene SetEnglish");
        Assert.Contains("MainScene.mLangLabel[3] = NEW START", play.Do("load MainTitle"));
    }
}

public class TitleMenuTests
{
    [Fact]
    public void NewGameWarnsOfASaveAndStartsTheMapAtLevelOne()
    {
        using var play = new Play();
        Assert.Contains("shown MainScene.newStart", play.Do("load MainTitle", "click MainScene NewGameChoice"));
        play.Do("click MainScene GameModeHard");
        // Hard mode is stored as 2, and the normal choice later stores 1.
        Assert.Equal(2, PlayerPrefs.GetInt("gameModeNum"));
        play.Save(("MainHeroLv", 3), ("MainFinalBookNum", 1));
        // Once a saved hero exists, NewGameChoice shows the overwrite notice instead, and
        // NewGameNotice then leads on to the same mode choice.
        Assert.Contains("shown MainScene.noticeGame", play.Do("load MainTitle", "click MainScene NewGameChoice"));
        Assert.Contains("shown MainScene.newStart", play.Do("click MainScene NewGameNotice"));
        play.Do("click MainScene GameModeNormal");
        string map = play.Do("load Gate");
        Assert.Contains("GameManager.heroHpLabel = 50 / 50", map);
        Assert.Contains("shown Dialog.dialogs[0]", map);
        Assert.Equal(1, PlayerPrefs.GetInt("gameModeNum"));
        // The new game is what the next map loads, not the old save.
        Assert.Contains("GameManager.heroLvLabel = 1", play.Do("load MainTitle", "load Gate"));
        Assert.Equal(3, GameManager.instance.finalBookNum);
    }

    [Fact]
    public void LoadPreviewsTheSaveThenTheMapLoadsIt()
    {
        using var play = new Play();
        play.Save(("MainHeroLv", 3), ("MainHeroHp", 80), ("MainFullHp", 160), ("MainHeroExp", 20), ("MainFullExp", 130),
            ("MainHeroAtk", 12), ("MainGold", 1234));
        // With a save present, the load button is not blocked.
        Assert.DoesNotContain("shown MainScene.loadBlock", play.Do("load MainTitle"));
        string preview = play.Do("click MainScene ShowLoadInfo");
        Assert.Contains("MainScene.lvLabel = 3", preview);
        Assert.Contains("MainScene.hpLabel = 80 / 160", preview);
        Assert.Contains("MainScene.expLabel = 20 / 130", preview);
        // GameLoadBtn only records which map to load; the hero values come from the save when that
        // map loads.
        play.Do("click MainScene GameLoadBtn");
        Assert.Equal("Gate", PlayerPrefs.GetString("MapNumLoding"));
        string map = play.Do("load Gate");
        Assert.Contains("GameManager.heroLvLabel = 3", map);
        Assert.Contains("GameManager.heroHpLabel = 80 / 160", map);
        Assert.Contains("GameManager.heroAtkLabel = 12", map);
        Assert.Contains("GameManager.goldLabel = 1234", map);
    }

    [Fact]
    public void BackKeyWithNothingOpenOpensTheExitPromptAndClosesIt()
    {
        using var play = new Play();
        play.Do("load MainTitle");
        Assert.Contains("shown MainScene.gameExit", play.Do("key Escape"));
        Assert.Contains("hidden MainScene.gameExit", play.Do("key Escape"));
        // Closing the prompt leaves the back-button counter at zero.
        Assert.Equal(0, BackBtn.instance.btnBack);
    }

    [Fact]
    public void TitleButtonsClick()
    {
        using var play = new Play();
        play.Do("load MainTitle");
        Assert.Contains("sound MainTitleSnd: btnSound", play.Do("click MainTitleSnd BtnSound"));
        Assert.Contains("sound Opening: btnSound", play.Do("click Opening ButtonSnd"));
    }
}
