using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The stage modes played to their goals from the start, and the rules of the obstacles they hold.</summary>
public class StageModeTests
{
    /// <summary>A swap of two free plain cubes that makes a line of three, as "ROW COL direction", or null.</summary>
    internal static string PlainSwap(Program game)
    {
        return SwapClearing(game, (r, c, colour) => true);
    }

    /// <summary>A swap of two free plain cubes whose line holds a cell that wanted(row, col, colour) accepts, or null.</summary>
    internal static string SwapClearing(Program game, Func<int, int, int, bool> wanted)
    {
        GameEngine engine = game.Scene.Engine;
        int[,] t = new int[engine.row, engine.colum];
        for (int r = 0; r < engine.row; r++)
            for (int c = 0; c < engine.colum; c++)
            {
                GameCube cube = engine.cubesScriptReflection[r, c];
                t[r, c] = cube == null || cube.GetCubeType() > 7 || cube.IsNonDraggableCube() || cube.Trapped ? -1 : cube.GetCubeType();
            }
        for (int r = 0; r < engine.row; r++)
            for (int c = 0; c < engine.colum; c++)
                foreach (var d in new[] { (1, 0, "up"), (0, 1, "right") })
                {
                    int r2 = r + d.Item1, c2 = c + d.Item2;
                    if (r2 >= engine.row || c2 >= engine.colum || t[r, c] < 0 || t[r2, c2] < 0 || t[r, c] == t[r2, c2]) continue;
                    (t[r, c], t[r2, c2]) = (t[r2, c2], t[r, c]);
                    var line = new List<(int, int)>();
                    LineCells(t, r, c, line);
                    LineCells(t, r2, c2, line);
                    bool hit = line.Exists(p => wanted(p.Item1, p.Item2, t[p.Item1, p.Item2]));
                    (t[r, c], t[r2, c2]) = (t[r2, c2], t[r, c]);
                    if (hit) return r + " " + c + " " + d.Item3;
                }
        return null;
    }

    static void LineCells(int[,] t, int r, int c, List<(int, int)> cells)
    {
        int v = t[r, c], left = c, right = c, down = r, up = r;
        while (left > 0 && t[r, left - 1] == v) left--;
        while (right + 1 < t.GetLength(1) && t[r, right + 1] == v) right++;
        while (down > 0 && t[down - 1, c] == v) down--;
        while (up + 1 < t.GetLength(0) && t[up + 1, c] == v) up++;
        if (right - left >= 2) for (int i = left; i <= right; i++) cells.Add((r, i));
        if (up - down >= 2) for (int i = down; i <= up; i++) cells.Add((i, c));
    }

    /// <summary>Plays swaps until done says so, the stage ends or no swap is left; returns the last output.</summary>
    internal static string PlayUntil(Program game, Func<bool> done, int moves = 40)
    {
        string output = game.Run("board");
        GameEngine engine = game.Scene.Engine;
        for (int i = 0; i < moves && !done() && !engine.StageWon && !engine.StageLost; i++)
        {
            string swap = PlainSwap(game);
            if (swap == null) break;
            output = game.Run("swap " + swap);
        }
        return output;
    }

    [Theory]
    [InlineData(4, "[3/3]")]    // diamonds brought to the bottom
    [InlineData(5, "[3/3]")]    // mushrooms cleared
    [InlineData(6, "[2/2]")]    // trapped fruits rescued
    [InlineData(7, "[2/2]")]    // enemies cleared
    [InlineData(8, "[2/2]")]    // fruits in mud rescued
    [InlineData(9, "[3/3]")]    // colour sequence done
    [InlineData(10, "[2/2]")]   // eggs hatched
    [InlineData(11, "[2/2]")]   // flowers bloomed
    [InlineData(12, "[3/3]")]   // pigs cleared
    [InlineData(13, "[0/20]")]  // the boss's life gone
    public void EachModeIsWonBySwapsTowardsItsGoal(int stage, string goal)
    {
        Program game = Start.Game(stage: stage);
        Assert.Equal(stage, StageManager.GetInstance().StageMode);
        string output = PlayUntil(game, () => false);
        Assert.Contains(goal, output);
        Assert.Contains("VICTORY", output);
    }

    [Fact]
    public void StageCellsBecomeTheirObstacleCubes()
    {
        Program game = Start.Game(stage: 6);
        GameCube[,] cubes = game.Scene.Engine.cubesScriptReflection;
        Assert.True(cubes[3, 2].Trapped && cubes[3, 2].GetCubeType() <= 5);
        Assert.Equal(780, cubes[5, 4].GetCubeType());
        Assert.Equal(111, cubes[6, 1].GetCubeType());
        Assert.Equal(10, cubes[6, 1].GetBombCounter());

        game = Start.Game(stage: 5);
        cubes = game.Scene.Engine.cubesScriptReflection;
        Assert.Equal(new[] { 8, 9, 96 }, new[] { cubes[4, 2].GetCubeType(), cubes[5, 4].GetCubeType(), cubes[2, 0].GetCubeType() });
        Assert.True(cubes[1, 4].IsChainHoney());
        Assert.Contains("[0/3]", game.Run("board"));
    }

    [Fact]
    public void BombCounterTicksDownOnEachMoveAndNotOnASwapBack()
    {
        Program game = Start.Game(stage: 6);
        GameCube bomb = game.Scene.Engine.cubesScriptReflection[6, 1];
        game.Run("swap " + PlainSwap(game));
        Assert.Equal(9, bomb.GetBombCounter());
        GameEngine engine = game.Scene.Engine;
        string back = null;
        for (int c = 0; c + 1 < engine.colum && back == null; c++)
        {
            GameCube a = engine.cubesScriptReflection[0, c], b = engine.cubesScriptReflection[0, c + 1];
            if (a.GetCubeType() != b.GetCubeType() && a.GetCubeType() <= 5 && b.GetCubeType() <= 5 && PlainSwap(game) != "0 " + c + " right") back = "0 " + c + " right";
        }
        game.Run("swap " + back);
        Assert.Equal(9, bomb.GetBombCounter());
    }

    [Theory]
    [InlineData(7, 4, 6, 25, 24)]   // an enemy loses a level
    [InlineData(10, 4, 2, 32, 33)]  // an egg grows a stage
    [InlineData(11, 4, 2, 36, 37)]  // a flower grows a stage
    [InlineData(5, 5, 4, 9, 8)]     // a mushroom loses a level
    public void ObstacleBesideALineLosesOneLevelAMove(int stage, int row, int col, int before, int after)
    {
        Program game = Start.Game(stage: stage);
        GameCube cube = game.Scene.Engine.cubesScriptReflection[row, col];
        Assert.Equal(before, cube.GetCubeType());
        PlayUntil(game, () => cube.GetCubeType() != before);
        Assert.Equal(after, cube.GetCubeType());
    }

    [Fact]
    public void ChainBreaksWhenALineRunsThroughIt()
    {
        Program game = Start.Game(stage: 4);
        GameEngine engine = game.Scene.Engine;
        GameCube chained = engine.cubesScriptReflection[3, 0];
        Assert.True(chained.IsChain1() && chained.IsNonDraggableCube());
        PlayUntil(game, () => !chained.IsChain1());
        Assert.False(chained.IsChain1());
        Assert.True(chained == null || engine.GetChainedNum() < 2);
    }
}
