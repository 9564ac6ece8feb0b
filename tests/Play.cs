using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh run of the start with empty prefs; what the player hears and the console shows is kept
/// in heard.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    protected readonly StringWriter heard = new StringWriter();
    protected Game game;

    protected Play()
    {
        EngineHost.output = heard;
        game = new Game(prefs);
    }

    /// <summary>Commands as the player types them.</summary>
    protected void Do(params string[] commands)
    {
        foreach (string command in commands) game.Do(command);
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    public void Dispose()
    {
        File.Delete(prefs);
        EngineHost.output = Console.Out;
    }
}
