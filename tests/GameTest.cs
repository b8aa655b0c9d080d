using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, as the engine is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example host on saved data of its own and keeps what it prints.</summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    /// <summary>In a level: take the key, unlock the door and walk through it.</summary>
    protected static readonly string[] ThroughTheDoor =
    {
        "walk -0.3 1 2.2", "look DoorKey", "wait 0.1", "send Player TryInteract",
        "walk 0 1 4.8", "look Lock", "wait 0.1", "send Player TryInteract", "walk 0 1 7",
    };
    /// <summary>Then take both runes and look at the rune table.</summary>
    protected static readonly string[] BothRunes =
    {
        "walk -2 1 9", "look Rune1", "wait 0.1", "send Player TryInteract",
        "walk 2 1 12", "look Rune2", "wait 0.1", "send Player TryInteract",
        "walk 0 1 12.6", "look RuneTable", "wait 0.1",
    };

    protected GameTest()
    {
        Engine.PrefsFile = prefs;
        Engine.Reset();
        Console.SetOut(output);
        // The scripts' statics outlive a scene, as in one run of the game; each test is a new run.
        LoadScene.NextSceneName = "menu";
        ScreamRater.IfNoSceneName = null;
    }

    protected string Output { get { return output.ToString(); } }

    protected void Run(params string[] commands)
    {
        foreach (var c in commands) Host.Execute(c);
    }

    protected static string Scene { get { return Application.loadedLevelName; } }

    protected static float Cover { get { return Graphics.drawn.Count > 0 ? Graphics.drawn[Graphics.drawn.Count - 1].a : 0; } }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
