using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the start program's scenes with a fresh save file, a fixed random seed and the game's log
/// captured; taps go through the start program's shell as typed lines.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "drill-test-" + Guid.NewGuid() + ".json");
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();

    static GameTest() => Scenes.Register();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Console.SetOut(log);
        UnityEngine.Random.InitState(7);
        Engine.Reset();
        Restart("game");
    }

    /// <summary>Quits and starts the game again, as a new process would, in the named scene.</summary>
    protected void Restart(string scene)
    {
        Engine.Quit();
        Engine.Reset();
        GM.isAutoBox = false;
        GM.isDrillDig = false;
        Engine.LoadScene(scene);
        Engine.Step();
    }

    protected static void Tap(params string[] lines)
    {
        foreach (string line in lines)
        {
            Shell.Execute(line);
        }
    }

    protected static void Wait(float seconds) => Engine.Run(seconds);

    protected static T Find<T>() where T : Component => (T)UnityEngine.Object.FindObjectsOfType(typeof(T)).FirstOrDefault();

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
