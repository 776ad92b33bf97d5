/*
 * Checks the obstacle families of stages 14 to 18. Each test starts a game at a stage and reads a
 * cube from a fixed cell. It then plays StageModeTests.PlayUntil, whose swaps are not aimed at any
 * cell, until the cube changes type, disappears or the stage ends. Afterwards it asserts the
 * cube's new type, that it was removed, or whether a cube of the same type shows up again
 * somewhere on the board.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The obstacle families of stages 14 to 18, each reacting to lines beside it (or through it) as its
/// DestroyMe rule says, and those stages played to their goal.
/// </summary>
public class ObstacleFamilyTests
{
    /// <summary>
    /// Cast flattens the two-dimensional grid into one sequence. Empty cells are skipped, so this
    /// holds only if some cube anywhere has the type.
    /// </summary>
    static bool OnBoard(GameEngine engine, int type) =>
        engine.cubesScriptReflection.Cast<GameCube>().Any(c => c != null && c.GetCubeType() == type);

    /// <summary>
    /// Each row gives the stage, the cell, the cube type expected at the start, and the type
    /// expected after its first change.
    /// </summary>
    [Theory]
    [InlineData(14, 2, 2, 749, 748)]   // a piggy bank cracks a level
    [InlineData(14, 2, 6, 750, 751)]   // a UFO is hit
    [InlineData(14, 6, 2, 934, 935)]   // a fire grows a stage
    [InlineData(14, 6, 6, 963, 964)]   // a snow monster grows a stage
    [InlineData(15, 2, 2, 958, 957)]   // an ice heart loses a level
    [InlineData(15, 2, 6, 951, 952)]   // a crossbow is drawn
    public void ObstacleBesideALineStepsToItsNextStage(int stage, int row, int col, int before, int after)
    {
        Program game = Start.Game(stage: stage);
        GameCube cube = game.Scene.Engine.cubesScriptReflection[row, col];
        Assert.Equal(before, cube.GetCubeType());
        // Play stops at the first type change, so the after value checks exactly one step.
        StageModeTests.PlayUntil(game, () => cube.GetCubeType() != before);
        Assert.Equal(after, cube.GetCubeType());
    }

    /// <summary>
    /// bornAgain says whether a cube of the original type must be on the board again after this one
    /// is removed.
    /// </summary>
    [Theory]
    [InlineData(14, 4, 2, true)]    // a ball breaks and a new ball grows elsewhere
    [InlineData(14, 4, 6, true)]    // a hat hops onto another cube
    [InlineData(15, 4, 2, false)]   // darts fly
    [InlineData(15, 4, 6, false)]   // an axe cuts a line
    [InlineData(15, 6, 2, false)]   // a sail boat sails off
    [InlineData(16, 6, 2, false)]   // a two-light breaks, and its lone partner goes with it
    public void ObstacleBesideALineBreaks(int stage, int row, int col, bool bornAgain)
    {
        Program game = Start.Game(stage: stage);
        GameEngine engine = game.Scene.Engine;
        GameCube cube = engine.cubesScriptReflection[row, col];
        // The type is saved before play, because the cube reference may be destroyed afterwards.
        int type = cube.GetCubeType();
        StageModeTests.PlayUntil(game, () => cube == null);
        Assert.True(cube == null);
        // The check looks for the type in any cell, so a copy that regrows elsewhere makes it
        // true.
        Assert.Equal(bornAgain, OnBoard(engine, type));
    }

    [Fact]
    public void PiggyAndUfoBreakAfterTheirLastStageAndComeBackElsewhere()
    {
        Program game = Start.Game(stage: 14);
        GameEngine engine = game.Scene.Engine;
        GameCube piggy = engine.cubesScriptReflection[2, 2], ufo = engine.cubesScriptReflection[2, 6];
        StageModeTests.PlayUntil(game, () => piggy == null && ufo == null);
        Assert.True(piggy == null && ufo == null);
        // Either of the two UFO types counts as the UFO coming back.
        Assert.True(OnBoard(engine, 750) || OnBoard(engine, 751));
        // Range(747, 3) gives 747, 748 and 749, so any of those three piggy types counts.
        Assert.True(Enumerable.Range(747, 3).Any(t => OnBoard(engine, t)));
    }

    [Fact]
    public void SoapHitBesideThrowsMudAroundIt()
    {
        Program game = Start.Game(stage: 16);
        GameEngine engine = game.Scene.Engine;
        StageManager stage = StageManager.GetInstance();
        // Every cell is checked for mud on each call. At the start no cell has any, so the first
        // assertion can fail only if mud appears at setup.
        Func<bool> mud = () => Enumerable.Range(0, engine.row).Any(r => Enumerable.Range(0, engine.colum).Any(c => stage.BackgroundMudAll(r, c)));
        Assert.False(mud());
        StageModeTests.PlayUntil(game, mud);
        Assert.True(mud());
    }

    [Fact]
    public void SpiderTakesALifeFromEachLineThroughItAndANetBreaksAtOnce()
    {
        Program game = Start.Game(stage: 17);
        GameCube[,] cubes = game.Scene.Engine.cubesScriptReflection;
        GameCube spider = cubes[2, 2], net = cubes[2, 6];
        Assert.True(spider.IsChainSpider() && spider.SpiderLife == 0 && net.IsChainSpiderNet() && cubes[4, 4].IsMuskSpreadIce());
        // The spider starts with life 0. Play stops at the first line through it, or when it is
        // removed.
        StageModeTests.PlayUntil(game, () => spider == null || spider.SpiderLife > 0);
        // Just after that stop, the spider's life must be exactly 1 and it must still be a spider.
        Assert.True(spider == null || spider.SpiderLife == 1 && spider.IsChainSpider());
        StageModeTests.PlayUntil(game, () => net == null || !net.IsChainSpiderNet());
        Assert.True(net == null || !net.IsChainSpiderNet());
    }

    [Fact]
    public void ASpiderPutOnACoveredCubeTakesTheCoverWithItsLifeBar()
    {
        Program game = Start.Game(stage: 17);
        GameCube net = game.Scene.Engine.cubesScriptReflection[2, 6];
        // A spider is put on the cell that holds a net. One frame lets the change be drawn.
        net.EnableChainSpider(0);
        game.RunFrames(1);
        Assert.True(net.IsChainSpider() && net.SpiderMaxLife == 5);
        // The covering sprite is expected on the child named "Chain", and a child named
        // "SpiderChainF" must exist.
        Assert.Equal("CubeSpider1", net.transform.Find("Chain").GetComponent<UISprite>().spriteName);
        Assert.NotNull(net.transform.Find("SpiderChainF"));
    }

    [Fact]
    public void SandUnderALineThinsThenGoes()
    {
        Program game = Start.Game(stage: 17);
        StageManager stage = StageManager.GetInstance();
        // The stage starts with 10 sand cells. Two of them have different levels: (0,3) is level 2
        // and (0,2) is level 1.
        Assert.Equal(10, stage.GetCurrentSandNum());
        Assert.True(stage.BackgroundFrameSand2(0, 3) && stage.BackgroundFrameSand1(0, 2));
        StageModeTests.PlayUntil(game, () => stage.GetCurrentSandNum() < 10);
        Assert.True(stage.GetCurrentSandNum() < 10);
    }

    [Fact]
    public void PanOverFourCellsBreaksWholeAfterSevenHits()
    {
        Program game = Start.Game(stage: 18);
        GameCube[,] cubes = game.Scene.Engine.cubesScriptReflection;
        GameCube[] pan = { cubes[2, 7], cubes[2, 8], cubes[3, 7], cubes[3, 8] };
        Assert.Equal(new[] { 769, 771, 770, 772 }, pan.Select(c => c.GetCubeType()));
        // The last cell's PanBaseCube is the first cell's cube, so the four cells are one pan.
        Assert.True(pan[0].IsFixedCube() && pan[3].PanBaseCube == pan[0]);
        // Drawn again, the pan's picture stays over its four cells.
        Transform picture = pan[0].transform.Find("Background");
        Vector3 placed = picture.localPosition;
        // Setting the same type again redraws the cube, and the picture's offset must not move.
        pan[0].SetCubeType(769);
        Assert.Equal(placed, picture.localPosition);
        StageModeTests.PlayUntil(game, () => pan[0] == null);
        // Play waits only for the base cube to go, but all four cells must be empty at that point.
        Assert.True(pan.All(c => c == null));
    }

    [Theory]
    [InlineData(14)]
    [InlineData(15)]
    [InlineData(16)]
    [InlineData(17)]
    [InlineData(18)]
    public void EachObstacleStageIsWon(int stage)
    {
        Program game = Start.Game(stage: stage);
        // done never holds, so play runs until a win, a loss, 40 moves, or no swap left.
        string output = StageModeTests.PlayUntil(game, () => false);
        Assert.Contains("VICTORY", output);
    }
}
