/*
 * Answers, for one cell of the stage grid, whether it holds a given background code, reading
 * _stageAsData with x bounded by row and y by colum. Every method returns false for a coordinate
 * outside the grid before indexing, so callers can probe neighbours without their own range
 * checks. Each method tests one fixed code, except BackgroundBlackHoleAll, which accepts any of
 * the black hole codes.
 */
using UnityEngine;

public partial class StageManager {
    /// <summary>
    /// Checks code 870. BackgroundBlackHole2 to 9 go on with 871 to 878, one code per method, so a
    /// cell matches at most one of the nine.
    /// </summary>
    public bool BackgroundBlackHole1(int x, int y)
    {
        // With row 9, an x of 9 or -1 returns false here instead of throwing
        // IndexOutOfRangeException.
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 870;
    }

    public bool BackgroundBlackHole2(int x, int y)
    {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 871;
    }


    public bool BackgroundBlackHole3(int x, int y)
    {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 872;
    }

    public bool BackgroundBlackHole4(int x, int y)
    {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 873;
    }

    public bool BackgroundBlackHole5(int x, int y)
    {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 874;
    }


    public bool BackgroundBlackHole6(int x, int y)
    {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 875;
    }

    public bool BackgroundBlackHole7(int x, int y)
    {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 876;
    }


    public bool BackgroundBlackHole8(int x, int y)
    {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 877;
    }


    public bool BackgroundBlackHole9(int x, int y)
    {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 878;
    }

    /// <summary>
    /// Code 868 lies outside the numbered range, so this never matches a cell that one of
    /// BackgroundBlackHole1 to 9 matches.
    /// </summary>
    public bool BackgroundBlackHole(int x, int y)
    {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 868;
    }

    public bool BackgroundBlackHoleAll(int x, int y)
    {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        // Accepts 868 and 870 to 878, the ten codes of the methods above. 869 is not among them.
        return _stageAsData[x, y] == 868 || _stageAsData[x, y] == 870 || _stageAsData[x, y] == 871
            || _stageAsData[x, y] == 872 || _stageAsData[x, y] == 873 || _stageAsData[x, y] == 874
            ||  _stageAsData[x, y] == 875 || _stageAsData[x, y] == 876
            || _stageAsData[x, y] == 877 || _stageAsData[x, y] == 878;
    }



    /// <summary>
    /// Each check from here on tests a single code from 947 to 965.
    /// </summary>
    public bool BackgroundTwoLight(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 947;
    }

    /// <summary>
    /// Sail boat, darts and the checks below have no combined method like BackgroundBlackHoleAll,
    /// so a caller needing several must call each one.
    /// </summary>
    public bool BackgroundSailBoat(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 949;
    }

    public bool BackgroundDarts(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 950;
    }

    /// <summary>
    /// CrossBow (951) and CrossBowReady (952) are separate codes, so one cell answers true to at
    /// most one of the two.
    /// </summary>
    public bool BackgroundCrossBow(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 951;
    }

    public bool BackgroundCrossBowReady(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 952;
    }

    public bool BackgroundCarriage(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 953;
    }

    public bool BackgroundSpreadIceSource(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 954;
    }

    /// <summary>
    /// The three ice heart checks use 956 to 958 as separate codes, and none of them accepts
    /// another's value.
    /// </summary>
    public bool BackgroundIceHeart1(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 956;
    }

    public bool BackgroundIceHeart2(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 957;
    }

    public bool BackgroundIceHeart3(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 958;
    }

    /// <summary>
    /// Tests 959. Like each method in this file, it reads only the cell passed and never its
    /// neighbours.
    /// </summary>
    public bool BackgroundAX(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 959;
    }

    public bool BackgroundDriftingBottle(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 960;
    }

    /// <summary>
    /// Spider and SpiderNet test 961 and 962, and a cell holds one value, so it can't be both.
    /// </summary>
    public bool BackgroundSpider(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 961;
    }

    public bool BackgroundSpiderNet(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 962;
    }

    /// <summary>
    /// The three snow monster checks use 963 to 965 and are read one at a time, like the ice
    /// hearts.
    /// </summary>
    public bool BackgroundSnowMonster1(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 963;
    }

    public bool BackgroundSnowMonster2(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 964;
    }

    public bool BackgroundSnowMonster3(int x, int y) {
        if (x < 0 || x >= row) return false;
        if (y < 0 || y >= colum) return false;

        return _stageAsData[x, y] == 965;
    }
}
