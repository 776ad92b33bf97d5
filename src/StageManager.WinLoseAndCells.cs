/*
 * Answers yes/no questions about single cells of the stage grid, writes new cell codes into it,
 * and decides when a level is won or lost. Every cell helper checks x against row and y against
 * colum before touching _stageAsData, so out-of-range coordinates read as false and writes to them
 * do nothing. The lose checks ask the GameEngine singleton about splashing, flying powers, moving
 * cubes and game time, return false while any of these blocks, and otherwise report a loss when
 * the move count is at or below zero. The victory checks compare gather counts with up to four
 * enabled targets, or a boss counter, depending on the stage mode. Gather-type lookups read
 * straight through to the StageData singleton.
 */
using UnityEngine;

public partial class StageManager
{
    /// <summary>
    /// True only for an in-range cell holding code 20, the value SetBackgroundMud3 writes. The
    /// &amp;&amp; chain short-circuits, so the array is never indexed with an out-of-range x or y.
    /// </summary>
    public bool BackgroundMud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 20;
    }

    /// <summary>
    /// Same shape as BackgroundMud3, but for code 21, the value SetBackgroundMud4 writes.
    /// </summary>
    public bool BackgroundMud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 21;
    }

    /// <summary>
    /// Setters here share one pattern: they silently ignore x outside [0, row) and y outside [0,
    /// colum), then overwrite the cell code. Mud1 through Mud4 write 18 through 21. On a 9-by-9
    /// grid, SetBackgroundMud1(2, 3) stores 18 at [2, 3], while SetBackgroundMud1(9, 3) changes
    /// nothing.
    /// </summary>
    public void SetBackgroundMud1(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 18;
    }

    public void SetBackgroundMud2(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 19;
    }

    public void SetBackgroundMud3(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 20;
    }

    public void SetBackgroundMud4(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 21;
    }

    /// <summary>
    /// Returns the extra value of the first gather slot, checked in the order 1 to 4, whose type is
    /// 35. It returns -1 when no slot matches. If several slots hold 35 the lowest-numbered one
    /// wins; for example, slot types (12, 35, 35, 0) return GetGatherTypeEx(2).
    /// </summary>
    public int GetGatherBirdStartType()
    {
        // The bird check comes first, so a stage whose slots hold 35 still returns -1 when
        // IsGatherBird is false.
        if (!this.IsGatherBird())
        {
            return -1;
        }

        if (StageData.GetInstance().GetGatherType(1) == 35)
        {
            return StageData.GetInstance().GetGatherTypeEx(1);
        }
        if (StageData.GetInstance().GetGatherType(2) == 35)
        {
            return StageData.GetInstance().GetGatherTypeEx(2);
        }
        if (StageData.GetInstance().GetGatherType(3) == 35)
        {
            return StageData.GetInstance().GetGatherTypeEx(3);
        }
        if (StageData.GetInstance().GetGatherType(4) == 35)
        {
            return StageData.GetInstance().GetGatherTypeEx(4);
        }
        return -1;
    }

    /// <summary>
    /// Plain pass-through to the StageData singleton; the slot index is not range-checked here.
    /// </summary>
    public int GetGatherType(int i)
    {
        return StageData.GetInstance().GetGatherType(i);
    }

    /// <summary>
    /// Golden cells use code 2, the value SetBackgroundGold writes.
    /// </summary>
    public bool BackgroundGolden(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 2;
    }

    /// <summary>
    /// Unlike the plain setters, this one also calls AddGatherType(879) after writing, so it is not
    /// a pure cell write. Calling it again on a cell that is already gold still calls AddGatherType
    /// again.
    /// </summary>
    public void SetBackgroundGold(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        // The cell is written before AddGatherType runs, so BackgroundGolden already returns true
        // for this cell by the time the gather type is added.
        this._stageAsData[x, y] = 2;
        this.AddGatherType(879);
    }

    /// <summary>
    /// Reports checkLoseFlag, which nothing in this file assigns.
    /// </summary>
    public bool IsPendingCheckLose()
    {
        return this.checkLoseFlag;
    }

    /// <summary>
    /// Returns true only when no blocking activity is reported and moves are at or below zero. A
    /// false result can simply mean the board is still busy, so it is not a final "not lost".
    /// </summary>
    public bool CheckLose()
    {
        // debugLog is a local constant false, so the Debug.Log branches run only if this line is
        // edited to true.
        bool debugLog = false;
        if (GameEngine.GetInstance().Splashing)
        {
            if (debugLog)
            {
                Debug.Log("CheckLose    Splashing   return");
            }
            return false;
        }
        // Each guard returns false as soon as its activity is reported. Their order only changes
        // which debug message would print, never the result.
        if (GameEngine.GetInstance().HavePowerFlying())
        {
            if (debugLog)
            {
                Debug.Log("CheckLose    Splashing   HavePowerFlying");
            }
            return false;
        }
        // This method asks HaveMovingCubesExBug, whereas CheckLoseDo asks HaveMovingCubes. Only
        // this method also waits for gather and trap bullets.
        if (GameEngine.GetInstance().HaveMovingCubesExBug())
        {
            if (debugLog)
            {
                Debug.Log("CheckLose    Splashing   HaveMovingCubesExBug");
            }
            return false;
        }
        if (GameEngine.GetInstance().HaveGatherBulletFlying())
        {
            if (debugLog)
            {
                Debug.Log("CheckLose    Splashing   HaveGatherBulletFlying");
            }
            return false;
        }
        if (GameEngine.GetInstance().TrapBulletFlying)
        {
            return false;
        }
        // When GameTimePlaying is false no loss is reported here, whatever the move count.
        if (!GameEngine.GetInstance().GameTimePlaying())
        {
            if (debugLog)
            {
                Debug.Log("CheckLose    Splashing   GameTimePlaying");
            }
            return false;
        }
        // If both counters are negative the method short-circuits to false, so such a stage never
        // loses through this check. Traces: moves -1 and orig -1 give false; moves -1 and orig 5
        // fall through, and -1 <= 0 gives true; moves 0 and orig 20 give true; moves 3 give false.
        if (this._stageMoves < 0 && this._stageOrigMoves < 0)
        {
            if (debugLog)
            {
                Debug.Log("CheckLose    Splashing   _stageOrigMoves<0");
            }
            return false;
        }
        if (debugLog)
        {
            Debug.Log("CheckLose       _stageMoves>0");
        }
        // As in CheckLoseDo, the moves used up is a loss once the board is idle.
        return this._stageMoves <= 0;
    }

    /// <summary>
    /// Shorter variant of CheckLose. It keeps the same splash, power and game-time guards but uses
    /// plain HaveMovingCubes instead of the ExBug check. It has no bullet guards and no
    /// _stageOrigMoves exception, so moves of -1 count as a loss once the guards pass.
    /// </summary>
    public bool CheckLoseDo()
    {
        // The same disabled logging switch as in CheckLose.
        bool debugLog = false;
        if (GameEngine.GetInstance().Splashing)
        {
            if (debugLog)
            {
                Debug.Log("CheckLoseDo    Splashing");
            }
            return false;
        }
        if (GameEngine.GetInstance().HavePowerFlying())
        {
            if (debugLog)
            {
                Debug.Log("CheckLoseDo    HavePowerFlying");
            }
            return false;
        }
        if (GameEngine.GetInstance().HaveMovingCubes())
        {
            if (debugLog)
            {
                Debug.Log("CheckLoseDo    HavePowerFlying");
            }
            return false;
        }
        if (!GameEngine.GetInstance().GameTimePlaying())
        {
            if (debugLog)
            {
                Debug.Log("CheckLoseDo    HavePowerFlying");
            }
            return false;
        }
        if (this._stageMoves <= 0)
        {
            if (debugLog)
            {
                Debug.Log("CheckLoseDo    TRUE");
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks the four gather slots with no mode or animation guard. Each enabled slot must have a
    /// count at least equal to its target, and disabled slots are ignored, so with no slot enabled
    /// it returns true. Example: slot 1 enabled at 7 of 10 returns false at the first test, even if
    /// every other slot is met.
    /// </summary>
    public bool IsVictory()
    {
        if (this._gatherTarget1Enabled && this.GetGatherNum(1) < this.GetGatherTarget(1))
        {
            return false;
        }

        if (this._gatherTarget2Enabled && this.GetGatherNum(2) < this.GetGatherTarget(2))
        {
            return false;
        }

        if (this._gatherTarget3Enabled && this.GetGatherNum(3) < this.GetGatherTarget(3))
        {
            return false;
        }

        if (this._gatherTarget4Enabled && this.GetGatherNum(4) < this.GetGatherTarget(4))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Mode-aware victory test that first waits for splashing to end. Mode 3 wins by the four-slot
    /// rule. Mode 13 wins when _bossCubeNum reaches BossTarget, so 5 against 5 is a win. Any other
    /// mode, and mode 13 below its target, falls through to false.
    /// </summary>
    public bool CheckVictory()
    {
        if (GameEngine.GetInstance().Splashing)
        {
            return false;
        }
        switch (this._stageMode)
        {
            // These four tests repeat IsVictory inline rather than calling it, so a change to the
            // win rule has to be made in both places to keep them in agreement.
            case 3:
                if (this._gatherTarget1Enabled && this.GetGatherNum(1) < this.GetGatherTarget(1))
                {
                    return false;
                }
                if (this._gatherTarget2Enabled && this.GetGatherNum(2) < this.GetGatherTarget(2))
                {
                    return false;
                }
                if (this._gatherTarget3Enabled && this.GetGatherNum(3) < this.GetGatherTarget(3))
                {
                    return false;
                }
                if (this._gatherTarget4Enabled && this.GetGatherNum(4) < this.GetGatherTarget(4))
                {
                    return false;
                }
                return true;
            case 13:
                if (this._bossCubeNum >= this.BossTarget)
                {
                    return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Clears a cell to code 0 and then asks GameTopBannerView to refresh its target display.
    /// Unlike the other setters here, it touches UI and relies on that view's singleton being
    /// available.
    /// </summary>
    public void SetBackgroundBlank(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 0;
        GameTopBannerView.GetInstance().UpdateTargetObj();
    }

    /// <summary>
    /// Matches codes 3 through 7, exactly the five values that BackgroundBlockChain1 to
    /// BackgroundBlockChain5 test one at a time.
    /// </summary>
    public bool BackgroundBlockChainAll(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && (this._stageAsData[x, y] == 3 || this._stageAsData[x, y] == 4 || this._stageAsData[x, y] == 5 || this._stageAsData[x, y] == 6 || this._stageAsData[x, y] == 7);
    }

    /// <summary>
    /// Treats three codes as blank: 0, 13 and 22. Because 13 and 22 also have their own predicates
    /// below, a cell holding 22 answers true both here and in BackgroundBlockBlankTrappedFruit.
    /// </summary>
    public bool BackgroundBlockBlank(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && (this._stageAsData[x, y] == 0 || this._stageAsData[x, y] == 13 || this._stageAsData[x, y] == 22);
    }

    /// <summary>
    /// Code 22 alone; BackgroundBlockBlank also counts this code as blank.
    /// </summary>
    public bool BackgroundBlockBlankTrappedFruit(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 22;
    }

    /// <summary>
    /// Code 23 is not among the blank codes, so a cell holding it does not answer true in
    /// BackgroundBlockBlank.
    /// </summary>
    public bool BackgroundBlockTrappedInMudFruit(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 23;
    }

    /// <summary>
    /// Code 13 alone, a narrower test than BackgroundBlockBlank, which also accepts it.
    /// </summary>
    public bool BackgroundBlockBlankNoCube(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 13;
    }

    public bool BackgroundBlockChain1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 3;
    }

    /// <summary>
    /// The chain setters write 3 to 7, mirroring the chain predicates. Like the mud setters, they
    /// neither call AddGatherType nor refresh the banner.
    /// </summary>
    public void SetBackgroundChain1(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 3;
    }

    public bool BackgroundBlockChain2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 4;
    }

    public void SetBackgroundChain2(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 4;
    }

    public bool BackgroundBlockChain3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 5;
    }

    public void SetBackgroundChain3(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 5;
    }

    public bool BackgroundBlockChain4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 6;
    }

    public void SetBackgroundChain4(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 6;
    }

    public bool BackgroundBlockChain5(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 7;
    }

    public void SetBackgroundChain5(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 7;
    }

    /// <summary>
    /// Enemy codes run in level order: Enemy1 is 24, Enemy2 is 25 and Enemy3 is 26.
    /// </summary>
    public bool BackgroundBlockEnemy3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 26;
    }

    public bool BackgroundBlockEnemy2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 25;
    }

    public bool BackgroundBlockEnemy1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 24;
    }

    /// <summary>
    /// Accepts the three enemy codes 24 to 26 plus the twelve codes 623 to 634, fifteen values in
    /// all. Any code outside that list, including 27 or 622, returns false.
    /// </summary>
    public bool BackgroundBlockEnemyAll(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && (this._stageAsData[x, y] == 24 || this._stageAsData[x, y] == 25 || this._stageAsData[x, y] == 26 || this._stageAsData[x, y] == 623 || this._stageAsData[x, y] == 624 || this._stageAsData[x, y] == 625 || this._stageAsData[x, y] == 626 || this._stageAsData[x, y] == 627 || this._stageAsData[x, y] == 628 || this._stageAsData[x, y] == 629 || this._stageAsData[x, y] == 630 || this._stageAsData[x, y] == 631 || this._stageAsData[x, y] == 632 || this._stageAsData[x, y] == 633 || this._stageAsData[x, y] == 634);
    }

    /// <summary>
    /// No-cube mud levels 1 to 4 map to codes 14 to 17, which lie between blank-no-cube 13 and the
    /// mud setter codes 18 to 21.
    /// </summary>
    public bool BackgroundBlankNoCubeMud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 14;
    }

    public bool BackgroundBlankNoCubeMud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 15;
    }

    public bool BackgroundBlankNoCubeMud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 16;
    }

    public bool BackgroundBlankNoCubeMud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 17;
    }

    /// <summary>
    /// Code 27, just below the bug mud range 28 to 31 that follows.
    /// </summary>
    public bool BackgroundBlankFruitBug(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 27;
    }

    /// <summary>
    /// Bug chain levels 1 to 5 use codes 212 to 216, well away from the plain chain codes 3 to 7.
    /// </summary>
    public bool BackgroundBugChain1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 212;
    }

    public bool BackgroundBugChain2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 213;
    }

    public bool BackgroundBugChain3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 214;
    }

    public bool BackgroundBugChain4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 215;
    }

    public bool BackgroundBugChain5(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 216;
    }

    /// <summary>
    /// Bug mud levels 1 to 4 use codes 28 to 31.
    /// </summary>
    public bool BackgroundBugMud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 28;
    }

    public bool BackgroundBugMud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 29;
    }

    public bool BackgroundBugMud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 30;
    }

    public bool BackgroundBugMud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 31;
    }

    /// <summary>
    /// Egg level 1 is code 32.
    /// </summary>
    public bool BackgroundBlockEgg1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 32;
    }

    /// <summary>
    /// Mushroom-with-mud codes run from 39 to 58 by the rule 39 + (mushroom - 1) * 4 + (mud - 1).
    /// For example, Mushroom3Mud2 gives 39 + 8 + 1 = 48, and Mushroom5Mud4 gives 39 + 16 + 3 = 58.
    /// </summary>
    public bool BackgroundBlankMushroom1Mud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 39;
    }

    public bool BackgroundBlankMushroom1Mud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 40;
    }

    public bool BackgroundBlankMushroom1Mud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 41;
    }

    public bool BackgroundBlankMushroom1Mud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 42;
    }

    public bool BackgroundBlankMushroom2Mud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 43;
    }

    public bool BackgroundBlankMushroom2Mud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 44;
    }

    public bool BackgroundBlankMushroom2Mud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 45;
    }

    public bool BackgroundBlankMushroom2Mud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 46;
    }

    public bool BackgroundBlankMushroom3Mud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 47;
    }

    public bool BackgroundBlankMushroom3Mud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 48;
    }

    public bool BackgroundBlankMushroom3Mud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 49;
    }

    public bool BackgroundBlankMushroom3Mud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 50;
    }

    public bool BackgroundBlankMushroom4Mud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 51;
    }

    public bool BackgroundBlankMushroom4Mud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 52;
    }

    public bool BackgroundBlankMushroom4Mud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 53;
    }

    public bool BackgroundBlankMushroom4Mud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 54;
    }

    public bool BackgroundBlankMushroom5Mud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 55;
    }

    public bool BackgroundBlankMushroom5Mud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 56;
    }

    public bool BackgroundBlankMushroom5Mud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 57;
    }

    public bool BackgroundBlankMushroom5Mud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 58;
    }

    /// <summary>
    /// Flower levels 1 to 3 are codes 36 to 38, which fall between the egg code and the mushroom
    /// range.
    /// </summary>
    public bool BackgroundFlower1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 36;
    }

    public bool BackgroundFlower2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 37;
    }

    public bool BackgroundFlower3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 38;
    }

    /// <summary>
    /// Pumpkin levels 1 to 4 are codes 60 to 63. Each has a setter that writes the same code the
    /// predicate tests, so a set followed by a check on an in-range cell returns true.
    /// </summary>
    public bool BackgroundPumpkin1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 60;
    }

    public void SetBackgroundPumpkin1(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 60;
    }

    public bool BackgroundPumpkin2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 61;
    }

    public void SetBackgroundPumpkin2(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 61;
    }

    public bool BackgroundPumpkin3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 62;
    }

    public void SetBackgroundPumpkin3(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 62;
    }

    public bool BackgroundPumpkin4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 63;
    }

    public void SetBackgroundPumpkin4(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return;
        }
        if (y < 0 || y >= this.colum)
        {
            return;
        }
        this._stageAsData[x, y] = 63;
    }

    /// <summary>
    /// Chain-with-mud codes run from 66 to 85 by the rule 66 + (chain - 1) * 4 + (mud - 1). For
    /// example, Chain4Mud3 gives 66 + 12 + 2 = 80.
    /// </summary>
    public bool BackgroundChain1Mud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 66;
    }

    public bool BackgroundChain1Mud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 67;
    }

    public bool BackgroundChain1Mud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 68;
    }

    public bool BackgroundChain1Mud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 69;
    }

    public bool BackgroundChain2Mud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 70;
    }

    public bool BackgroundChain2Mud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 71;
    }

    public bool BackgroundChain2Mud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 72;
    }

    public bool BackgroundChain2Mud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 73;
    }

    public bool BackgroundChain3Mud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 74;
    }

    public bool BackgroundChain3Mud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 75;
    }

    public bool BackgroundChain3Mud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 76;
    }

    public bool BackgroundChain3Mud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 77;
    }

    public bool BackgroundChain4Mud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 78;
    }

    public bool BackgroundChain4Mud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 79;
    }

    public bool BackgroundChain4Mud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 80;
    }

    public bool BackgroundChain4Mud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 81;
    }

    public bool BackgroundChain5Mud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 82;
    }

    public bool BackgroundChain5Mud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 83;
    }

    public bool BackgroundChain5Mud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 84;
    }

    public bool BackgroundChain5Mud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 85;
    }

    /// <summary>
    /// Honey is code 86, and honey pot levels 1 to 3 follow at 87 to 89.
    /// </summary>
    public bool BackgroundHoney(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 86;
    }

    public bool BackgroundHoneyPot1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 87;
    }

    public bool BackgroundHoneyPot2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 88;
    }

    public bool BackgroundHoneyPot3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 89;
    }

    /// <summary>
    /// Cloud chain levels 1 to 3 are codes 90 to 92.
    /// </summary>
    public bool BackgroundCloudChain1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 90;
    }

    public bool BackgroundCloudChain2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 91;
    }

    public bool BackgroundCloudChain3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 92;
    }

    /// <summary>
    /// Cloud wall levels 1 to 3 are codes 96 to 98.
    /// </summary>
    public bool BackgroundCloudWall1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 96;
    }

    public bool BackgroundCloudWall2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 97;
    }

    public bool BackgroundCloudWall3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 98;
    }

    /// <summary>
    /// Gives the same result as testing BackgroundCloudWall1, 2 or 3, but written with early
    /// returns instead of one &amp;&amp; chain. Out-of-range coordinates return false before the
    /// array is read.
    /// </summary>
    public bool BackgroundCloudWallAll(int x, int y)
    {
        if (x < 0 || x >= this.row)
        {
            return false;
        }
        if (y < 0 || y >= this.colum)
        {
            return false;
        }
        return this._stageAsData[x, y] == 96 || this._stageAsData[x, y] == 97 || this._stageAsData[x, y] == 98;
    }

    /// <summary>
    /// Cloud-wall-with-mud codes follow the rule 99 + (wall - 1) * 4 + (mud - 1). For example,
    /// CloudWall2Mud3 gives 99 + 4 + 2 = 105.
    /// </summary>
    public bool BackgroundCloudWall1Mud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 99;
    }

    public bool BackgroundCloudWall1Mud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 100;
    }

    public bool BackgroundCloudWall1Mud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 101;
    }

    public bool BackgroundCloudWall1Mud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 102;
    }

    public bool BackgroundCloudWall2Mud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 103;
    }

    public bool BackgroundCloudWall2Mud2(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 104;
    }

    public bool BackgroundCloudWall2Mud3(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 105;
    }

    public bool BackgroundCloudWall2Mud4(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 106;
    }

    /// <summary>
    /// By the same rule, CloudWall3Mud1 gives 99 + 8 + 0 = 107.
    /// </summary>
    public bool BackgroundCloudWall3Mud1(int x, int y)
    {
        return x >= 0 && x < this.row && y >= 0 && y < this.colum && this._stageAsData[x, y] == 107;
    }
}
