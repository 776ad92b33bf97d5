/*
 * Checks the obstacles of stages 4 to 13 against their rules. SwapToward builds a grid of cube
 * types, tries each swap on that grid, and uses InLine to see whether the line would run through a
 * target cell or beside it. PlayToward repeats those swaps through the game's swap command until
 * the test's condition holds or the stage ends. Each test reads a cube or a background cell at the
 * start, plays toward it, and asserts its new state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The board's obstacles in the stages 4 to 13 reacting to lines and moves as their rules say.</summary>
public class ObstacleTests
{
    /// <summary>
    /// A swap of two free plain cubes whose line runs through (row, col), or beside it when
    /// beside is set; else any swap that makes a line. Chained cubes take part in lines but do
    /// not move.
    /// </summary>
    static string SwapToward(Program game, int row, int col, bool beside)
    {
        GameEngine engine = game.Scene.Engine;
        int rows = engine.row, cols = engine.colum;
        // t holds colour values for plain cubes. free marks the cells that may be moved.
        int[,] t = new int[rows, cols];
        bool[,] free = new bool[rows, cols];
        for (int r = 0; r < rows; r++)
            for (int c = 0; c < cols; c++)
            {
                GameCube cube = engine.cubesScriptReflection[r, c];
                // Empty, non-plain or trapped cells get a negative value unique to the cell, so
                // they never match each other or a colour. With 9 columns, cell (2,3) gets -1-18-3
                // = -22.
                t[r, c] = cube == null || cube.GetCubeType() > 5 || cube.Trapped ? -1 - r * cols - c : cube.GetCubeType();
                // Non-draggable plain cubes keep their colour in t, so they still take part in
                // lines, but they are never moved.
                free[r, c] = t[r, c] > 0 && !cube.IsNonDraggableCube();
            }
        // Each pair is tried once, with its upper and right neighbours. A pair of equal colours is
        // skipped because swapping them changes nothing.
        for (int r = 0; r < rows; r++)
            for (int c = 0; c < cols; c++)
                foreach (var d in new[] { (1, 0, "up"), (0, 1, "right") })
                {
                    int r2 = r + d.Item1, c2 = c + d.Item2;
                    if (r2 >= rows || c2 >= cols || !free[r, c] || !free[r2, c2] || t[r, c] == t[r2, c2]) continue;
                    (t[r, c], t[r2, c2]) = (t[r2, c2], t[r, c]);
                    bool hit = false;
                    // With beside set, the four neighbours of the target are tested and the ones
                    // off the board are skipped. Otherwise only the target cell is tested.
                    foreach (var n in beside ? new[] { (1, 0), (-1, 0), (0, 1), (0, -1) } : new[] { (0, 0) })
                        hit |= row + n.Item1 >= 0 && row + n.Item1 < rows && col + n.Item2 >= 0 && col + n.Item2 < cols && InLine(t, row + n.Item1, col + n.Item2);
                    (t[r, c], t[r2, c2]) = (t[r2, c2], t[r, c]);
                    if (hit) return r + " " + c + " " + d.Item3;
                }
        // This fallback plays any line and may return null when none is left.
        return StageModeTests.PlainSwap(game);
    }

    static bool InLine(int[,] t, int r, int c)
    {
        // h counts the horizontal run and w the vertical run, both including the cell itself.
        int v = t[r, c], h = 1, w = 1;
        // Non-plain cells are never part of a line.
        if (v <= 0) return false;
        for (int i = c - 1; i >= 0 && t[r, i] == v; i--) h++;
        for (int i = c + 1; i < t.GetLength(1) && t[r, i] == v; i++) h++;
        for (int i = r - 1; i >= 0 && t[i, c] == v; i--) w++;
        for (int i = r + 1; i < t.GetLength(0) && t[i, c] == v; i++) w++;
        // With row values 2,2,2 and the middle cell tested, h becomes 3, so the cell is in a line.
        return h >= 3 || w >= 3;
    }

    /// <summary>Plays swaps toward (row, col) until done says so or the stage ends.</summary>
    static void PlayToward(Program game, int row, int col, bool beside, System.Func<bool> done)
    {
        GameEngine engine = game.Scene.Engine;
        // At most 30 swaps are played. done() is checked before each one, so it sees the board
        // after every move.
        for (int i = 0; i < 30 && !done() && !engine.StageWon && !engine.StageLost; i++)
        {
            string swap = SwapToward(game, row, col, beside);
            if (swap == null) break;
            game.Run("swap " + swap);
        }
    }
    [Theory]
    [InlineData(6, 5, 4, 780)]  // plain foam of level 1
    [InlineData(11, 6, 0, 666)] // foam of colour 1, level 1
    [InlineData(5, 2, 0, 96)]   // a cloud wall of level 1
    public void LastLevelOfAWallBesideALineGoes(int stage, int row, int col, int type)
    {
        Program game = Start.Game(stage: stage);
        GameEngine engine = game.Scene.Engine;
        GameCube wall = engine.cubesScriptReflection[row, col];
        Assert.Equal(type, wall.GetCubeType());
        PlayToward(game, row, col, true, () => wall == null);
        Assert.True(wall == null);
        // The emptied cell has been refilled with a plain cube.
        Assert.InRange(engine.cubesScriptReflection[row, col].GetCubeType(), 1, 5);
    }

    [Fact]
    public void HoneyComesOffACubeInALine()
    {
        Program game = Start.Game(stage: 5, seed: 2);
        GameCube honeyed = game.Scene.Engine.cubesScriptReflection[1, 4];
        Assert.True(honeyed.IsChainHoney());
        // The aim is at the cell itself, because the honey comes off only when a line runs through
        // it.
        PlayToward(game, 1, 4, false, () => honeyed == null || !honeyed.IsChainHoney());
        Assert.False(honeyed.IsChainHoney());
        // Only the honey goes. The cube itself stays.
        Assert.True(honeyed != null);
    }

    [Fact]
    public void HoneyPotFillsOnEachHitAndSpillsHoneyOnTheThird()
    {
        Program game = Start.Game(stage: 10);
        GameEngine engine = game.Scene.Engine;
        GameCube pot = engine.cubesScriptReflection[6, 4];
        int hits = 0, last = pot.GetCubeType();
        // done() counts a hit each time it sees the pot's type differ from the last type it saw,
        // so several changes within one move count as one.
        PlayToward(game, 6, 4, true, () =>
        {
            if (pot.GetCubeType() != last) { hits++; last = pot.GetCubeType(); }
            return hits == 3;
        });
        // The third hit leaves the pot as type 87 and honey on some cube.
        Assert.Equal(87, pot.GetCubeType());
        Assert.Contains(engine.cubesScriptReflection.Cast<GameCube>(), c => c != null && c.IsChainHoney());
    }

    [Fact]
    public void MudUnderACubeLosesALevelWhenTheCubeIsCleared()
    {
        Program game = Start.Game(stage: 4, seed: 2);
        StageManager stage = StageManager.GetInstance();
        // At the start, (0,5) has level-2 mud and (0,3) has level-1 mud.
        Assert.True(stage.BackgroundMud2(0, 5) && stage.BackgroundMud1(0, 3));
        PlayToward(game, 0, 5, false, () => !stage.BackgroundMud2(0, 5));
        // A level-2 cell drops only to level 1, and a second clearing is needed to remove it.
        Assert.True(stage.BackgroundMud1(0, 5));
        PlayToward(game, 0, 3, false, () => !stage.BackgroundMud1(0, 3));
        Assert.False(stage.BackgroundMud1(0, 3));
    }

    [Fact]
    public void BombGoesOffWhenItsCounterReachesZero()
    {
        Program game = Start.Game(stage: 6);
        GameEngine engine = game.Scene.Engine;
        GameCube bomb = engine.cubesScriptReflection[6, 1];
        GameCube[] around = { engine.cubesScriptReflection[7, 1], engine.cubesScriptReflection[5, 0], engine.cubesScriptReflection[6, 2] };
        // With the counter at 1, the next move brings it to zero.
        bomb.SetBombCounter(1);
        game.Run("swap " + StageModeTests.PlainSwap(game));
        Assert.False(bomb.IsBombCube());
        // The three cubes captured beforehand must all be destroyed by the blast.
        Assert.All(around, c => Assert.True(c == null));
    }

    [Fact]
    public void FruitTrappedInMudIsFreedOnceItsCreditsAreFull()
    {
        Program game = Start.Game(stage: 8);
        GameCube fruit = game.Scene.Engine.cubesScriptReflection[3, 3];
        Assert.True(fruit.Trapped);
        Assert.Equal(StageData.BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT, fruit.TrappedType);
        PlayToward(game, 3, 3, true, () => !fruit.Trapped);
        Assert.False(fruit.Trapped);
        Assert.True(fruit.TrappedCredit >= 2);
        // The rescue string must read 1/2 or 2/2.
        Assert.Matches("^[12]/2$", StageManager.GetInstance().GetRescueString());
    }
}
