/*
 * Checks the map scenes, their doors and switches, the HUD's shop, stat, control and pause
 * buttons, and the saved values carried from one scene load to the next. Each test drives the game
 * through a Play whose PlayerPrefs file belongs to that test alone and is deleted on Dispose, so
 * keys set here never reach another test. Many tests write PlayerPrefs or PlayerPrefsElite keys
 * directly before a "load" command, because the assertions expect the scene to read them when it
 * is built.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MapTests
{
    [Fact]
    public void BothScenesLoadAndRunWithNothingLogged()
    {
        // Console.Error is redirected into a StringWriter, so anything the scenes write there
        // while loading and running becomes the string checked at the end.
        var log = new StringWriter();
        var error = Console.Error;
        Console.SetError(log);
        try
        {
            // The Play is declared inside the try, so it is disposed and its file deleted before
            // the error stream is restored.
            using var play = new Play();
            play.Do("load MainTitle", "wait 3");
            play.NewGame();
            play.Do("wait 3");
        }
        finally
        {
            // Restoring in finally puts the real error stream back even when a command throws, so
            // later tests don't write into this writer.
            Console.SetError(error);
        }
        // An empty string means neither scene wrote a single error line.
        Assert.Equal("", log.ToString());
    }

    [Fact]
    public void SwitchTouchedHidesItsDoor()
    {
        using var play = new Play();
        play.NewGame();
        // Touching Switch0 with the hero must hide the first locked door and show the button UI.
        string shown = play.Do("touch Switch0 Hero");
        Assert.Contains("hidden SwitchManager.lockDoors[0]", shown);
        Assert.Contains("shown SwitchManager.BtnUIIn", shown);
    }

    [Fact]
    public void PlayTimeRecordHoldsTheTimePlayed()
    {
        using var play = new Play();
        play.NewGame();
        // After 65 seconds of play, LeaderBoardTimeSet stores the packed time under leaderTime.
        play.Do("wait 65", "click GameManager LeaderBoardTimeSet");
        // 1 minute and 5 seconds pack into 1000 + 5 * 10.
        int record = PlayerPrefs.GetInt("leaderTime");
        // The range around 1050 leaves a little slack in the count of seconds played.
        Assert.InRange(record, 1049, 1052);
        // The next game's shorter time leaves the record as it is.
        play.NewGame();
        play.Do("wait 1", "click GameManager LeaderBoardTimeSet");
        // A one-second game packs to far less, so the stored record must stay at the earlier
        // value.
        Assert.Equal(record, PlayerPrefs.GetInt("leaderTime"));
    }
}

public class DoorTests
{
    [Fact]
    public void MonsterWhoseDefenceTheHeroCantBeatIsNotFought()
    {
        using var play = new Play();
        play.NewGame();
        play.Do("click BattleManager TutoCancel");
        // A defence of 10 on Monster0 is more than the hero can beat.
        Play.Script<MonsterManager>("Monster0").MonsterDfn = 10;
        // Nothing at all is printed by the touch and the wait after it, and the monster stays on
        // the map.
        Assert.Equal("", play.Do("touch Monster0 Hero", "wait 1.5"));
        Assert.True(Play.Shown("Monster0"));
    }

    [Fact]
    public void EventDoorKeepsItsEventDoneUntilANewGame()
    {
        using var play = new Play();
        play.NewGame();
        // Both keys are written after NewGame, so the Gate load reads the main event key and floor
        // 6.
        PlayerPrefs.SetInt("MainEventKey", 1);
        PlayerPrefs.SetInt("stageFloor", 6);
        string opened = play.Do("load Gate", "touch Door3 Hero");
        Assert.Contains("hidden LockLifeManager.locks[4]", opened);
        Assert.Contains("shown EventFloorManager.eventDialog2", opened);
        play.Do("load MainTitle");
        // The title keeps the event marked done in MainEventLifeNum[5] until a normal game is
        // started.
        Assert.Equal(1, MainScene.instance.MainEventLifeNum[5]);
        play.Do("click MainScene GameModeNormal");
        // Starting a normal game clears the stored event flag in PlayerPrefsElite.
        Assert.Equal(0, PlayerPrefsElite.GetInt("MainEventLifeNum[5]"));
    }
}

public class HudTests
{
    [Fact]
    public void BeatenMonstersAndOpenedDoorsStayHiddenOnTheLoadedMap()
    {
        using var play = new Play();
        // Save starts a new game, then marks a save file on floor 1, so the title and the Gate
        // load treat it as a game to continue.
        play.Save(("stageFloor", 1));
        // These two flags must hide Monster1 and Door1 on the loaded map while Monster0 and Door0
        // stay shown.
        PlayerPrefsElite.SetInt("monlife[2]", 1);
        PlayerPrefsElite.SetInt("locklife[1]", 1);
        play.Do("load MainTitle", "load Gate", "wait 0.1");
        Assert.False(Play.Shown("Monster1"));
        Assert.True(Play.Shown("Monster0"));
        Assert.False(Play.Shown("Door1"));
        Assert.True(Play.Shown("Door0"));
        // A hard-mode new game, for which the title clears nothing, clears them for the next load.
        play.Do("load MainTitle", "click MainScene GameModeHard", "load Gate", "load MainTitle", "load Gate", "wait 0.1");
        Assert.True(Play.Shown("Monster1"));
        Assert.True(Play.Shown("Door1"));
    }

    [Fact]
    public void WalkButtonsMoveTheHeroUntilNoStep()
    {
        using var play = new Play();
        play.NewGame();
        // StepUp walks the hero for one second, then StepLeft for half a second; each printed
        // position is where the hero stands after that wait.
        Assert.Contains("moved Hero (2.4, 6.5)", play.Do("click GameManager StepUp", "wait 1"));
        Assert.Contains("moved Hero (0.9, 6.5)", play.Do("click GameManager StepLeft", "wait 0.5"));
        Assert.DoesNotContain("moved", play.Do("click GameManager NoStep", "wait 1"));
    }

    [Fact]
    public void DoorOpensOnlyWithItsKey()
    {
        using var play = new Play();
        play.Save(("MainNormalKey", 1));
        // With one normal key, Door1 plays the battle sound in place of opening and stays shown.
        Assert.Contains("sound SoundManager.myAudio: battleSnd", play.Do("load Gate", "touch Door1 Hero"));
        Assert.True(Play.Shown("Door1"));
        string opened = play.Do("touch Door0 Hero");
        Assert.Contains("hidden Door0", opened);
        Assert.Contains("GameManager.heroNormalKeyLabel = 0", opened);
        // The opened door is stored as inGameLockLife[0] = 1, and the key label drops to 0.
        Assert.Equal(1, PlayerPrefs.GetInt("inGameLockLife[0]"));
    }

    [Fact]
    public void SnapTileRoundsTheHeroOntoTheGrid()
    {
        using var play = new Play();
        play.NewGame();
        // Touching the map background snaps the hero's position to whole grid values, here (2, 4).
        play.Do("touch MapBackTest Hero");
        var position = GameManager.instance.Hero.transform.position;
        Assert.Equal((2f, 4f), (position.x, position.y));
    }

    [Fact]
    public void MutedMusicSettingMutesTheMissSound()
    {
        using var play = new Play();
        play.NewGame();
        // The music setting is written before the Gate load, so the scene reads it when built.
        PlayerPrefs.SetInt("musicSet", 1);
        play.Do("load Gate");
        play.Dodge();
        play.Do("touch ChamHand Miss", "wait 0.1");
        // MissLabel's own audio source is found by name and must be muted.
        Assert.True(Play.Script<AudioSource>("MissLabel").mute);
    }

    [Fact]
    public void StatPointRaisesAttack()
    {
        using var play = new Play();
        // One stat point and attack 10 are saved; AtkUpgrade spends the point and raises attack to
        // 11.
        play.Save(("MainStatPoint", 1), ("MainHeroAtk", 10), ("MainHeroHp", 80), ("MainFullHp", 160));
        play.Do("load Gate");
        string raised = play.Do("click GameManager AtkUpgrade");
        Assert.Contains("GameManager.heroStatAtk = 11", raised);
        Assert.Contains("shown GameManager.statUp[2]", raised);
        // The point spent, and HpSet's HP, are saved where the next map's load reads them.
        play.Do("click GameManager HpSet");
        string loaded = play.Do("load MainTitle", "load Gate");
        Assert.Contains("GameManager.heroAtkLabel = 11", loaded);
        Assert.Contains("GameManager.statPointLabel = 0", loaded);
        Assert.Contains("GameManager.heroHpLabel = 50 / 50", loaded);
    }

    [Fact]
    public void SkillInfoShowsAndTheChosenBookIsTheBattlesFinishingSkill()
    {
        using var play = new Play();
        play.Do("load MainTitle", "click MainScene SetEnglish");
        play.NewGame();
        play.Do("click BattleManager TutoCancel");
        Assert.Contains("GameManager.skillInformation = Lv 10 Power 130% Atk rage 1", play.Do("click GameManager SkillInformation03"));
        play.Do("click GameManager FinalVolChoiced");
        Assert.Equal(1, PlayerPrefs.GetInt("MainFinalBookNum"));
        Assert.Contains("shown BattleManager.volcanoObj[0]", play.Do("touch Monster0 Hero", "wait 1.5"));
    }

    [Fact]
    public void AvatarIsBoughtWithCoinsAndEquipped()
    {
        using var play = new Play();
        // The coins are set before NewGame; the black suit costs 100, so 150 leaves the 50 checked
        // below.
        PlayerPrefs.SetInt("tempCoin", 150);
        play.NewGame();
        Assert.Contains("GameManager.rareMoney = 150", play.Do("click GameManager DominateOpen"));
        string bought = play.Do("click GameManager BlackTempNotice");
        Assert.DoesNotContain("gcoinNotice", bought);
        Assert.Contains("GameManager.rareMoney = 50", bought);
        Assert.Equal((50, 1), (PlayerPrefs.GetInt("tempCoin"), PlayerPrefs.GetInt("mBlacksuitNum")));
        // Reopened, the shop keeps the avatar just bought open to equip.
        Assert.DoesNotContain("avataDoBlock[0", play.Do("click GameManager DominateOpen"));
        // Too few coins left for the second avatar: only the notice, one more layer for the back key.
        play.Do("click GameManager DarkTempNotice");
        // The second avatar is not bought, its count stays 0, and the notice adds one layer for
        // the back key.
        Assert.Equal((50, 0, 1), (PlayerPrefs.GetInt("tempCoin"), PlayerPrefs.GetInt("mDarkKnightNum"), BackBtn.instance.btnBack));
        string equipped = play.Do("click GameManager BlackSuitEquip");
        // Equipping the suit shows attack 13; equipping the dark knight after it shows defence 4
        // and brings total attack back to 10.
        Assert.Contains("GameManager.heroAtkLabel = 13", equipped);
        Assert.Contains("shown GameManager.HeroAvataAni2[0..19]", equipped);
        Assert.Equal(13, GameManager.instance.totalAtk);
        Assert.Contains("GameManager.heroDfnLabel = 4", play.Do("click GameManager DarkKnightEquip"));
        Assert.Equal((10, 4), (GameManager.instance.totalAtk, GameManager.instance.totalDef));
    }

    [Fact]
    public void ControlLayoutChoiceShowsOnTheNextMap()
    {
        using var play = new Play();
        play.NewGame();
        // The left-hand control layout is saved and shown as gameControll[0] on the next Gate
        // load.
        play.Do("click GameManager ControllLeftBtn");
        Assert.Contains("shown GameManager.gameControll[0]", play.Do("load Gate"));
    }

    [Fact]
    public void BackKeyPausesAndResumes()
    {
        using var play = new Play();
        play.NewGame();
        Assert.Contains("shown GameManager.backBtnObj[10]", play.Do("key Escape"));
        // A Time.timeScale of 0 is the paused state; each Play's constructor resets it to 1, so a
        // test left paused doesn't carry over.
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("hidden GameManager.backBtnObj[10]", play.Do("key Escape"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ReviewPopupOpensOnceAndTheLinksOpen()
    {
        using var play = new Play();
        // NewGame returns the Gate load's output as well, so the popup shown on floor 5 can be
        // found in it; the next load must not show it again.
        Assert.Contains("shown GameManager.reviewPop", play.NewGame(floor: 5));
        Assert.DoesNotContain("reviewPop", play.Do("load Gate"));
        // Only the start of each printed open line is compared.
        Assert.StartsWith("open https://play.google.com/store/apps/details?id=", play.Do("click GameManager GoogleReviewLink"));
        Assert.StartsWith("open https://www.", play.Do("click GameManager MyHomepageLink"));
    }

    [Fact]
    public void TutorialEndsForGood()
    {
        using var play = new Play();
        play.NewGame();
        play.Do("click BattleManager TutoEnd");
        // TutoEnd stores MaintutoNum as 0, and no tutorial line may appear in the next battle.
        Assert.Equal(0, PlayerPrefs.GetInt("MaintutoNum"));
        Assert.DoesNotContain("tuto", play.Do("load Gate", "touch Monster0 Hero", "wait 1.5"));
    }
}
