using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as `dotnet run --project play` does, on a fresh data folder.</summary>
public static class Start
{
    static Start()
    {
        Console.SetError(TextWriter.Null);
        // The engine logs a script's exception and goes on; a test fails on it.
        Application.logMessageReceived += (condition, stackTrace, type) => { if (type == LogType.Exception) throw new Exception(condition); };
    }

    public static Program Game(string dataDir = null, int seed = 1, int stage = 0)
    {
        UnityEngine.Random.InitState(seed);
        dataDir = dataDir ?? Directory.CreateTempSubdirectory("game").FullName;
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        NewRun();
        if (stage > 0) UserManager.GetInstance().Stage = stage;
        return Program.Start(new StringWriter());
    }

    /// <summary>Forgets what the last run held in memory, as quitting the program would.</summary>
    public static void NewRun()
    {
        typeof(UserManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>A swap of two free plain cubes that makes a line of three, as "ROW COL direction", or null.</summary>
    public static string FindSwap(this Program game)
    {
        return StageModeTests.PlainSwap(game);
    }

    /// <summary>Adds to the score as the engine does for a cleared cube (GameEngine.AddScore).</summary>
    public static void AddScore(this Program game, int score)
    {
        typeof(GameEngine).GetMethod("AddScore", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(game.Scene.Engine, new object[] { score });
    }

    public static string Run(this Program game, string command)
    {
        var output = new StringWriter();
        game.Output = output;
        game.Execute(command);
        return output.ToString();
    }
}
