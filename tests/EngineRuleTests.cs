/*
 * Sets up lines next to obstacles on chosen stages and checks what the engine does: hits on
 * obstacles, breaking and spreading of spread ice, the bullet that makes a power cube, carriages,
 * windmills, drifting bottles, washers and the random fruit pick. ArrangeLine builds each line so
 * that one known swap makes it. SetPlain only recolours ordinary cubes inside the board, so the
 * stage's obstacles stay where the stage put them. Most tests first assert that the obstacle they
 * use sits at the expected cell.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Engine rules under the obstacles and power cubes: a line hits an obstacle on any side of it,
/// a line on spread ice goes through its ice, a spread ice source spreads after moves that break no
/// spread ice, a power cube is made by the bullet that flies to it.
/// </summary>
public class EngineRuleTests
{
    static GameCube At(Program game, int r, int c) { return game.Scene.Engine.cubesScriptReflection[r, c]; }

    static void Set(Program game, int r, int c, int type)
    {
        GameCube cube = At(game, r, c);
        cube.SetCubeType(type);
        game.Scene.Engine.NotifyCubeTypeChangedNoCheck(r, c, type, cube);
    }

    /// <summary>
    /// Plain means a colour type up to 7 that can be dragged; anything else is treated as an
    /// obstacle and left alone.
    /// </summary>
    static bool Plain(GameCube cube) { return cube != null && cube.GetCubeType() <= 7 && !cube.IsNonDraggableCube(); }

    static void SetPlain(Program game, int r, int c, int type)
    {
        GameEngine engine = game.Scene.Engine;
        if (r >= 0 && r < engine.row && c >= 0 && c < engine.colum && Plain(At(game, r, c))) Set(game, r, c, type);
    }

    /// <summary>
    /// Colours the cells so that the swap it returns brings the cube at (from, c + 2) into row r and makes a
    /// line of colour t at (r, c .. c + 2) and no other line; from is r - 1 or r + 1. Obstacles are left as they are.
    /// </summary>
    static string ArrangeLine(Program game, int r, int c, int from, int t = 1)
    {
        // With t = 1, o = 2 and p = 3. ArrangeLine(game, 4, 3, 3) sets row 4 to 3, 1, 1, 2, 3 over
        // columns 2 to 6, row 3 to 2, 3, 1, 3 from column 3, row 5 to 3, 2, 3 and (2, 5) to 3.
        // Swap 3 5 up then gives row 4 as 3, 1, 1, 1, 3, and row 3 becomes 2, 3, 2, 3.
        int o = t % 5 + 1, p = o % 5 + 1;
        SetPlain(game, r, c - 1, p); SetPlain(game, r, c, t); SetPlain(game, r, c + 1, t); SetPlain(game, r, c + 2, o); SetPlain(game, r, c + 3, p);
        SetPlain(game, from, c, o); SetPlain(game, from, c + 1, p); SetPlain(game, from, c + 2, t); SetPlain(game, from, c + 3, p);
        SetPlain(game, r + r - from, c, p); SetPlain(game, r + r - from, c + 1, o); SetPlain(game, r + r - from, c + 2, p); SetPlain(game, from + from - r, c + 2, p);
        // A smaller from row means "up": up raises the row index and down lowers it.
        return "swap " + from + " " + (c + 2) + (from < r ? " up" : " down");
    }

    [Fact]
    public void ALineRightUnderAnObstacleHitsIt()
    {
        Program game = Start.Game(stage: 5);
        GameCube mushroom = At(game, 5, 4);
        // The obstacle is type 9 before the move. A line in row 4 over columns 3 to 5 sits next to
        // it, and one hit takes it to 8.
        Assert.Equal(9, mushroom.GetCubeType());

        game.Run(ArrangeLine(game, 4, 3, 3));

        Assert.Equal(8, mushroom.GetCubeType());
    }

    [Fact]
    public void ALineOnSpreadIceBreaksTheIceWhichSpreadsToAnotherCube()
    {
        Program game = Start.Game(stage: 17);
        GameEngine engine = game.Scene.Engine;
        GameCube iced = At(game, 4, 4);
        Assert.True(iced.IsMuskSpreadIce());
        // The iced cube is recoloured to 1 so that it joins the line. It must survive with its ice
        // gone, and one other cube must now be iced.
        Set(game, 4, 4, 1);

        game.Run(ArrangeLine(game, 4, 3, 3));

        Assert.False(iced == null);
        Assert.False(iced.IsMuskSpreadIce());
        Assert.True(engine.SpreadIceDestroyed);
        Assert.Equal(1, engine.CubeSpreadIceNum());
    }

    [Fact]
    public void ASpreadIceSourceFillsOnMovesThatBreakNoSpreadIceAndSpreadsWhenFull()
    {
        Program game = Start.Game(stage: 16);
        GameEngine engine = game.Scene.Engine;
        GameCube source = At(game, 7, 4);
        Assert.Equal(0, source.SpreadIceSourceLevel);

        // A line in row 1 breaks no spread ice, so the level goes from 0 to 1. Set to 2, the next
        // such move spreads ice to one cube and the level goes back to 0.
        game.Run(ArrangeLine(game, 1, 3, 2));
        Assert.Equal(1, source.SpreadIceSourceLevel);
        Assert.Equal(0, engine.CubeSpreadIceNum());

        source.SpreadIceSourceLevel = 2;
        game.Run(ArrangeLine(game, 1, 3, 2));
        Assert.Equal(0, source.SpreadIceSourceLevel);
        Assert.Equal(1, engine.CubeSpreadIceNum());

        source.SpreadIceSourceLevel = 2;
        // Icing (1, 4), which lies in the next line, makes that move break spread ice, and the
        // source stays at level 2.
        At(game, 1, 4).EnableMuskSpreadIce();
        Set(game, 1, 4, 1);
        game.Run(ArrangeLine(game, 1, 3, 2));
        Assert.True(engine.SpreadIceDestroyed);
        Assert.Equal(2, source.SpreadIceSourceLevel);
    }

    /// <summary>Looks at the board each frame: whether a power bullet flew while its cube had no power yet.</summary>
    class PowerFlightProbe : MonoBehaviour
    {
        public GameCube Target;
        public bool SawFlight, BulletOnPowerPanel;

        void Update()
        {
            GameObject bullet = GameObject.Find("cubePowerGenBullet(Clone)");
            // Only frames where the bullet exists and the target has no power yet count; the last
            // such frame sets both flags.
            if (bullet == null || Target.IsPowerCube()) return;
            SawFlight = GameEngine.GetInstance().HavePowerFlying();
            BulletOnPowerPanel = bullet.transform.parent == GameEngine.GetInstance()._powerPanel.transform;
        }
    }

    [Fact]
    public void FourInARowSendsABulletThatMakesThePowerCubeWhenItLands()
    {
        Program game = Start.Game();
        Set(game, 0, 0, 1); Set(game, 0, 1, 1); Set(game, 0, 2, 2); Set(game, 0, 3, 1);
        Set(game, 1, 2, 1); Set(game, 2, 2, 3); Set(game, 0, 4, 3); Set(game, 1, 1, 4);
        GameCube kept = At(game, 1, 2);
        // A component on its own object gets Update every frame while game.Run plays the swap, and
        // it is destroyed once the swap is done.
        PowerFlightProbe probe = new GameObject("probe").AddComponent<PowerFlightProbe>();
        probe.Target = kept;

        game.Run("swap 1 2 down");
        Object.Destroy(probe.gameObject);

        Assert.True(probe.SawFlight && probe.BulletOnPowerPanel);
        // The same object that was at (1, 2) now stands at (0, 2), and after the flight it is a
        // power cube that clears its row.
        Assert.Same(kept, At(game, 0, 2));
        Assert.True(kept.IsPowerCube() && kept.PowerDestroyRow);
        Assert.Null(GameObject.Find("cubePowerGenBullet(Clone)"));
        Assert.False(game.Scene.Engine.HavePowerFlying());
    }
    [Fact]
    public void ACarriageHitByALineClearsALineFromItself()
    {
        Program game = Start.Game(stage: 15);
        GameEngine engine = game.Scene.Engine;
        GameCube carriage = At(game, 6, 6);
        Assert.True(carriage.IsCarriageCube());
        // The line forms in row 7 over columns 5 to 7, next to the carriage at (6, 6), brought in
        // from row 8. The four ways are row 6 on each side of the carriage, the single cell (8,
        // 6), and column 6 from row 0 to 5.
        string swap = ArrangeLine(game, 7, 5, 8);
        GameObject[][] ways = {
            Enumerable.Range(0, 6).Select(c => At(game, 6, c).gameObject).ToArray(),
            Enumerable.Range(7, 2).Select(c => At(game, 6, c).gameObject).ToArray(),
            new[] { At(game, 8, 6).gameObject },
            Enumerable.Range(0, 6).Select(r => At(game, r, 6).gameObject).ToArray() };

        game.Run(swap);

        Assert.False(carriage == null);
        Assert.Contains(ways, way => way.All(cube => cube == null));
        // At least one way must be cleared whole, and no way of more than one cell may be cleared
        // only in part.
        Assert.DoesNotContain(ways, way => way.Any(cube => cube == null) && !way.All(cube => cube == null) && way.Length > 1);
    }

    [Fact]
    public void AWindmillLightsTheSectionOfTheLineColourBesideIt()
    {
        Program game = Start.Game(stage: 16);
        GameCube windmill = At(game, 4, 6);
        UISprite section = windmill.transform.Find("WindmillWrapper/WindmillSec2").GetComponent<UISprite>();
        UISprite other = windmill.transform.Find("WindmillWrapper/WindmillSec6").GetComponent<UISprite>();

        // A line of colour 1 in row 3, columns 5 to 7, lies next to the windmill at (4, 6):
        // section 2 must light fully, section 6 must stay dark, and the windmill stays.
        game.Run(ArrangeLine(game, 3, 5, 2, t: 1));

        Assert.Equal(1f, section.alpha);
        Assert.Equal(0f, other.alpha);
        Assert.False(windmill == null);
    }

    [Fact]
    public void ADriftingBottleFillsInThreeMovesBesideItAndBreaks()
    {
        Program game = Start.Game(stage: 16);
        GameCube bottle = At(game, 2, 2);
        Assert.True(bottle.IsDriftingBottleCube());
        // Each of three moves makes a line in row 2 over columns 3 to 5, beside the bottle at (2,
        // 2). The bottle lasts through the first two and is gone after the third, with no bottle
        // left anywhere.
        for (int move = 1; move <= 3; move++)
        {
            Assert.False(bottle == null);
            game.Run(ArrangeLine(game, 2, 3, 3));
        }
        Assert.True(bottle == null);
        Assert.DoesNotContain(game.Scene.Engine.cubesScriptReflection.Cast<GameCube>(), c => c != null && c.IsDriftingBottleCube());
    }

    [Fact]
    public void AWasherThrowsMudOnTheThirdMoveThatHitsIt()
    {
        Program game = Start.Game(stage: 16);
        GameEngine engine = game.Scene.Engine;
        StageManager stage = StageManager.GetInstance();
        // Counts the cells with background mud. It must be zero before each of three lines in row
        // 5, columns 1 to 3, and between one and three after the third.
        System.Func<int> mud = () => Enumerable.Range(0, engine.row).Sum(r => Enumerable.Range(0, engine.colum).Count(c => stage.BackgroundMudAll(r, c)));
        for (int move = 1; move <= 3; move++)
        {
            Assert.Equal(0, mud());
            game.Run(ArrangeLine(game, 5, 1, 6));
        }
        Assert.InRange(mud(), 1, 3);
    }

    [Fact]
    public void RandomFruitIsPickedOnABoardOfFewerThanTenRows()
    {
        GameEngine engine = Start.Game().Scene.Engine;
        // A hundred draws, each of which must return a fruit in one of the board's rows.
        for (int i = 0; i < 100; i++)
        {
            int r, c;
            Assert.NotNull(engine.GetARandomFruit(out r, out c));
            Assert.InRange(r, 0, engine.row - 1);
        }
    }
}
