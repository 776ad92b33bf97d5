/*
 * Checks holes, cases, keys and locks (stage 19), and coloured holes, candy boxes, candy pots and
 * bugs (stage 20). Each game starts at the chosen stage. Cubes are read from fixed cells of the
 * engine's grid at the start. PlayTowards then makes swaps aimed at those cells until the awaited
 * change shows, and the test asserts each cube's type, counter or disappearance.
 */
using System;
using Xunit;

/// <summary>Holes, cases, keys and locks (stage 19), and candy boxes, candy pots and bugs (stage 20), played from the start.</summary>
public class HoleCaseKeyTests
{
    /// <summary>
    /// The Manhattan distance must be exactly 1, so only the four orthogonal neighbours count:
    /// (0,0) is beside (0,1), but (1,2) is not, since its distance is 2.
    /// </summary>
    static bool Beside(int r, int c, int row, int col) => Math.Abs(r - row) + Math.Abs(c - col) == 1;

    /// <summary>Plays swaps whose line wanted accepts (any line when there is none) until done; returns the last output.</summary>
    static string PlayTowards(Program game, Func<bool> done, Func<int, int, int, bool> wanted, int moves = 30)
    {
        // The board view is the result if no swap gets played at all.
        string output = game.Run("board");
        GameEngine engine = game.Scene.Engine;
        // The loop stops at the move cap, when done() holds, or once the stage is won or lost.
        // done() is checked before each swap, so a test's wanted lambda is never called after its
        // goal is met.
        for (int i = 0; i < moves && !done() && !engine.StageWon && !engine.StageLost; i++)
        {
            // If no line touches a wanted cell, the loop still plays some line so the board keeps
            // changing.
            string swap = StageModeTests.SwapClearing(game, wanted) ?? StageModeTests.PlainSwap(game);
            // No line-making swap is left anywhere, so further moves are impossible.
            if (swap == null) break;
            output = game.Run("swap " + swap);
        }
        return output;
    }

    [Fact]
    public void BlackHoleSwallowsJewelsClearedBesideItAndClosesWhenFull()
    {
        Program game = Start.Game(stage: 19);
        GameCube hole = game.Scene.Engine.cubesScriptReflection[0, 1];
        // At the start, the cell holds cube type 868 with a hole size of 3.
        Assert.Equal((868, 3, -1), (hole.GetCubeType(), hole.BlackHoleSize, hole.GetHoleType()));
        Assert.True(hole.IsFixedCube());

        // Lines are aimed at the four cells around (0,1). The loop ends when the size counter
        // reaches 0.
        string output = PlayTowards(game, () => hole.BlackHoleSize == 0, (r, c, v) => Beside(r, c, 0, 1));
        Assert.Equal(869, hole.GetCubeType());
        Assert.Contains("lines  [1/1]", output);
    }

    [Fact]
    public void TwoJewelsFlyingIntoOneHoleAtOnceBothCount()
    {
        Program game = Start.Game(stage: 19);
        GameEngine engine = game.Scene.Engine;
        GameCube hole = engine.cubesScriptReflection[0, 1];
        var into = typeof(GameEngine).GetMethod("JewelIntoHoleOrCase", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        // The private method is called twice in a row, before any frame runs, so both jewels are
        // in flight at the same time.
        into.Invoke(engine, new object[] { hole, 1, 2 });
        into.Invoke(engine, new object[] { hole, 2, 3 });
        // The frames let both arrivals finish before the counter is read.
        game.RunFrames(30);
        // The size went from 3 to 1, so both jewels counted. The hole is not full yet, so its type
        // stays 868.
        Assert.Equal(1, hole.BlackHoleSize);
        Assert.Equal(868, hole.GetCubeType());
    }

    [Fact]
    public void CaseTakesOnlyJewelsOfItsColourAndCountsForTheGoalWhenFull()
    {
        Program game = Start.Game(stage: 19);
        GameCube box = game.Scene.Engine.cubesScriptReflection[0, 4];
        Assert.Equal(881, box.GetCubeType());

        // The case refuses colour 2 before any play.
        Assert.False(box.TakeCaseJewel(2));
        string output = PlayTowards(game, () => box.GetCubeType() == 882, (r, c, v) => Beside(r, c, 0, 4) && v == 1);
        Assert.Equal(882, box.GetCubeType());
        // The search starts at "lines", so the [1/1] matched is the goal counter and not an
        // earlier part of the output.
        Assert.Contains("[1/1]", output.Substring(output.IndexOf("lines")));
        // Once full, the case refuses even its own colour.
        Assert.False(box.TakeCaseJewel(1));
    }

    [Fact]
    public void KeyThatLandsOnTheBottomOpensTheLockAndTheStageIsWon()
    {
        Program game = Start.Game(stage: 19, seed: 7);
        GameEngine engine = game.Scene.Engine;
        // The references are captured once. Later, key == null is true only after the engine
        // destroys that cube.
        GameCube key = engine.cubesScriptReflection[1, 7], locked = engine.cubesScriptReflection[4, 4];
        Assert.True(key.IsKeyCube() && locked.IsChainLock() && locked.IsNonDraggableCube());

        // A swap counts only if its line includes bottom-row cell (0,7), below the key in column
        // 7.
        PlayTowards(game, () => key == null, (r, c, v) => c == 7 && r == 0);
        Assert.True(key == null);
        Assert.True(locked != null && !locked.IsChainLock() && !locked.IsNonDraggableCube());
        Assert.Equal(0, engine.GetCurrentChainLockNum());

        // done never holds here, so play goes on until the stage ends or runs out of moves or
        // swaps.
        string output = PlayTowards(game, () => false, (r, c, v) => Beside(r, c, 0, 1) || (Beside(r, c, 0, 4) && v == 1));
        Assert.Contains("[1/1]  [1/1]  [1/1]", output);
        Assert.Contains("VICTORY", output);
    }

    [Fact]
    public void HoleOfAColourTakesOnlyThatColour()
    {
        Program game = Start.Game(stage: 20);
        GameCube hole = game.Scene.Engine.cubesScriptReflection[0, 1];
        Assert.Equal((800, 2, 1), (hole.GetCubeType(), hole.BlackHoleSize, hole.GetHoleType()));
        // A hole of colour 1 refuses colour 2, while the stage-19 hole starts with colour -1.
        Assert.False(hole.TakeHoleJewel(2));

        PlayTowards(game, () => hole.BlackHoleSize == 0, (r, c, v) => Beside(r, c, 0, 1) && v == 1);
        Assert.Equal(801, hole.GetCubeType());
        Assert.False(hole.TakeHoleJewel(1));
    }

    [Fact]
    public void CandyBoxAndPotStepUpAndTheBugGoesWhenALineIsBesideThem()
    {
        Program game = Start.Game(stage: 20);
        GameCube[,] cubes = game.Scene.Engine.cubesScriptReflection;
        GameCube box = cubes[2, 3], pot = cubes[0, 6], bug = cubes[4, 5];
        Assert.Equal((717, 721, 27), (box.GetCubeType(), pot.GetCubeType(), bug.GetCubeType()));

        // The pot's cell (0,6) is fixed, but the box and the bug are read through GetCOX and
        // GetCOY on every call, so the aim follows them if they move.
        PlayTowards(game, () => pot.GetCubeType() != 721, (r, c, v) => Beside(r, c, 0, 6));
        Assert.Equal(722, pot.GetCubeType());

        PlayTowards(game, () => box.GetCubeType() != 717, (r, c, v) => Beside(r, c, box.GetCOX(), box.GetCOY()));
        Assert.Equal(718, box.GetCubeType());

        PlayTowards(game, () => bug == null, (r, c, v) => Beside(r, c, bug.GetCOX(), bug.GetCOY()));
        Assert.True(bug == null);
    }
}
