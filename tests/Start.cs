using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as `dotnet run --project play` does, on a fresh data folder.</summary>
public static class Start
{
    public static Program Game(string dataDir = null, int seed = 1, int stage = 0)
    {
        UnityEngine.Random.InitState(seed);
        dataDir = dataDir ?? Directory.CreateTempSubdirectory("game").FullName;
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        Debug.unityLogger.logEnabled = false;
        NewRun();
        if (stage > 0) UserManager.GetInstance().Stage = stage;
        return Program.Start(new StringWriter());
    }

    /// <summary>Forgets what the last run held in memory, as quitting the program would.</summary>
    public static void NewRun()
    {
        typeof(UserManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>A swap of two neighbours that makes a line of three, as "ROW COL direction", or null.</summary>
    public static string FindSwap(this Program game)
    {
        GameEngine engine = game.Scene.Engine;
        int[,] t = new int[engine.row, engine.colum];
        for (int r = 0; r < engine.row; r++)
            for (int c = 0; c < engine.colum; c++)
                t[r, c] = engine.cubesScriptReflection[r, c] == null ? -1 : engine.cubesScriptReflection[r, c].GetCubeType();
        for (int r = 0; r < engine.row; r++)
            for (int c = 0; c < engine.colum; c++)
                foreach (var d in new[] { (1, 0, "up"), (0, 1, "right") })
                {
                    int r2 = r + d.Item1, c2 = c + d.Item2;
                    if (r2 >= engine.row || c2 >= engine.colum || t[r, c] < 0 || t[r2, c2] < 0 || t[r, c] == t[r2, c2]) continue;
                    (t[r, c], t[r2, c2]) = (t[r2, c2], t[r, c]);
                    bool line = MakesLine(t, r, c) || MakesLine(t, r2, c2);
                    (t[r, c], t[r2, c2]) = (t[r2, c2], t[r, c]);
                    if (line) return r + " " + c + " " + d.Item3;
                }
        return null;
    }

    static bool MakesLine(int[,] t, int r, int c)
    {
        int v = t[r, c], rows = t.GetLength(0), cols = t.GetLength(1);
        int h = 1, w = 1;
        for (int i = c - 1; i >= 0 && t[r, i] == v; i--) h++;
        for (int i = c + 1; i < cols && t[r, i] == v; i++) h++;
        for (int i = r - 1; i >= 0 && t[i, c] == v; i--) w++;
        for (int i = r + 1; i < rows && t[i, c] == v; i++) w++;
        return h >= 3 || w >= 3;
    }

    public static string Run(this Program game, string command)
    {
        var output = new StringWriter();
        game.Output = output;
        game.Execute(command);
        return output.ToString();
    }
}
