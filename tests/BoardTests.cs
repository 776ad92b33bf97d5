/*
 * Plays the board through Program's commands: the stage-one start, swaps that do or do not make a
 * line, the idle hint, and the end of a stage by victory or by running out of moves.
 * game.FindSwap() supplies a swap that makes a line, and the "board" output compares the board
 * before and after a move. StageEndTests cut a stage down to one move with AddMoves and let the
 * last swap end it.
 */
using System;
using UnityEngine;
using Xunit;

public class BoardTests
{
    [Fact]
    public void StartBuildsStageOneWithNoReadyLine()
    {
        Program game = Start.Game();
        GameEngine engine = game.Scene.Engine;
        Assert.Equal(1, StageManager.GetInstance().CurrentStage);
        Assert.Equal(1, StageManager.GetInstance().StageMode);
        // Stage one has nine rows. The loop checks every row for three of a type side by side, so
        // the start holds no ready horizontal line.
        Assert.Equal(9, engine.row);
        Assert.Contains("Get 500 score.", game.Scene.TargetText.text);
        for (int r = 0; r < engine.row; r++)
            for (int c = 0; c + 2 < engine.colum; c++)
                Assert.False(engine.cubesScriptReflection[r, c].GetCubeType() == engine.cubesScriptReflection[r, c + 1].GetCubeType()
                    && engine.cubesScriptReflection[r, c].GetCubeType() == engine.cubesScriptReflection[r, c + 2].GetCubeType());
    }

    [Fact]
    public void SwapThatMakesALineClearsScoresAndSpendsAMove()
    {
        Program game = Start.Game();
        string output = game.Run("swap " + game.FindSwap());

        // A new stage-one game has 20 moves, so one accepted swap leaves 19; every cell must be
        // filled again after the clear.
        Assert.Contains("moves 19", output);
        Assert.DoesNotContain("score 0 ", output);
        GameEngine engine = game.Scene.Engine;
        for (int r = 0; r < engine.row; r++)
            for (int c = 0; c < engine.colum; c++)
                Assert.NotNull(engine.cubesScriptReflection[r, c]);
    }

    [Fact]
    public void SwapWithoutALineChangesNothing()
    {
        Program game = Start.Game();
        GameEngine engine = game.Scene.Engine;
        string before = game.Run("board");
        string swap = null;
        // Picks the first pair of different neighbours in row 0 whose rightward swap is not the
        // one FindSwap offers.
        for (int c = 0; c + 1 < engine.colum && swap == null; c++)
        {
            int a = engine.cubesScriptReflection[0, c].GetCubeType(), b = engine.cubesScriptReflection[0, c + 1].GetCubeType();
            string s = "0 " + c + " right";
            if (a != b && game.FindSwap() != s) swap = s;
        }
        string after = game.Run("swap " + swap);
        // The output after the refused swap ends with the whole board as printed before it, so
        // nothing moved.
        Assert.EndsWith(before, after);
        Assert.Contains("error: 9 0 is off the board", game.Run("swap 9 0 up"));
        Assert.Contains("error: the direction", game.Run("swap 0 0 north"));
        // Stage 3 is unlocked and opened. Its layout has no cube at (0, 0), which both the swap
        // and, by its error, the coins command need, and it starts with 30 moves.
        StageManager.GetInstance().SetToStage(2);
        game.Run("stage 3");
        Assert.Contains("error: no cube at 0 0", game.Run("swap 0 0 up"));
        Assert.Contains("error: no cube at 0 0", game.Run("coins"));
        Assert.Contains("moves 30", game.Run("board"));
    }

    [Fact]
    public void HintShowsAfterAWhileWithoutAMove()
    {
        Program game = Start.Game();
        UISprite hint = GameHint.GetInstance().GetComponent<UISprite>();
        // No hint after 60 frames; by 210 frames without a move it shows, and a swap hides it
        // again.
        game.RunFrames(60);
        Assert.Equal(0, hint.alpha);
        game.RunFrames(150);
        Assert.Equal(1, hint.alpha);
        game.Run("swap " + game.FindSwap());
        Assert.Equal(0, hint.alpha);
    }

    [Fact]
    public void PlayingOnEndsTheStageAndAWinOpensTheNextStage()
    {
        Program game = Start.Game();
        string output = "";
        // Plays at most 40 swaps, stopping at the first output that reports either end.
        for (int i = 0; i < 40 && !output.Contains("VICTORY") && !output.Contains("LOST"); i++)
        {
            output = game.Run("swap " + game.FindSwap());
        }
        Assert.Contains("VICTORY", output);
        Assert.Equal(2, UserManager.GetInstance().Stage);
        Assert.True(GameView.GetInstance().VictoryShown);
        // A win raises the saved stage to 2, counts one finished level for today and stores 0
        // under stage 2's lock key; an unset key reads as 1.
        Assert.Equal(1, UserRewardManager.GetInstance().GetFinishedLevelToday());
        Assert.Equal(0, PlayerPrefs.GetInt(StageManager.LOCK_RECORD_PREFIX + "2", 1));

        Start.NewRun();
        game = Start.Game(Environment.GetEnvironmentVariable("GAME_DATA_DIR"));
        Assert.Equal(2, StageManager.GetInstance().CurrentStage);
        // Stage 1 runs in mode 1 and stage 2 in mode 3.
        Assert.Equal(3, StageManager.GetInstance().StageMode);
    }
}

public class StageEndTests
{
    [Fact]
    public void RunningOutOfMovesLosesAndKeepsTheStage()
    {
        Program game = Start.Game(stage: 1);
        StageManager.GetInstance().SetToStage(2);
        Assert.Contains("stage 2  moves 25", game.Run("stage 2"));
        // Leaves exactly one move: with 25 moves, AddMoves(1 - 25) adds -24.
        StageManager.GetInstance().AddMoves(1 - StageManager.GetInstance().StageMoves);

        string output = game.Run("swap " + game.FindSwap());
        Assert.Contains("moves 0", output);
        Assert.Contains("LOST", output);
        Assert.False(game.Scene.Engine.GameTimePlaying());
        Assert.Equal(2, UserManager.GetInstance().Stage);
        // After the loss, swaps and boosters are both refused, and the saved stage stays at 2.
        Assert.Contains("error: the stage is over", game.Run("swap " + game.FindSwap()));
        Assert.Contains("error: the stage is over", game.Run("hammer"));
    }

    [Fact]
    public void AGoalStageOutOfMovesIsLostWhateverItsScore()
    {
        Program game = Start.Game(stage: 1);
        StageManager stage = StageManager.GetInstance();
        stage.SetToStage(3);
        Assert.Contains("goal:   [0/3]", game.Run("stage 4"));
        stage.AddMoves(1 - stage.StageMoves);
        // The three goals stay at 0/3, so reaching the target score with the last move still
        // loses, and stage 5 stays locked.
        game.AddScore(stage.TargetScore);

        string output = game.Run("swap " + game.FindSwap());
        Assert.Contains("LOST", output);
        Assert.Contains("error: stage 5 is locked", game.Run("stage 5"));
    }
}
