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

    public Play()
    {
        PlayerPrefs.FilePath = prefs;
        Time.timeScale = 1f;
        EngineLoop.QuitRequested = false;
        UnityEngine.Random.InitState(7);
    }

    /// <summary>Carries out the commands in turn and returns what the start printed.</summary>
    public string Do(params string[] commands)
    {
        var output = new StringWriter();
        foreach (var command in commands) Program.Execute(command, screen, output);
        return output.ToString();
    }

    /// <summary>A new normal game from the title, on the map of floor 0, with the tutorial on.</summary>
    public string NewGame() => Do("load MainTitle", "click MainScene GameModeNormal", "load Gate");

    /// <summary>A new game without the tutorial, in a battle with Monster0 whose first round is open.</summary>
    public string Battle() => NewGame() + Do("click BattleManager TutoCancel", "touch Monster0 Hero", "wait 1.5");

    public static T Script<T>(string name) where T : MonoBehaviour => EngineLoop.Find(name).GetComponent<T>();

    public static bool Shown(string name) => EngineLoop.Find(name).activeSelf;

    public void Dispose() => File.Delete(prefs);
}
