/*
 * Drives the boosters (hammer, drill, bomb, the paid hammer-tile mode, time, coins and hide) and
 * the power cubes through Program's commands, after setting cube colours by hand. Set changes a
 * cube's type and tells the engine without a line check, so several cells can be set before a
 * move. ArrangeFire and AfterSwap work as a pair: the first builds a three-line through a power
 * cube, and the second says which cube object will stand at a cell once that swap is made, so the
 * objects expected to vanish can be captured first. Cleared cubes are compared with == null, so
 * UnityEngine.Object's equality counts destroyed objects as null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoosterTests
{
    static GameEngine Engine(Program game) { return game.Scene.Engine; }

    static GameObject At(Program game, int r, int c) { return Engine(game).cubesScriptReflection[r, c].gameObject; }

    static void Set(Program game, int r, int c, int type)
    {
        GameCube cube = Engine(game).cubesScriptReflection[r, c];
        cube.SetCubeType(type);
        Engine(game).NotifyCubeTypeChangedNoCheck(r, c, type, cube);
    }

    static void AssertBoardFull(Program game)
    {
        GameEngine engine = Engine(game);
        for (int r = 0; r < engine.row; r++)
            for (int c = 0; c < engine.colum; c++)
                Assert.NotNull(engine.cubesScriptReflection[r, c]);
    }

    /// <summary>
    /// Sets the cells so that the swap it returns lines the power cube at (r, c) up with two of its
    /// colour, as a player would; the cube at (r, c + 2) then goes up a row.
    /// </summary>
    static string ArrangeFire(Program game, int r, int c)
    {
        // Colours step through 1 to 5: type 5 gives other 1 and third 2, and type 2 gives 3 and 4.
        // Row r reads type, type, other, third from column c, and (r + 1, c + 2) holds type. The
        // returned swap trades (r + 1, c + 2) with (r, c + 2), making type, type, type in row r.
        int type = Engine(game).cubesScriptReflection[r, c].GetCubeType(), other = type % 5 + 1, third = other % 5 + 1;
        Set(game, r, c + 1, type); Set(game, r, c + 2, other); Set(game, r + 1, c + 2, type);
        Set(game, r + 1, c + 1, third); Set(game, r + 2, c + 2, third); Set(game, r, c + 3, third);
        return "swap " + (r + 1) + " " + (c + 2) + " down";
    }

    /// <summary>The cube that stands at (r, c) once the swap of ArrangeFire(pr, pc) is done.</summary>
    static GameObject AfterSwap(Program game, int r, int c, int pr, int pc)
    {
        // Only the two cells of the swap change hands: (pr, pc + 2) then holds the cube from (pr +
        // 1, pc + 2), and (pr + 1, pc + 2) holds the cube from (pr, pc + 2).
        if (c == pc + 2 && (r == pr || r == pr + 1)) return At(game, r == pr ? pr + 1 : pr, c);
        return At(game, r, c);
    }

    [Fact]
    public void HammerClearsTheTappedCubeOnce()
    {
        Program game = Start.Game();
        Assert.Contains("booster chosen: hammer", game.Run("hammer"));
        Assert.True(game.Scene.BottomBanner.ChuiPressed);
        // The cubes are captured before the tap, since the board refills and the cells then hold
        // new objects.
        GameObject target = At(game, 4, 4), beside = At(game, 4, 3);

        string output = game.Run("tap 4 4");

        Assert.True(target == null);
        Assert.False(beside == null);
        Assert.False(game.Scene.BottomBanner.ChuiPressed);
        // A booster tap spends no move, so the count stays at 20.
        Assert.Contains("moves 20", output);
        AssertBoardFull(game);
    }

    [Fact]
    public void DrillClearsTheTappedRow()
    {
        Program game = Start.Game();
        game.Run("drill");
        GameObject[] row = Enumerable.Range(0, 9).Select(c => At(game, 2, c)).ToArray();

        game.Run("tap 2 5");

        Assert.All(row, cube => Assert.True(cube == null));
        // Using the drill clears its pressed state, as with the hammer.
        Assert.False(game.Scene.BottomBanner.ZuanPressed);
        AssertBoardFull(game);
    }

    [Fact]
    public void BombClearsTheSquareAroundTheTappedCube()
    {
        Program game = Start.Game();
        game.Run("bomb");
        var square = new List<GameObject>();
        // The 3 by 3 square around (6, 6): rows and columns 5 to 7.
        for (int r = 5; r <= 7; r++)
            for (int c = 5; c <= 7; c++) square.Add(At(game, r, c));
        GameObject outside = At(game, 1, 1);

        game.Run("tap 6 6");

        Assert.All(square, cube => Assert.True(cube == null));
        Assert.False(outside == null);
        Assert.False(game.Scene.BottomBanner.BombPressed);
        AssertBoardFull(game);
    }

    [Fact]
    public void HammerTileModeMovesTheMarkerThenClearsForItsCost()
    {
        Program game = Start.Game();
        int coins = UserManager.GetInstance().Corns;
        game.Run("chui");
        GameObject target = At(game, 3, 5);

        Assert.Contains("marker at 3 5", game.Run("tap 3 5"));
        Assert.False(target == null);
        Assert.Equal(coins, UserManager.GetInstance().Corns);
        // Cells are 80 units wide and the marker sits at a cell's centre: column 5 gives 5 * 80 +
        // 40 = 440 across, row 3 gives 280, at depth -2.
        Assert.Equal(new Vector3(5 * 80 + 40, 3 * 80 + 40, -2), ChuiScript.GetInstance().transform.localPosition);

        // A second tap on the marked cell clears it, charges CHUI_COST_CORNS and ends the mode;
        // the first tap cost nothing.
        game.Run("tap 3 5");
        Assert.True(target == null);
        Assert.Equal(coins - UserManager.GetInstance().CHUI_COST_CORNS, UserManager.GetInstance().Corns);
        Assert.False(Engine(game).ChuiMode);
        AssertBoardFull(game);
    }

    [Fact]
    public void FourInARowMakesARowPowerThatClearsItsRowWhenMatched()
    {
        Program game = Start.Game();
        // Row 0 reads 1, 1, 2, 1, 3 with a 1 at (1, 2). The swap brings that 1 down, making 1, 1,
        // 1, 1, 3: four in a row, which leaves a row power cube at (0, 2).
        Set(game, 0, 0, 1); Set(game, 0, 1, 1); Set(game, 0, 2, 2); Set(game, 0, 3, 1);
        Set(game, 1, 2, 1); Set(game, 2, 2, 3); Set(game, 0, 4, 3); Set(game, 1, 1, 4);
        game.Run("swap 1 2 down");
        GameCube power = Engine(game).cubesScriptReflection[0, 2];
        Assert.True(power.IsPowerCube());
        // The power cube is then matched through ArrangeFire, and every cube of row 0, as it
        // stands after that swap, must be gone.
        string swap = ArrangeFire(game, 0, 2);
        GameObject[] row = Enumerable.Range(0, 9).Select(c => AfterSwap(game, 0, c, 0, 2)).ToArray();

        game.Run(swap);

        Assert.All(row, cube => Assert.True(cube == null));
        AssertBoardFull(game);
    }

    [Fact]
    public void TimePropAddsItsSecondsAsMoves()
    {
        Program game = Start.Game();
        // The time prop turns its seconds into moves: 20 becomes 26.
        Assert.Contains("moves 26", game.Run("time"));
    }

    [Fact]
    public void CoinBulletLandsAndAddsACoin()
    {
        Program game = Start.Game();
        int coins = UserManager.GetInstance().Corns;
        game.Run("coins");
        Assert.Equal(coins + 1, UserManager.GetInstance().Corns);
    }

    [Fact]
    public void HideJewelsButtonHidesWhilePressed()
    {
        Program game = Start.Game();
        Assert.Contains("jewels hidden", game.Run("hide"));
        Assert.False(At(game, 0, 0).activeInHierarchy);
        // While the jewels are hidden, the swap spends no move, so the count stays at 20.
        Assert.Contains("moves 20", game.Run("swap " + game.FindSwap()));
        string shown = game.Run("show");
        Assert.DoesNotContain("jewels hidden", shown);
        Assert.Contains("moves 20", shown);
        Assert.True(At(game, 0, 0).activeInHierarchy);
    }

    // The rules the jobs rest on.

    [Fact]
    public void ChoosingABoosterAgainOrAnotherOneLeavesOnlyTheLastChosen()
    {
        Program game = Start.Game();
        GameBottomBannerView banner = game.Scene.BottomBanner;
        // Choosing the bomb after the hammer drops the hammer. Choosing the bomb again drops it
        // too and turns its button from yellow back to white, so the next tap clears nothing.
        game.Run("hammer");
        game.Run("bomb");
        Assert.False(banner.ChuiPressed);
        Assert.True(banner.BombPressed);
        Assert.Equal(Color.yellow, ((UIWidget)banner.prop3Script).color);
        game.Run("bomb");
        Assert.False(banner.BombPressed);
        Assert.Equal(Color.white, ((UIWidget)banner.prop3Script).color);
        GameObject cube = At(game, 4, 4);
        game.Run("tap 4 4");
        Assert.False(cube == null);
    }

    [Fact]
    public void TileModeStartsWithNoCellPickedAndATapElsewhereMovesTheMarker()
    {
        Program game = Start.Game();
        int coins = UserManager.GetInstance().Corns;
        game.Run("chui");
        GameObject corner = At(game, 0, 0), other = At(game, 2, 2);
        // The first tap only places the marker. A tap on another cell moves it to column 2 instead
        // of clearing, and no coins are taken.
        game.Run("tap 0 0");
        Assert.False(corner == null);
        game.Run("tap 2 2");
        Assert.False(corner == null);
        Assert.False(other == null);
        Assert.Equal(2, Engine(game).ChuiX);
        Assert.Equal(coins, UserManager.GetInstance().Corns);
        // Row 9 lies outside the nine rows, 0 to 8.
        Assert.Contains("error: no tile", game.Run("tap 9 0"));
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(1)]
    [InlineData(5)]
    public void EachPowerClearsItsCellsWhenMatched(int power)
    {
        Program game = Start.Game();
        GameCube cube = Engine(game).cubesScriptReflection[4, 2];
        int type = cube.GetCubeType();
        cube.ChangeToPowerCube(power);
        cube.PowerFruitsLiveOneStepFlag = true;
        string swap = ArrangeFire(game, 4, 2);
        var expected = new List<GameObject>();
        for (int r = 0; r < 9; r++)
            for (int c = 0; c < 9; c++)
            {
                // Expected cells by kind: 2 clears row 4, 3 clears column 2, 1 clears the 3 by 3
                // square round (4, 2), and any other kind, here 5, clears the cubes of the power
                // cube's colour in rows 0 to 3. Each cell is mapped through AfterSwap, since the
                // swap moves two cubes before the power fires.
                bool hit = power == 2 ? r == 4 : power == 3 ? c == 2 : power == 1 ? System.Math.Abs(r - 4) <= 1 && System.Math.Abs(c - 2) <= 1
                    : Engine(game).cubesScriptReflection[r, c].GetCubeType() == type && r < 4;
                if (hit) expected.Add(AfterSwap(game, r, c, 4, 2));
            }

        game.Run(swap);

        Assert.All(expected, o => Assert.True(o == null));
        AssertBoardFull(game);
    }

    [Fact]
    public void ClearingAColourThreeJewelSendsACoin()
    {
        Program game = Start.Game();
        int coins = UserManager.GetInstance().Corns;
        // Clearing a cube of colour 3, even with the hammer, must add exactly one coin.
        Set(game, 4, 4, 3);
        game.Run("hammer");
        game.Run("tap 4 4");
        Assert.Equal(coins + 1, UserManager.GetInstance().Corns);
    }

    [Fact]
    public void ShakeReturnsTheBoardToWhereItWas()
    {
        Program game = Start.Game();
        Transform panel = Engine(game)._gamePanel.transform;
        panel.localPosition = new Vector3(12, 0, 0);
        // The board is offset to x = 12 first, so the shake must return to that offset, not to
        // zero.
        Engine(game).Shake(5);
        game.RunFrames(3);
        Assert.NotEqual(12f, panel.localPosition.x);
        game.RunFrames(30);
        // After 3 frames the panel is away from 12; 30 frames later it is back.
        Assert.Equal(12f, panel.localPosition.x);
    }
}
