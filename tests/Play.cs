using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the start's commands, with a PlayerPrefs file of its own.</summary>
sealed class Play : IDisposable
{
    readonly Screen screen = new Screen();
    readonly string prefs = Path.GetTempFileName();

    public Play(int seed = 7)
    {
        PlayerPrefs.FilePath = prefs;
        Time.timeScale = 1f;
        EngineLoop.QuitRequested = false;
        UnityEngine.Random.InitState(seed);
    }

    /// <summary>Carries out the commands in turn and returns what the start printed.</summary>
    public string Do(params string[] commands)
    {
        var output = new StringWriter();
        foreach (var command in commands) Program.Execute(command, screen, output);
        return output.ToString();
    }

    /// <summary>A new normal game from the title, on the map of that floor, with the tutorial on.</summary>
    public string NewGame(int floor = 0)
    {
        string shown = Do("load MainTitle", "click MainScene GameModeNormal");
        PlayerPrefs.SetInt("stageFloor", floor);
        return shown + Do("load Gate");
    }

    /// <summary>The tutorial battle with that monster, up to its scripted loss: the dodge screen is open.</summary>
    public string Dodge(string monster = "Monster0") =>
        Do("touch " + monster + " Hero", "wait 2", "click BattleManager SissorChoice", "wait 2");

    /// <summary>The tutorial battle's rounds on a new game, up to the draw that opens the finishing skill's window.</summary>
    public string FinishingWindow() => NewGame() + Dodge() + Do("click BattleManager ChamRight", "touch ChamHand BHero", "wait 3",
        "click BattleManager PaperChoice", "wait 6", "click BattleManager AtkTypeNum3", "click BattleManager SissorChoice", "wait 2");

    /// <summary>The tutorial battle's second round on a new game, a draw with that skill cast; returns what the draw printed.</summary>
    public string SkillDraw(string skill)
    {
        NewGame();
        Dodge();
        Do("click BattleManager ChamRight", "touch ChamHand BHero", "wait 3");
        return Do("click BattleManager AtkTypeNum2", "click BattleManager " + skill, "click BattleManager PaperChoice", "wait 1.5");
    }

    /// <summary>The finishing skill's three inputs, then that many seconds of play.</summary>
    public string Finish(string seconds) => Do("click BattleManager FinalSkillSum1", "click BattleManager FinalSkillSum2",
        "click BattleManager FinalSkillSum3", "wait " + seconds);

    /// <summary>A saved game, as the title's preview and the map's load read it, on floor 0.</summary>
    public void Save(params (string key, int value)[] values)
    {
        NewGame();
        PlayerPrefs.SetInt("saveFile", 1);
        foreach (var (key, value) in values) PlayerPrefs.SetInt(key, value);
    }

    /// <summary>A new game without the tutorial, in a battle with Monster0 whose first round is open.</summary>
    public string Battle() => NewGame() + Do("click BattleManager TutoCancel", "touch Monster0 Hero", "wait 1.5");

    public static T Script<T>(string name) where T : Component => EngineLoop.Find(name).GetComponent<T>();

    public static bool Shown(string name) => EngineLoop.Find(name).activeSelf;

    public static string Label(string name) => Script<UILabel>(name).text;

    public static BattleManager Battler => BattleManager.instance;

    public void Dispose() => File.Delete(prefs);
}
