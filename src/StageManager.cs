/*
 * Loads a stage from StageData into this StageManager's grids, counters and targets, checks stage
 * data for inconsistencies, and rewrites saved stage progress in PlayerPrefs. GotoStage,
 * GotoNextStage, ReInitStageData and CheckStage each pull the grids, mode, move count and cube
 * type count through StageData.GetStageData. They then copy the stage's row and column count into
 * both these fields and GameEngine, and call GetStageParams to reset the counters for that mode.
 * CheckStage reports problems only through Debug.Log and never stops the load. The gap counters
 * and Background predicates read the loaded _stageAsData grid, so a stage must be loaded before
 * they are used.
 */
using System;
using UnityEngine;
using Facebook.Unity;
using Facebook.MiniJSON;

public partial class StageManager {

    /// <summary>
    /// Loads stage `level` into the same shared fields that GotoStage fills, but leaves
    /// UserManager's stage alone, then runs a list of consistency checks. Each failed check only
    /// writes a log line naming the stage, so one stage can log many lines and the caller gets no
    /// result back. Because the load overwrites the grids, GameEngine's row and column and the
    /// gather targets, calling this during play replaces the stage being played.
    /// </summary>
    private void CheckStage(int level) {
        wallNum = StageData.GetInstance().GetStageData(
            level,
            ref _stageAsData,
            ref _stageAsDataArrow,
            ref _stageAsDataBorder,
            ref _stageAsDataColor,
            ref _stageAsDataVolution,
            ref _stageAsDataSand,
            ref _stageAsDataMud,
            out _stageMode,
            out _stageMoves,
            out _cubeTypeCount);
        // The unchanged move count is kept apart from _stageMoves, so later changes to the move
        // counter still leave the stage's starting value available.
        _stageOrigMoves = _stageMoves;

        // Row and column are read only after GetStageData, because that call is what sets the new
        // stage's size on StageData. GameEngine and these fields get the same value so that bounds
        // checks here match the engine's loops.
        row = GameEngine.GetInstance().row
            = StageData.GetInstance().GetStageRow();
        colum = GameEngine.GetInstance().colum
            = StageData.GetInstance().GetStageColum();

        // GetStageParams reads _stageMode and _cubeTypeCount, so it has to run after GetStageData
        // has filled them.
        GetStageParams();

        // Only logged; the stage still loads when this is true.
        if (CheckHaveIslandBlock()) { 
            Debug.Log("Stage " + level + " have impossible block.");
        }

        if (StageData.GetInstance().HaveDriftingBottle() && IsGatherBird()) {
        
        }
        // Any enemy in the stage data is logged here, whatever the stage's mode.
        if (StageData.GetInstance().HaveEnemy()) {
            Debug.Log("Stage " + level + " WRONG  have enemy!");
        }

        // For slots 2 to 4, a gather type and its target count must be set together. For example,
        // type 0 with target 5, or type 3 with target 0, is logged.
        if ((GetGatherType(2) <= 0 && GetGatherTarget(2) > 0) ||
            (GetGatherType(2) > 0 && GetGatherTarget(2) <= 0)) {
            Debug.Log("Stage " + level + " WRONG  target 2 number wrong!");
        }
        if ((GetGatherType(3) <= 0 && GetGatherTarget(3) > 0) ||
            (GetGatherType(3) > 0 && GetGatherTarget(3) <= 0)) {
            Debug.Log("Stage " + level + " WRONG  target 3 number wrong!");
        }
        if ((GetGatherType(4) <= 0 && GetGatherTarget(4) > 0) ||
            (GetGatherType(4) > 0 && GetGatherTarget(4) <= 0)) {
            Debug.Log("Stage " + level + " WRONG  target 4 number wrong!");
        }

        // Logs when the gather slots held by GameEngine include cube type 3.
        if (IsCubeTypeInGather(3)) {
            Debug.Log("Stage " + level + " WRONG  cube 3-coins!");
        }

        // Logs a stage that spawns balls but has no ball gather target.
        if (IsBirthBall() && !IsGatherBall()) {
            Debug.Log("Stage " + level + " will birth ball but NOT gather!");
        }

        // Each slot whose gather type code is 751 must need no more than the stage's own count t.
        // For example, with t = 5 a slot target of 8 is logged and a target of 5 is not. The
        // _gatherTarget fields compared here are set by GetStageParams only in mode 3, so in other
        // modes they keep the values of the stage loaded before.
        if (IsGatherUFO()) {
            int t = StageData.GetInstance().GetStageTargetUFO();
            if (StageData.GetInstance().GetGatherType(1) == 751 && t < _gatherTarget1) {
                Debug.Log("Stage " + level + " UFO number wrong!====target=" + t + " and gather=" + _gatherTarget1);
            }
            if (StageData.GetInstance().GetGatherType(2) == 751 && t < _gatherTarget2) {
                Debug.Log("Stage " + level + " UFO number wrong!====target=" + t + " and gather=" + _gatherTarget2);
            }
            if (StageData.GetInstance().GetGatherType(3) == 751 && t < _gatherTarget3) {
                Debug.Log("Stage " + level + " UFO number wrong!====target=" + t + " and gather=" + _gatherTarget3);
            }
            if (StageData.GetInstance().GetGatherType(4) == 751 && t < _gatherTarget4) {
                Debug.Log("Stage " + level + " UFO number wrong!====target=" + t + " and gather=" + _gatherTarget4);
            }
        }
        // Same check as the block above, for slots with gather type code 666 against the stage's
        // foam count.
        if (IsGatherFoam()) {
            int t = StageData.GetInstance().GetStageTargetFoam();
            if (StageData.GetInstance().GetGatherType(1) == 666 && t < _gatherTarget1) {
                Debug.Log("Stage " + level + " foam number wrong!====target=" + t + " and gather=" + _gatherTarget1);
            }
            if (StageData.GetInstance().GetGatherType(2) == 666 && t < _gatherTarget2) {
                Debug.Log("Stage " + level + " foam number wrong!====target=" + t + " and gather=" + _gatherTarget2);
            }
            if (StageData.GetInstance().GetGatherType(3) == 666 && t < _gatherTarget3) {
                Debug.Log("Stage " + level + " foam number wrong!====target=" + t + " and gather=" + _gatherTarget3);
            }
            if (StageData.GetInstance().GetGatherType(4) == 666 && t < _gatherTarget4) {
                Debug.Log("Stage " + level + " foam number wrong!====target=" + t + " and gather=" + _gatherTarget4);
            }
        }
        // Skipped when the stage has a candy box. Otherwise each pot counts for three, so 2 pots
        // cover at most 6 and a slot with gather type code 716 and target 7 is logged.
        if (IsGatherCandy() && (!StageData.GetInstance().HaveCandyBox())) {
            int t = StageData.GetInstance().GetStageCandyPotNum();
            if (StageData.GetInstance().GetGatherType(1) == 716 && t * 3 < _gatherTarget1) {
                Debug.Log("Stage " + level + " candy number wrong!====target pot=" + t + " and gather=" + _gatherTarget1);
            }
            if (StageData.GetInstance().GetGatherType(2) == 716 && t * 3 < _gatherTarget2) {
                Debug.Log("Stage " + level + " candy number wrong!====target pot=" + t + " and gather=" + _gatherTarget2);
            }
            if (StageData.GetInstance().GetGatherType(3) == 716 && t * 3 < _gatherTarget3) {
                Debug.Log("Stage " + level + " candy number wrong!====target pot=" + t + " and gather=" + _gatherTarget3);
            }
            if (StageData.GetInstance().GetGatherType(4) == 716 && t * 3 < _gatherTarget4) {
                Debug.Log("Stage " + level + " candy number wrong!====target pot=" + t + " and gather=" + _gatherTarget4);
            }
        }
        // Skipped when the stage has a washer or soap. Otherwise a slot with gather type code 18
        // may not need more than the stage's mud count.
        if (IsGatherMud() && !StageData.GetInstance().HaveWasher() && !StageData.GetInstance().HaveSoap()) {
            int t = StageData.GetInstance().GetStageTargetMud();
            if (StageData.GetInstance().GetGatherType(1) == 18 && t < _gatherTarget1) {
                Debug.Log("Stage " + level + " mud number wrong!====target=" + t + " and gather=" + _gatherTarget1);
            }
            if (StageData.GetInstance().GetGatherType(2) == 18 && t < _gatherTarget2) {
                Debug.Log("Stage " + level + " mud number wrong!====target=" + t + " and gather=" + _gatherTarget2);
            }
            if (StageData.GetInstance().GetGatherType(3) == 18 && t < _gatherTarget3) {
                Debug.Log("Stage " + level + " mud number wrong!====target=" + t + " and gather=" + _gatherTarget3);
            }
            if (StageData.GetInstance().GetGatherType(4) == 18 && t < _gatherTarget4) {
                Debug.Log("Stage " + level + " mud number wrong!====target=" + t + " and gather=" + _gatherTarget4);
            }
        }

        // For slots with gather type code 22 or 23, a target above 2 is logged first. Otherwise
        // code 22 must equal the stage's trapped count and code 23 its trapped-in-mud count. For
        // example, code 22 with target 2 and a stage count of 1 is logged once.
        if (IsGatherTrapped()) {
            if (StageData.GetInstance().GetGatherType(1) == 22
            || StageData.GetInstance().GetGatherType(1) == 23) {
                if (GetGatherTarget(1) > 2) {
                    Debug.Log("Stage " + level + " Trapped target number wrong!====");
                }
                else if (StageData.GetInstance().GetGatherType(1) == 22
                    && GetGatherTarget(1) != StageData.GetInstance().GetStageTargetTrapped()) {
                    Debug.Log("Stage " + level + " Trapped target number wrong!====");
                }
                else if (StageData.GetInstance().GetGatherType(1) == 23
                    && GetGatherTarget(1) != StageData.GetInstance().GetStageTargetTrappedInMud()) {
                    Debug.Log("Stage " + level + " TrappedInMud target number wrong!====");
                }
            }
            if (StageData.GetInstance().GetGatherType(2) == 22
            || StageData.GetInstance().GetGatherType(2) == 23) {
                if (GetGatherTarget(2) > 2) {
                    Debug.Log("Stage " + level + " Trapped target number wrong!====");
                }
                else if (StageData.GetInstance().GetGatherType(2) == 22
                    && GetGatherTarget(2) != StageData.GetInstance().GetStageTargetTrapped()) {
                    Debug.Log("Stage " + level + " Trapped target number wrong!====");
                }
                else if (StageData.GetInstance().GetGatherType(2) == 23
                    && GetGatherTarget(2) != StageData.GetInstance().GetStageTargetTrappedInMud()) {
                    Debug.Log("Stage " + level + " TrappedInMud target number wrong!====");
                }
            }
            if (StageData.GetInstance().GetGatherType(3) == 22
            || StageData.GetInstance().GetGatherType(3) == 23) {
                if (GetGatherTarget(3) > 2) {
                    Debug.Log("Stage " + level + " Trapped target number wrong!====");
                }
                else if (StageData.GetInstance().GetGatherType(3) == 22
                    && GetGatherTarget(3) != StageData.GetInstance().GetStageTargetTrapped()) {
                    Debug.Log("Stage " + level + " Trapped target number wrong!====");
                }
                else if (StageData.GetInstance().GetGatherType(3) == 23
                    && GetGatherTarget(3) != StageData.GetInstance().GetStageTargetTrappedInMud()) {
                    Debug.Log("Stage " + level + " TrappedInMud target number wrong!====");
                }
            }
            if (StageData.GetInstance().GetGatherType(4) == 22
            || StageData.GetInstance().GetGatherType(4) == 23) {
                if (GetGatherTarget(4) > 2) {
                    Debug.Log("Stage " + level + " Trapped target number wrong!====");
                }
                else if (StageData.GetInstance().GetGatherType(4) == 22
                    && GetGatherTarget(4) != StageData.GetInstance().GetStageTargetTrapped()) {
                    Debug.Log("Stage " + level + " Trapped target number wrong!====");
                }
                else if (StageData.GetInstance().GetGatherType(4) == 23
                    && GetGatherTarget(4) != StageData.GetInstance().GetStageTargetTrappedInMud()) {
                    Debug.Log("Stage " + level + " TrappedInMud target number wrong!====");
                }
            }
        }

        // When the stage gathers birds, any slot whose plain gather type is code 4 is logged.
        if (IsGatherBird()) {
            if (StageData.GetInstance().GetGatherType(1) == 4) {
                Debug.Log("Stage " + level + " Egg & Cube4 wrong!====");
            }
            if (StageData.GetInstance().GetGatherType(2) == 4) {
                Debug.Log("Stage " + level + " Egg & Cube4 wrong!====");
            }
            if (StageData.GetInstance().GetGatherType(3) == 4) {
                Debug.Log("Stage " + level + " Egg & Cube4 wrong!====");
            }
            if (StageData.GetInstance().GetGatherType(4) == 4) {
                Debug.Log("Stage " + level + " Egg & Cube4 wrong!====");
            }
        }
        // The same bird condition is also checked against the extended gather type, which is
        // logged when it equals code 35.
        if (IsGatherBird()) {
            if (StageData.GetInstance().GetGatherTypeEx(1) == 35) {
                Debug.Log("Stage " + level + " Egg Target wrong!====");
            }
            if (StageData.GetInstance().GetGatherTypeEx(2) == 35) {
                Debug.Log("Stage " + level + " Egg Target wrong!====");
            }
            if (StageData.GetInstance().GetGatherTypeEx(3) == 35) {
                Debug.Log("Stage " + level + " Egg Target wrong!====");
            }
            if (StageData.GetInstance().GetGatherTypeEx(4) == 35) {
                Debug.Log("Stage " + level + " Egg Target wrong!====");
            }
        }

        if (StageData.GetInstance().GetGatherTypeEx(1) != 6
            && StageData.GetInstance().GetGatherTypeEx(2) != 6
            && StageData.GetInstance().GetGatherTypeEx(3) != 6
            && StageData.GetInstance().GetGatherTypeEx(4) == 6) {
        }

        // Extended gather types below 6 are compared with the stage's cube type count. For
        // example, with CubeTypeCount 4, a slot of type 5 is logged and type 4 is not.
        if (StageData.GetInstance().GetGatherTypeEx(1) < 6 && StageData.GetInstance().GetGatherTypeEx(1) > CubeTypeCount) {
            Debug.Log("Stage " + level + " Gather target >> CubeTypeCount _+_+_++_+__+");
        }
        if (StageData.GetInstance().GetGatherTypeEx(2) < 6 && StageData.GetInstance().GetGatherTypeEx(2) > CubeTypeCount) {
            Debug.Log("Stage " + level + " Gather target >> CubeTypeCount _+_+_++_+__+");
        }
        if (StageData.GetInstance().GetGatherTypeEx(3) < 6 && StageData.GetInstance().GetGatherTypeEx(3) > CubeTypeCount) {
            Debug.Log("Stage " + level + " Gather target >> CubeTypeCount _+_+_++_+__+");
        }
        if (StageData.GetInstance().GetGatherTypeEx(4) < 6 && StageData.GetInstance().GetGatherTypeEx(4) > CubeTypeCount) {
            Debug.Log("Stage " + level + " Gather target >> CubeTypeCount _+_+_++_+__+");
        }

        // Every slot, empty ones included, is passed to IsValidTarget, and each failing slot is
        // logged with its index.
        if (!IsValidTarget(StageData.GetInstance().GetGatherTypeEx(1))) {
            Debug.Log("Stage " + level + " target [1] is invalid _+_+_++_+__+");
        }
        if (!IsValidTarget(StageData.GetInstance().GetGatherTypeEx(2))) {
            Debug.Log("Stage " + level + " target [2] is invalid _+_+_++_+__+");
        }
        if (!IsValidTarget(StageData.GetInstance().GetGatherTypeEx(3))) {
            Debug.Log("Stage " + level + " target [3] is invalid _+_+_++_+__+");
        }
        if (!IsValidTarget(StageData.GetInstance().GetGatherTypeEx(4))) {
            Debug.Log("Stage " + level + " target [4] is invalid _+_+_++_+__+");
        }
    }

    public void WriteStageCNToFile() {
    }

    public void WriteStageDataToFile() {
    }

    public void WriteLevelCVSToFile() {
    }

    public void WriteStageDataSwitchCaseToFile() {
    }

    /// <summary>
    /// Runs StageData.ConvertStage on stages 1 to MapPanel.STAGE_NUM in order, all sharing one
    /// writer. The file under Application.persistentDataPath is replaced on each run, and the using
    /// block closes it even if a conversion throws.
    /// </summary>
    public void ConvertStages() {
        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(System.IO.Path.Combine(Application.persistentDataPath, "ConvertStages.txt"))) {
            for (int i = 1; i <= MapPanel.STAGE_NUM; i++) StageData.GetInstance().ConvertStage(i, sw);
        }
    }

    /// <summary>
    /// Same loop as ConvertStages, but each stage goes through ConvertStage2BitTo3Bit into its own
    /// output file.
    /// </summary>
    public void ConvertStages2BitTo3Bit() {
        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(System.IO.Path.Combine(Application.persistentDataPath, "ConvertStages2BitTo3Bit.txt"))) {
            for (int i = 1; i <= MapPanel.STAGE_NUM; i++) StageData.GetInstance().ConvertStage2BitTo3Bit(i, sw);
        }
    }

    /// <summary>
    /// Same loop as ConvertStages, but each stage goes through ConvertStage8ColumTo9Colum into its
    /// own output file.
    /// </summary>
    public void ConvertStages8ColumTo9Colum() {
        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(System.IO.Path.Combine(Application.persistentDataPath, "ConvertStages8ColumTo9Colum.txt"))) {
            for (int i = 1; i <= MapPanel.STAGE_NUM; i++) StageData.GetInstance().ConvertStage8ColumTo9Colum(i, sw);
        }
    }

    /// <summary>
    /// Writes records for stages 1 to t with lock 0, score 150 and a star count of 1 or 2, because
    /// the int Random.Range excludes its upper bound. Stage t+1 gets lock 0 with score and stars
    /// cleared, and the highest stage becomes t. Records above t+1 are not touched. With t = 0 the
    /// loop does nothing and only stage 1's record is written.
    /// </summary>
    public void SyncToStageByFacebook(int t) {
        for (int i = 0; i < t; i++) {
            PlayerPrefs.SetInt(LOCK_RECORD_PREFIX + (i + 1).ToString(), 0);
            PlayerPrefs.SetInt(SCORE_RECORD_PREFIX + (i + 1).ToString(), 150);
            PlayerPrefs.SetInt(STAR_RECORD_PREFIX + (i + 1).ToString(), UnityEngine.Random.Range(1, 3));
        }
        // Stage t+1 is written separately so it ends with lock 0 but no score or stars.
        PlayerPrefs.SetInt(LOCK_RECORD_PREFIX + (t + 1).ToString(), 0);
        PlayerPrefs.SetInt(SCORE_RECORD_PREFIX + (t + 1).ToString(), 0);
        PlayerPrefs.SetInt(STAR_RECORD_PREFIX + (t + 1).ToString(), 0);

        // Save writes all the SetInt calls above to storage in one step.
        PlayerPrefs.SetInt(HIGHEST_STAGE_RECORD_PREFIX, t);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The loop runs i from 1 to t but writes key i+1, so it fills stages 2 to t+1 and leaves stage
    /// 1's record as it was. For t = 3 that is stages 2, 3 and 4. Nothing above t+1 is cleared, and
    /// a warning window is shown after saving.
    /// </summary>
    public void SetToStageWithoutReset(int t) {
        for (int i = 1; i <= t; i++) {
            PlayerPrefs.SetInt(LOCK_RECORD_PREFIX + (i + 1).ToString(), 0);
            PlayerPrefs.SetInt(SCORE_RECORD_PREFIX + (i + 1).ToString(), 150);
            PlayerPrefs.SetInt(STAR_RECORD_PREFIX + (i + 1).ToString(), UnityEngine.Random.Range(1, 3));
        }
        PlayerPrefs.SetInt(HIGHEST_STAGE_RECORD_PREFIX, t);
        PlayerPrefs.SetInt(FIRST_LAUNCH_RECORD_PREFIX, 0);
        PlayerPrefs.Save();

        MessageWindow.GetInstance().ShowWarning("Test stage reset code found!");
    }

    /// <summary>
    /// Fills stages 2 to t+1 in the same way as SetToStageWithoutReset, then writes lock 1 and zero
    /// score and stars for every key from t+2 to STAGE_NUM+1. For t = 3 and STAGE_NUM = 10, keys 2
    /// to 4 get lock 0 and keys 5 to 11 get lock 1.
    /// </summary>
    public void SetToStage(int t) {
        for (int i = 1; i <= t; i++) {
            PlayerPrefs.SetInt(LOCK_RECORD_PREFIX + (i + 1).ToString(), 0);
            PlayerPrefs.SetInt(SCORE_RECORD_PREFIX + (i + 1).ToString(), 150);
            PlayerPrefs.SetInt(STAR_RECORD_PREFIX + (i + 1).ToString(), UnityEngine.Random.Range(1, 3));
        }
        PlayerPrefs.SetInt(HIGHEST_STAGE_RECORD_PREFIX, t);
        // This loop also uses the i+1 offset, so its last key is one past STAGE_NUM.
        for (int i = t + 1; i <= MapPanel.STAGE_NUM; i++) {
            PlayerPrefs.SetInt(LOCK_RECORD_PREFIX + (i + 1).ToString(), 1);
            PlayerPrefs.SetInt(SCORE_RECORD_PREFIX + (i + 1).ToString(), 0);
            PlayerPrefs.SetInt(STAR_RECORD_PREFIX + (i + 1).ToString(), 0);
        }
        // Clears the first-launch record, which ResetAllStages sets back to 1.
        PlayerPrefs.SetInt(FIRST_LAUNCH_RECORD_PREFIX, 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Writes lock 1 and zero score and stars for stages 1 to STAGE_NUM, with no offset, then sets
    /// the first-launch record to 1 and saves.
    /// </summary>
    public void ResetAllStages() {
        for (int i = 0; i < MapPanel.STAGE_NUM; i++) {
            PlayerPrefs.SetInt(LOCK_RECORD_PREFIX + (i + 1).ToString(), 1);
            PlayerPrefs.SetInt(SCORE_RECORD_PREFIX + (i + 1).ToString(), 0);
            PlayerPrefs.SetInt(STAR_RECORD_PREFIX + (i + 1).ToString(), 0);
            // Runs on every pass but always writes the same 0, so the result is the same as
            // writing it once.
            PlayerPrefs.SetInt(HIGHEST_STAGE_RECORD_PREFIX, 0);
        }
        PlayerPrefs.SetInt(FIRST_LAUNCH_RECORD_PREFIX, 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reloads stage `stage` in the same way as GotoStage, but leaves UserManager's stage unchanged.
    /// </summary>
    public void ReInitStageData(int stage) {
        // Unlike GotoStage, UserManager's stage is left as it is. GetStageParams tests
        // UserManager's stage for its mode 9 override, so that override follows the player's
        // stage, not the one passed in here.
        _currentStage = stage;
        // The row and column read here are replaced once GetStageData has set the new stage's
        // size.
        row = GameEngine.GetInstance().row;
        colum = GameEngine.GetInstance().colum;
        wallNum = StageData.GetInstance().GetStageData(
            _currentStage,
            ref _stageAsData,
            ref _stageAsDataArrow,
            ref _stageAsDataBorder,
            ref _stageAsDataColor,
            ref _stageAsDataVolution,
            ref _stageAsDataSand,
            ref _stageAsDataMud,
            out _stageMode,
            out _stageMoves,
            out _cubeTypeCount);
        _stageOrigMoves = _stageMoves;
        row = GameEngine.GetInstance().row
            = StageData.GetInstance().GetStageRow();
        colum = GameEngine.GetInstance().colum
            = StageData.GetInstance().GetStageColum();
        // Must come after GetStageData, because it reads _stageMode and _cubeTypeCount from it.
        GetStageParams();
    }

    /// <summary>
    /// Counts the columns, starting from column 0, in which every row is a wall as
    /// BackgroundWallSingle reports it. Counting stops at the first column with any other cell. For
    /// example, if columns 0 and 1 are all walls and column 2 has a playable cell, the result is 2.
    /// A grid that is all walls returns the column count, and a grid with no columns returns 0.
    /// </summary>
    public int GetLeftGap() {
        int leftGap = 0;
        for (int c = 0; c < GameEngine.GetInstance().colum; ++c) {
            bool blankCol = true;
            for (int r = 0; r < GameEngine.GetInstance().row; ++r) {
                // One cell that is not a wall is enough to end the scan of this column.
                if (!BackgroundWallSingle(r, c)) {
                    blankCol = false;
                    break;
                }
            }
            if (blankCol) {
                leftGap++;
            }
            else {
                // Only unbroken blank columns from the edge count, so blank columns further in are
                // never reached.
                break;
            }
        }
        return leftGap;
    }

    /// <summary>
    /// Mirror of GetLeftGap, scanning from the last column down. It tests cells with
    /// BackgroundWallSingleEx, which returns true only for grid code 1 inside the bounds.
    /// </summary>
    public int GetRightGap() {
        int rightGap = 0;
        for (int c = GameEngine.GetInstance().colum-1; c >= 0; --c) {
            bool blankCol = true;
            for (int r = 0; r < GameEngine.GetInstance().row; ++r) {
                // Uses the Ex predicate shown at the end of this class, while the other three gap
                // methods use BackgroundWallSingle.
                if (!BackgroundWallSingleEx(r, c)) {
                    blankCol = false;
                    break;
                }
            }
            if (blankCol) {
                rightGap++;
            }
            else {
                break;
            }
        }
        return rightGap;
    }

    /// <summary>
    /// Counts blank rows from the highest row index down, so "top" here means the end of the grid
    /// with the largest row number.
    /// </summary>
    public int GetTopGap() {
        int topGap = 0;
        // For example, with 9 rows where rows 8 and 7 are all walls, the result is 2.
        for (int r = GameEngine.GetInstance().row-1; r >= 0; --r) {
            bool blankRow = true;
            for (int c = 0; c < GameEngine.GetInstance().colum; ++c) {
                if (!BackgroundWallSingle(r, c)) {
                    blankRow = false;
                    break;
                }
            }
            if (blankRow) {
                topGap++;
            }
            else {
                break;
            }
        }
        return topGap;
    }

    /// <summary>
    /// Counts blank rows from row 0 upward. It stops at the first row holding any cell that is not
    /// a wall.
    /// </summary>
    public int GetBottomGap() {
        int bottomGap = 0;
        for (int r = 0; r < GameEngine.GetInstance().row; ++r) {
            bool blankRow = true;
            for (int c = 0; c < GameEngine.GetInstance().colum; ++c) {
                if (!BackgroundWallSingle(r, c)) {
                    blankRow = false;
                    break;
                }
            }
            if (blankRow) {
                bottomGap++;
            }
            else {
                break;
            }
        }
        return bottomGap;
    }

    /// <summary>
    /// Both actual-size getters come straight from StageData and do not use the gap methods of this
    /// class.
    /// </summary>
    public int GetActualColumNum() {
        return StageData.GetInstance().GetActualColumNum();
    }

    public int GetActualRowNum() {
        return StageData.GetInstance().GetActualRowNum();
    }

    /// <summary>
    /// Loads stage `stage` as the current stage and also records it in UserManager. All grids,
    /// mode, moves and targets of the previous stage are replaced.
    /// </summary>
    public void GotoStage(int stage) {
        _currentStage = stage;
        row = GameEngine.GetInstance().row;
        colum = GameEngine.GetInstance().colum;
        // Set before GetStageParams runs, so the mode 9 check for stage 41 sees this stage.
        UserManager.GetInstance().Stage = _currentStage;
        wallNum = StageData.GetInstance().GetStageData(
            _currentStage,
            ref _stageAsData,
            ref _stageAsDataArrow,
            ref _stageAsDataBorder,
            ref _stageAsDataColor,
            ref _stageAsDataVolution,
            ref _stageAsDataSand,
            ref _stageAsDataMud,
            out _stageMode,
            out _stageMoves,
            out _cubeTypeCount);
        _stageOrigMoves = _stageMoves;
        row = GameEngine.GetInstance().row
            = StageData.GetInstance().GetStageRow();
        colum = GameEngine.GetInstance().colum
            = StageData.GetInstance().GetStageColum();
        // Must come after GetStageData, because it reads _stageMode and _cubeTypeCount from it.
        GetStageParams();
    }

    /// <summary>
    /// Same load as GotoStage for _currentStage + 1. The stage number is increased without
    /// comparing it to MapPanel.STAGE_NUM.
    /// </summary>
    public void GotoNextStage() {
        _currentStage++;
        row = GameEngine.GetInstance().row;
        colum = GameEngine.GetInstance().colum;
        UserManager.GetInstance().Stage = _currentStage;
        wallNum = StageData.GetInstance().GetStageData(
            _currentStage,
            ref _stageAsData,
            ref _stageAsDataArrow,
            ref _stageAsDataBorder,
            ref _stageAsDataColor,
            ref _stageAsDataVolution,
            ref _stageAsDataSand,
            ref _stageAsDataMud,
            out _stageMode,
            out _stageMoves,
            out _cubeTypeCount);
        _stageOrigMoves = _stageMoves;
        row = GameEngine.GetInstance().row
            = StageData.GetInstance().GetStageRow();
        colum = GameEngine.GetInstance().colum
            = StageData.GetInstance().GetStageColum();
        GetStageParams();
    }

    public int GetToppestRow() {
        return StageData.GetInstance().GetToppestRow();
    }
    public int GetBottomRow() {
        return StageData.GetInstance().GetBottomRow();
    }
    public int GetBottomRow(int colIndex) {
        return StageData.GetInstance().GetBottomRow(colIndex);
    }

    /// <summary>
    /// Reads the case target from StageData directly, not from a field filled at load time.
    /// </summary>
    public int GetCaseTarget() {
        return StageData.GetInstance().GetStageCaseTarget();
    }

    /// <summary>
    /// True when any of the four StageData gather slots has type code 65. Slots are checked in
    /// order 1 to 4 and the first match returns.
    /// </summary>
    public bool IsGatherPig() {
        if (StageData.GetInstance().GetGatherType(1) == 65)
            return true;
        if (StageData.GetInstance().GetGatherType(2) == 65)
            return true;
        if (StageData.GetInstance().GetGatherType(3) == 65)
            return true;
        if (StageData.GetInstance().GetGatherType(4) == 65)
            return true;

        return false;
    }

    /// <summary>
    /// Resets the per-stage progress counters and loads targets for the current _stageMode. Score
    /// targets are loaded for every mode. Each case sets only its own counters, so fields for other
    /// modes keep the values of the stage loaded before. An unknown mode only gets the score
    /// targets.
    /// </summary>
    public void GetStageParams() {
        StageData.GetInstance().GetStageTargetScore(out _targetScore, out _fullScore);

        // _stageMode comes from GetStageData, so this switch depends on a stage having been loaded
        // first.
        switch (_stageMode) {
            case 1:
                StageData.GetInstance().GetStageTargetScore(out _targetScore, out _fullScore);
                break;
            case 3:
                _gatherNum1 = 0;
                _gatherNum2 = 0;
                _gatherNum3 = 0;
                _gatherNum4 = 0;
                StageData.GetInstance().GetStageGatherTarget(out _gatherTarget1, out _gatherTarget2, out _gatherTarget3, out _gatherTarget4);
                // A slot is enabled only when its target is above 0, so a target of 0 or below
                // disables it.
                if(_gatherTarget1 > 0) {
                    _gatherTarget1Enabled = true;
                }
                else {
                    _gatherTarget1Enabled = false;
                }
                if (_gatherTarget2 > 0) {
                    _gatherTarget2Enabled = true;
                }
                else {
                    _gatherTarget2Enabled = false;
                }
                if (_gatherTarget3 > 0) {
                    _gatherTarget3Enabled = true;
                }
                else {
                    _gatherTarget3Enabled = false;
                }
                if (_gatherTarget4 > 0) {
                    _gatherTarget4Enabled = true;
                }
                else {
                    _gatherTarget4Enabled = false;
                }

                _targetEnemyNum = StageData.GetInstance().GetEnemyTarget();

                _rescueNum = 0;
                // Mode 3 also resets rescue progress and reloads the rescue target and its four
                // credit values.
                _targetRescueNum = StageData.GetInstance().GetRescueTarget(out _rescueCredit1, out _rescueCredit2, out _rescueCredit3, out _rescueCredit4);

                // When several slots have type code 65, each match overwrites _targetPigNum, so
                // the highest-numbered matching slot's target is the one kept.
                if (IsGatherPig()) {
                    if (StageData.GetInstance().GetGatherType(1) == 65) {
                        _pigNum = 0;
                        _targetPigNum = GetGatherTarget(1);
                    }
                    if (StageData.GetInstance().GetGatherType(2) == 65) {
                        _pigNum = 0;
                        _targetPigNum = GetGatherTarget(2);
                    }
                    if (StageData.GetInstance().GetGatherType(3) == 65) {
                        _pigNum = 0;
                        _targetPigNum = GetGatherTarget(3);
                    }
                    if (StageData.GetInstance().GetGatherType(4) == 65) {
                        _pigNum = 0;
                        _targetPigNum = GetGatherTarget(4);
                    }
                }

                break;
            // Boss progress starts at 0. The three boss cube types are read here and used later by
            // IsCubeTypeForBoss, BossCubeEnable and GetBossCubeType.
            case 13:
                _bossCubeNum = 0;
                _bossTarget = StageData.GetInstance().GetBossTarget();
                _bossCubeType1 = StageData.GetInstance().GetBossCubeType(1);
                _bossCubeType2 = StageData.GetInstance().GetBossCubeType(2);
                _bossCubeType3 = StageData.GetInstance().GetBossCubeType(3);
                break;
            // Modes 4, 10, 11 and 12 each clear their counter before loading their target. Modes 5
            // and 7 load only the target.
            case 4:
                _diamondNum = 0;
                _targetDiamondNum = StageData.GetInstance().GetDiamondTarget();
                break;
            case 5:
                _targetMushroomNum = StageData.GetInstance().GetMushroomTarget();
                break;
            case 7:
                _targetEnemyNum = StageData.GetInstance().GetEnemyTarget();
                break;
            case 10:
                _eggNum = 0;
                _targetEggNum = StageData.GetInstance().GetEggTarget();
                break;
            case 11:
                _flowerNum = 0;
                _targetFlowerNum = StageData.GetInstance().GetFlowerTarget();
                break;
            case 12:
                _pigNum = 0;
                _targetPigNum = StageData.GetInstance().GetPigTarget();
                break;
            // Modes 6 and 8 share the rescue setup used in mode 3.
            case 6:
            case 8:
                _rescueNum = 0;
                _targetRescueNum = StageData.GetInstance().GetRescueTarget(out _rescueCredit1, out _rescueCredit2, out _rescueCredit3, out _rescueCredit4);
                break;
            // Builds a fresh sequence of 7 colours. Each colour is a random cube type from 1 to
            // _cubeTypeCount, since the int Random.Range excludes its upper bound. With 5 cube
            // types, each entry is 1 to 5.
            case 9:
                _colorSeqCount = 0;
                _colorSeq = new int[7];
                _colorSeqCubeType = new int[7];
                _targetColorSeqCount = StageData.GetInstance().GetColorSeq();

                for (int i = 0; i < 7; i++) {
                    _colorSeqCubeType[i] = UnityEngine.Random.Range(1, _cubeTypeCount + 1);
                }
                // When UserManager's stage is 41, the first three colours are fixed to 3, 2 and 1
                // and the other four stay random.
                if (UserManager.GetInstance().Stage == 41) {
                    _colorSeqCubeType[0] = 3;
                    _colorSeqCubeType[1] = 2;
                    _colorSeqCubeType[2] = 1;
                }

                break;
        } 
    }

    /// <summary>
    /// Checks the gather types held by GameEngine, not those read from StageData elsewhere in this
    /// class. It returns true on the first of the four slots that matches.
    /// </summary>
    public bool IsCubeTypeInGather(int cType) {
        if (cType == GameEngine.GetInstance().GetGatherType(1)) {
            return true;
        }
        if (cType == GameEngine.GetInstance().GetGatherType(2)) {
            return true;
        }
        if (cType == GameEngine.GetInstance().GetGatherType(3)) {
            return true;
        }
        if (cType == GameEngine.GetInstance().GetGatherType(4)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Compares against the boss types set in mode 13 of GetStageParams. In other modes these
    /// fields hold whatever was loaded before.
    /// </summary>
    public bool IsCubeTypeForBoss(int cType) {
        if (cType == _bossCubeType1) {
            return true;
        }
        if (cType == _bossCubeType2) {
            return true;
        }
        if (cType == _bossCubeType3) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Remaining life is clamped at 0. For example, a boss target of 20 with 25 cubes collected
    /// shows "0/20".
    /// </summary>
    public string GetBossLifeString() {
        int life = BossTarget - _bossCubeNum;
        if (life < 0) {
            life = 0;
        }
        return life.ToString() + "/" + BossTarget;
    }

    /// <summary>
    /// Returns 100 before any cube is collected and 0 once the target is reached. In between it
    /// returns the floored integer percentage, but never less than 1. With a target of 300 and 299
    /// cubes, (1 × 100) / 300 is 0, which is raised to 1. The division is reached only when 0 &lt;
    /// _bossCubeNum &lt; BossTarget, so the divisor is at least 2.
    /// </summary>
    public int GetBossLifePercent() {
        if (_bossCubeNum <= 0) {
            return 100;
        }
        if (_bossCubeNum >= BossTarget) {
            return 0;
        }
        int life = ((BossTarget - _bossCubeNum) * 100) / BossTarget;
        // Keeps the life bar above 0 until the boss target is actually met.
        if (life <= 0) {
            life = 1;
        }
        return life;
    }

    public int GetBossCubeNum() {
        return _bossCubeNum;
    }

    public int GetBossTarget() {
        return BossTarget;
    }

    /// <summary>
    /// A boss cube slot counts as enabled only when its type is from 1 to 7. Any index other than
    /// 1, 2 or 3 returns false.
    /// </summary>
    public bool BossCubeEnable(int index) {
        switch (index) {
            case 1:
                if (_bossCubeType1 >= 1 && _bossCubeType1 <= 7) {
                    return true;
                }
                break;
            case 2:
                if (_bossCubeType2 >= 1 && _bossCubeType2 <= 7) {
                    return true;
                }
                break;
            case 3:
                if (_bossCubeType3 >= 1 && _bossCubeType3 <= 7) {
                    return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// An index other than 1 or 2, such as 0 or 4, falls through and returns the third type.
    /// </summary>
    public int GetBossCubeType(int index) {
        if (index == 1) {
            return _bossCubeType1;
        } else if (index == 2) {
            return _bossCubeType2;
        }
        return _bossCubeType3;
    }

    /// <summary>
    /// Always reports 0.
    /// </summary>
    public int WallBlockNum {
        get { return 0; }
    }

    // properties access
    public int CurrentStage {
        get { return _currentStage; }
    }

    /// <summary>
    /// x is the row and y the column. Coordinates outside the loaded grid return false, so callers
    /// can test neighbours across the edge without a range check. The result is true only for grid
    /// code 59.
    /// </summary>
    public bool BackgroundSun(int x, int y) {
        if (x < 0 || x >= row) {
            return false;
        }
        if (y < 0 || y >= colum) {
            return false;
        }
        return _stageAsData[x, y] == 59;
    }

    /// <summary>
    /// Same bounds rule as BackgroundSun, for grid code 64.
    /// </summary>
    public bool BackgroundKey(int x, int y) {
        if (x < 0 || x >= row) {
            return false;
        }
        if (y < 0 || y >= colum) {
            return false;
        }
        return _stageAsData[x, y] == 64;
    }

    /// <summary>
    /// Same bounds rule as BackgroundSun, for grid code 93.
    /// </summary>
    public bool BackgroundKeyCloudChain1(int x, int y) {
        if (x < 0 || x >= row) {
            return false;
        }
        if (y < 0 || y >= colum) {
            return false;
        }
        return _stageAsData[x, y] == 93;
    }
    /// <summary>
    /// Same bounds rule as BackgroundSun, for grid code 94.
    /// </summary>
    public bool BackgroundKeyCloudChain2(int x, int y) {
        if (x < 0 || x >= row) {
            return false;
        }
        if (y < 0 || y >= colum) {
            return false;
        }
        return _stageAsData[x, y] == 94;
    }
    /// <summary>
    /// Same bounds rule as BackgroundSun, for grid code 95.
    /// </summary>
    public bool BackgroundKeyCloudChain3(int x, int y) {
        if (x < 0 || x >= row) {
            return false;
        }
        if (y < 0 || y >= colum) {
            return false;
        }
        return _stageAsData[x, y] == 95;
    }

    /// <summary>
    /// True only for grid code 1 inside the bounds given by this class's row and colum fields. The
    /// loading methods set those fields together with GameEngine's, so GetRightGap's loop limits
    /// match these bounds.
    /// </summary>
    public bool BackgroundWallSingleEx(int x, int y) {
        if (x < 0 || x >= row) {
            return false;
        }
        if (y < 0 || y >= colum) {
            return false;
        }
        return _stageAsData[x, y] == 1;
    }
}
