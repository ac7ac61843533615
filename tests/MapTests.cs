using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MapTests
{
    [Fact]
    public void BothScenesLoadAndRunWithNothingLogged()
    {
        var log = new StringWriter();
        var error = Console.Error;
        Console.SetError(log);
        try
        {
            using var play = new Play();
            play.Do("load MainTitle", "wait 3");
            play.NewGame();
            play.Do("wait 3");
        }
        finally
        {
            Console.SetError(error);
        }
        Assert.Equal("", log.ToString());
    }

    [Fact]
    public void SwitchTouchedHidesItsDoor()
    {
        using var play = new Play();
        play.NewGame();
        string shown = play.Do("touch Switch0 Hero");
        Assert.Contains("hidden SwitchManager.lockDoors[0]", shown);
        Assert.Contains("shown SwitchManager.BtnUIIn", shown);
    }

    [Fact]
    public void PlayTimeRecordHoldsTheTimePlayed()
    {
        using var play = new Play();
        play.NewGame();
        play.Do("wait 65", "click GameManager LeaderBoardTimeSet");
        // 1 minute and 5 seconds pack into 1000 + 5 * 10.
        Assert.InRange(PlayerPrefs.GetInt("leaderTime"), 1049, 1052);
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
        Play.Script<MonsterManager>("Monster0").MonsterDfn = 10;
        Assert.Equal("", play.Do("touch Monster0 Hero", "wait 1.5"));
        Assert.True(Play.Shown("Monster0"));
    }

    [Fact]
    public void EventDoorKeepsItsEventDoneUntilANewGame()
    {
        using var play = new Play();
        play.NewGame();
        PlayerPrefs.SetInt("MainEventKey", 1);
        PlayerPrefs.SetInt("stageFloor", 6);
        string opened = play.Do("load Gate", "touch Door3 Hero");
        Assert.Contains("hidden LockLifeManager.locks[4]", opened);
        Assert.Contains("shown EventFloorManager.eventDialog2", opened);
        play.Do("load MainTitle");
        Assert.Equal(1, MainScene.instance.MainEventLifeNum[5]);
        play.Do("click MainScene GameModeNormal");
        Assert.Equal(0, PlayerPrefsElite.GetInt("MainEventLifeNum[5]"));
    }
}
