// The start: builds the scene, runs the frame loop and turns typed commands into clicks and purchases.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Program
{
    /// <summary>
    /// One frame is a thirtieth of a second, so the 1800 frames Settle allows come to 60 seconds of
    /// play and 15 still frames to half a second.
    /// </summary>
    public const float FRAME_TIME = 1f / 30f;

    public Scene Scene;
    public TextWriter Output;

    /// <summary>
    /// Maps the word after "buy" to one purchase call on the IAP connection; Execute lowercases
    /// that word before the lookup, and every key here is lower case, so "2MIN" finds "2min".
    /// </summary>
    static readonly Dictionary<string, Action<IAPConnection>> Purchases = new Dictionary<string, Action<IAPConnection>>
    {
        { "2000", c => c.Buy2000Corns() }, { "5000", c => c.Buy5000Corns() }, { "12000", c => c.Buy12000Corns() },
        { "21000", c => c.Buy21000Corns() }, { "32000", c => c.Buy32000Corns() }, { "45000", c => c.Buy45000Corns() },
        { "99999", c => c.Buy99999Corns() }, { "199999", c => c.Buy199999Corns() }, { "399999", c => c.Buy399999Corns() },
        { "599999", c => c.Buy599999Corns() }, { "2min", c => c.Buy2Minutes() }, { "5min", c => c.Buy5Minutes() },
        { "removead", c => c.BuyDisableAD() }, { "pack1", c => c.BuyPackage1() }, { "pack2", c => c.BuyPackage2() },
    };

    // The player's rewards: when each is ready, and how it is taken.
    static readonly Dictionary<string, (Func<UserRewardManager, bool> Ready, Action<UserRewardManager> Take)> Rewards =
        new Dictionary<string, (Func<UserRewardManager, bool>, Action<UserRewardManager>)>
    {
        { "level", (r => r.IsRewardLevelReadyToday(), r => r.FinishLevelReward()) },
        { "20", (r => r.IsRewardTimeReadyToday(20), r => r.FinishTimeReward20()) },
        { "30", (r => r.IsRewardTimeReadyToday(30), r => r.FinishTimeReward30()) },
        { "60", (r => r.IsRewardTimeReadyToday(60), r => r.FinishTimeReward60()) },
        { "daily", (r => r.IsDailyCoinsReady, r => r.UpdateDailyCoinsTime()) },
    };

    // The commands that play on the board; the victory or lose window covers it once the stage is over.
    static readonly string[] BoardCommands = { "swap", "tap", "hammer", "drill", "bomb", "chui", "time", "coins" };

    public static void Main(string[] args)
    {
        int stage, seed;
        // A GAME_SEED that parses as an integer seeds UnityEngine.Random so runs can be repeated;
        // an unset or non-numeric value leaves the default seeding.
        if (int.TryParse(Environment.GetEnvironmentVariable("GAME_SEED"), out seed)) UnityEngine.Random.InitState(seed);
        // A first argument picks the stage before any scene is built; a non-number, or a stage
        // OpenStage refuses, ends the program before the game starts.
        if (args.Length > 0 && (!int.TryParse(args[0], out stage) || !OpenStage(stage, Console.Out))) return;
        Program program = Start(Console.Out);
        // End of input (ReadLine gives null) is run as "quit", so the pause notice is still sent
        // before the loop stops.
        while (program.Execute(Console.ReadLine() ?? "quit")) { }
    }

    public static Program Start(TextWriter output)
    {
        // The scene is settled before anything is printed, so the first board shown is the one
        // left after the opening frames have run.
        var program = new Program { Output = output, Scene = Scene.Build() };
        program.Settle();
        program.Output.WriteLine("Game started. Commands: swap ROW COL up|down|left|right, tap ROW COL, board, stage N, unlock N, reset, click NAME, buy N, reward [level|20|30|60|daily], hammer, drill, bomb, chui, time, coins, hide, show, status, quit");
        program.PrintStatus();
        program.PrintStageSize();
        program.PrintBoard();
        return program;
    }

    void PrintStageSize()
    {
        Output.WriteLine("stage " + StageManager.GetInstance().CurrentStage + ": " + Scene.Engine.row + " rows, " + Scene.Engine.colum + " columns");
    }

    /// <summary>Makes a stage the player's stage, as the map does when an opened stage is chosen.</summary>
    public static bool OpenStage(int stage, TextWriter output)
    {
        // Stages are numbered from 1 to MapPanel.STAGE_NUM; zero, negatives and larger numbers are
        // refused.
        if (stage < 1 || stage > MapPanel.STAGE_NUM)
        {
            output.WriteLine("error: there are stages 1 to " + MapPanel.STAGE_NUM);
            return false;
        }
        // Stage 1 is never checked; any other stage reads its lock record with a default of 1, so
        // a stage with no stored record counts as locked and only a stored 0 opens it.
        if (stage > 1 && PlayerPrefs.GetInt(StageManager.LOCK_RECORD_PREFIX + stage, 1) != 0)
        {
            output.WriteLine("error: stage " + stage + " is locked");
            return false;
        }
        // Only the stored stage changes here; Main builds the scene after this call, and Execute's
        // stage command rebuilds it.
        UserManager.GetInstance().Stage = stage;
        return true;
    }

    public void RunFrames(int count)
    {
        // Ticks a fixed number of frames, without waiting for the board to stop as Settle does.
        for (int i = 0; i < count; i++) Engine.Tick(FRAME_TIME);
    }

    /// <summary>Runs frames until the board has been still for a while (at most a minute of play).</summary>
    public void Settle()
    {
        GameEngine engine = Scene.Engine;
        // Stops at whichever comes first: 15 frames in a row with nothing moving, or 1800 frames
        // in all, so a board that never comes to rest is cut off after a minute.
        for (int frame = 0, still = 0; frame < 1800 && still < 15; frame++)
        {
            Engine.Tick(FRAME_TIME);
            // A won stage counts as moving until the victory view is shown, so a winning command
            // returns only after the victory has appeared.
            bool moving = engine.HaveMovingCubes() || engine.Splashing || engine.DestroyingCubes || engine.HavePowerFlying()
                || engine.HaveGatherBulletFlying() || engine.IsViewWindowMoving()
                || (engine.StageWon && !GameView.GetInstance().VictoryShown) || BulletFlying();
            // Any movement resets the count, so the 15 still frames must follow one another.
            still = moving ? 0 : still + 1;
        }
    }

    /// <summary>
    /// Names that Scene.Prefab gives the bullet prefabs (field name without "Prefab"), with the
    /// "(Clone)" suffix Unity adds to an instantiated copy.
    /// </summary>
    static readonly string[] Bullets = { "chuiPropBullet(Clone)", "zuanPropBullet(Clone)", "bombPropBullet(Clone)", "timePropBullet(Clone)", "coinsBullet(Clone)" };

    /// <summary>A booster, time prop or coin still on its way.</summary>
    static bool BulletFlying()
    {
        foreach (string name in Bullets)
        {
            // GameObject.Find only sees active objects, so a bullet that has been destroyed or
            // deactivated no longer counts as flying.
            if (GameObject.Find(name) != null) return true;
        }
        return false;
    }

    /// <summary>The background tile the engine hits at a cell: the tile panel's tile at the cell's position.</summary>
    GameCubeBackground TileAt(int r, int c)
    {
        GameEngine engine = Scene.Engine;
        Transform panel = engine._backgroundTilePanel.transform;
        for (int i = 0; i < panel.childCount; i++)
        {
            Transform tile = panel.GetChild(i);
            // Compares positions exactly: with tiles 60 wide, column 3 matches only a tile at x =
            // 180; a cell off the board, or a tile at any other position, gives null.
            if (tile.localPosition.x == c * engine.tileWidth && tile.localPosition.y == r * engine.tileHeight)
                return tile.GetComponent<GameCubeBackground>();
        }
        return null;
    }

    GameCube CubeAt(string[] words)
    {
        int r, c;
        GameEngine engine = Scene.Engine;
        // Needs the command word, a row and a column, both integers; extra words are left for the
        // caller, as swap's direction.
        if (words.Length < 3 || !int.TryParse(words[1], out r) || !int.TryParse(words[2], out c))
        {
            Output.WriteLine("usage: " + words[0] + " ROW COL" + (words[0] == "swap" ? " up|down|left|right" : ""));
            return null;
        }
        // Row and column must lie within the engine's row and column counts, both counted from 0.
        if (r < 0 || r >= engine.row || c < 0 || c >= engine.colum)
        {
            Output.WriteLine("error: " + r + " " + c + " is off the board (" + engine.row + " rows, " + engine.colum + " columns)");
            return null;
        }
        GameCube cube = engine.cubesScriptReflection[r, c];
        // A cell inside the board can hold no cube; that is reported and null is returned, so
        // callers only need to check for null.
        if (cube == null) Output.WriteLine("error: no cube at " + r + " " + c);
        return cube;
    }

    /// <summary>A finger down on the cube, moved by (dx, dy) cells, then lifted: what the engine delivers as OnPress.</summary>
    void Touch(GameCube cube, int dx, int dy)
    {
        Vector3 p = cube.transform.position;
        var start = new Vector2(p.x, p.y);
        // Each cell of movement is one tile width or height, and positive dy moves the finger up.
        var end = new Vector2(p.x + dx * Scene.Engine.tileWidth, p.y + dy * Scene.Engine.tileHeight);
        // The touch is set before each OnPress, so the cube reads the start position when pressed
        // and the end position when released.
        Input.SetTouches(new Touch { position = start, phase = TouchPhase.Began });
        cube.SendMessage("OnPress", true);
        Input.SetTouches(new Touch { position = end, phase = TouchPhase.Ended });
        cube.SendMessage("OnPress", false);
        // Clears the touches so later frames see no finger on the screen.
        Input.SetTouches();
    }

    /// <summary>Runs one command; false when the game should end.</summary>
    public bool Execute(string line)
    {
        // Splits on spaces and drops empty pieces, so a blank or all-space line does nothing and
        // the loop goes on.
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string command = words[0].ToLowerInvariant();
        // Board commands are refused once the stage is won or lost; the others still run, so a new
        // stage can be chosen.
        if (Array.IndexOf(BoardCommands, command) >= 0 && (Scene.Engine.StageWon || Scene.Engine.StageLost))
        {
            Output.WriteLine("error: the stage is over; choose a stage with stage N");
            return true;
        }
        switch (command)
        {
            case "quit":
                // The player leaves the game: the engine tells the scripts so.
                UnityEngine.Engine.ApplicationPause(true);
                return false;
            case "status":
                PrintStatus();
                return true;
            case "board":
                PrintBoard();
                return true;
            case "stage":
                int stage;
                // Needs exactly one integer; the scene is only rebuilt when OpenStage accepts the
                // stage, so a refused stage leaves the current board as it is.
                if (words.Length != 2 || !int.TryParse(words[1], out stage)) { Output.WriteLine("usage: stage N"); return true; }
                if (!OpenStage(stage, Output)) return true;
                Scene = Scene.Build();
                Settle();
                PrintStageSize();
                break;
            case "unlock":
                int last;
                if (words.Length != 2 || !int.TryParse(words[1], out last) || last < 1) { Output.WriteLine("usage: unlock N"); return true; }
                // Passes one less than N to SetToStage and reports stages 1 to N as open; N below
                // 1 gets the usage message.
                StageManager.GetInstance().SetToStage(last - 1);
                Output.WriteLine("stages 1 to " + last + " are open");
                // Unlock and reset only change the stored stage records, so they return without
                // settling or redrawing the board.
                return true;
            case "reset":
                StageManager.GetInstance().ResetAllStages();
                Output.WriteLine("all stages are locked again");
                return true;
            case "hammer":
                // Hammer, drill and bomb press the bottom banner's buttons; PrintStatus then names
                // the chosen booster, which waits for a cube to be tapped.
                Scene.BottomBanner.PressChui();
                break;
            case "drill":
                Scene.BottomBanner.PressZuan();
                break;
            case "bomb":
                Scene.BottomBanner.PressBomb();
                break;
            case "chui":
                // Turns on the hammer tile mode directly, so the next tap goes through the guarded
                // tap case below to a background tile.
                Scene.Engine.ChuiMode = true;
                break;
            case "hide":
            case "show":
                // The hide-jewels button gets OnPress with true for "hide" and false otherwise.
                Scene.HideJewels.SendMessage("OnPress", words[0] == "hide");
                break;
            case "time":
                // Puts a time prop bullet at the bottom banner's origin, scaled to 100 by 100.
                GameObject time = UnityEngine.Object.Instantiate(Scene.TimePropBulletPrefab);
                time.transform.parent = Scene.BottomBanner.transform;
                time.transform.localScale = new Vector3(100f, 100f, 1f);
                time.transform.localPosition = Vector3.zero;
                break;
            case "coins":
                // Without coordinates the coin starts from cell 0 0; with coordinates CubeAt
                // checks them, so "coins 2" alone gets the usage message.
                GameCube from = CubeAt(words.Length > 1 ? words : new[] { "coins", "0", "0" });
                if (from == null) return true;
                // As a cleared coin jewel does (GameCube.NotifyDestroyed): a tile-sized coin under the top banner.
                GameObject coin = UnityEngine.Object.Instantiate(from.coinsBulletPrefab);
                coin.transform.parent = GameTopBannerView.GetInstance().transform;
                coin.transform.localScale = new Vector3(Scene.Engine.tileWidth, Scene.Engine.tileHeight, 1f);
                coin.transform.position = from.transform.position;
                break;
            // Cases are tried in order, so this guarded tap must stay before the plain tap case;
            // in hammer tile mode the tap goes to the background tile instead of the cube.
            case "tap" when Scene.Engine.ChuiMode:
                int tr, tc;
                if (words.Length < 3 || !int.TryParse(words[1], out tr) || !int.TryParse(words[2], out tc)) { Output.WriteLine("usage: tap ROW COL"); return true; }
                GameCubeBackground tile = TileAt(tr, tc);
                // TileAt does no bounds check of its own; a cell with no tile at its position, on
                // or off the board, ends up here.
                if (tile == null) { Output.WriteLine("error: no tile at " + tr + " " + tc); return true; }
                tile.SendMessage("OnPress", true);
                tile.SendMessage("OnPress", false);
                break;
            case "tap":
            case "swap":
                GameCube cube = CubeAt(words);
                if (cube == null) return true;
                // A tap is a touch that starts and ends on the same cube.
                if (words[0] == "tap") { Touch(cube, 0, 0); break; }
                string dir = words.Length > 3 ? words[3].ToLowerInvariant() : "";
                // Left and right move along x and up and down along y; a missing or unknown
                // direction leaves both at zero and is refused, e.g. "swap 2 3 north".
                int dx = dir == "left" ? -1 : dir == "right" ? 1 : 0, dy = dir == "up" ? 1 : dir == "down" ? -1 : 0;
                if (dx == 0 && dy == 0) { Output.WriteLine("error: the direction is up, down, left or right"); return true; }
                Touch(cube, dx, dy);
                break;
            case "click":
                if (words.Length != 2) { Output.WriteLine("usage: click NAME"); return true; }
                // The name must match an object on the screen exactly; that object then gets
                // OnClick, as a button press would send.
                GameObject target = GameObject.Find(words[1]);
                if (target == null) { Output.WriteLine("error: no object named " + words[1] + " on the screen"); return true; }
                target.SendMessage("OnClick");
                break;
            case "buy":
                Action<IAPConnection> buy;
                if (words.Length != 2 || !Purchases.TryGetValue(words[1].ToLowerInvariant(), out buy))
                {
                    Output.WriteLine("error: buy one of " + string.Join(", ", Purchases.Keys));
                    return true;
                }
                // The purchasing flag is set before the purchase call, and PrintStatus shows it
                // after the command.
                IAPConnection.GetInstance().Purchasing = true;
                buy(IAPConnection.GetInstance());
                break;
            case "reward":
                UserRewardManager rewards = UserRewardManager.GetInstance();
                // With no argument, shows today's counts and each reward whose ready check passes,
                // in the dictionary's order, without taking any of them.
                if (words.Length == 1)
                {
                    var ready = new List<string>();
                    foreach (var reward in Rewards) if (reward.Value.Ready(rewards)) ready.Add(reward.Key);
                    Output.WriteLine("levels finished today " + rewards.GetFinishedLevelToday() + "  seconds played today " + rewards.GetPlayedSecondsToday()
                        + "  ready: " + (ready.Count == 0 ? "none" : string.Join(", ", ready)) + "  daily coins in " + rewards.GetDailyCoinsLeftTime());
                    return true;
                }
                (Func<UserRewardManager, bool> Ready, Action<UserRewardManager> Take) chosen;
                if (words.Length != 2 || !Rewards.TryGetValue(words[1].ToLowerInvariant(), out chosen)) { Output.WriteLine("usage: reward [level|20|30|60|daily]"); return true; }
                // A reward that is not ready is refused and its take action is not run.
                if (!chosen.Ready(rewards)) { Output.WriteLine("error: reward " + words[1] + " is not ready"); return true; }
                chosen.Take(rewards);
                break;
            default:
                Output.WriteLine("error: unknown command '" + words[0] + "'");
                return true;
        }
        // Only commands that break out of the switch get here; each is settled and then printed,
        // while those that return earlier print only their own message.
        Settle();
        PrintStatus();
        PrintBoard();
        return true;
    }

    // The mark after a power cube's type, by GetPowerType: bomb, row, column, same type, big bomb.
    static readonly string[] PowerMarks = { "", "", "B", "R", "C", "", "T", "X" };

    /// <summary>The board, top row first: each cell's cube type, power mark and "i" under spread ice, "##" where there is no cube.</summary>
    public void PrintBoard()
    {
        GameEngine engine = Scene.Engine;
        var text = new System.Text.StringBuilder();
        text.Append("     ");
        // The five-space margin matches the row labels below: a number padded to four places and a
        // space.
        for (int c = 0; c < engine.colum; c++) text.Append(c.ToString().PadLeft(5));
        text.AppendLine();
        // Rows are printed from the highest down to 0, so row 0 is the bottom line, matching the
        // swap directions where up raises the row.
        for (int r = engine.row - 1; r >= 0; r--)
        {
            text.Append(r.ToString().PadLeft(4) + " ");
            for (int c = 0; c < engine.colum; c++)
            {
                GameCube cube = engine.cubesScriptReflection[r, c];
                // PowerMarks is indexed by power type plus one, so -1 maps to no mark, 1 to "B"
                // and 5 to "T"; PadLeft never shortens, so a cell text over five characters pushes
                // the rest of the row to the right.
                text.Append((cube == null ? "##" : cube.GetCubeType() + PowerMarks[cube.GetPowerType() + 1] + (cube.IsMuskSpreadIce() ? "i" : "")
                    + (cube.IsChained() ? "c" : "") + (cube.Trapped ? "t" : "")).PadLeft(5));
            }
            text.AppendLine();
        }
        GameTopBannerView top = GameTopBannerView.GetInstance();
        text.Append("stage " + StageManager.GetInstance().CurrentStage + "  moves " + StageManager.GetInstance().StageMoves
            + "  score " + engine.Score + "  goal: " + Scene.TargetText.text);
        foreach (UILabel label in new[] { top.gatherLabel1, top.gatherLabel2, top.gatherLabel3, top.gatherLabel4 })
        {
            // Only gather labels that are active and have text are printed.
            if (label.gameObject.activeSelf && label.text != "") text.Append("  [" + label.text + "]");
        }
        text.AppendLine();
        // Victory and loss are checked separately; each that holds gets its own line.
        if (engine.StageWon) text.AppendLine("VICTORY");
        if (engine.StageLost) text.AppendLine("LOST");
        Output.Write(text.ToString());
    }

    public void PrintStatus()
    {
        UserManager user = UserManager.GetInstance();
        UserRewardManager reward = UserRewardManager.GetInstance();
        Output.WriteLine("coins " + user.Corns + "  stage " + user.Stage
            + "  review " + (reward.ReviewRewarded ? "rewarded" : "not rewarded")
            + "  review window " + (Scene.MessageWindow.reviewWindow.activeSelf ? "open" : "closed")
            + "  daily coins " + (reward.IsDailyCoinsReady ? "ready" : "taken")
            + "  purchasing " + IAPConnection.GetInstance().Purchasing);
        GameBottomBannerView banner = Scene.BottomBanner;
        // When more than one booster is pressed, only the first of hammer, drill and bomb is
        // named.
        string booster = banner.ChuiPressed ? "hammer" : banner.ZuanPressed ? "drill" : banner.BombPressed ? "bomb" : null;
        if (booster != null) Output.WriteLine("booster chosen: " + booster + " (tap a cube)");
        // A negative ChuiX means hammer tile mode is on but no cell has been picked yet.
        if (Scene.Engine.ChuiMode) Output.WriteLine("hammer tile mode: " + (Scene.Engine.ChuiX < 0 ? "tap a cell" : "marker at " + Scene.Engine.ChuiX + " " + Scene.Engine.ChuiY));
        // The jewels count as hidden when the engine's game panel is inactive.
        if (!Scene.Engine._gamePanel.gameObject.activeSelf) Output.WriteLine("jewels hidden");
        if (Scene.MessageWindow.warningLabel.gameObject.activeSelf) Output.WriteLine("message: " + Scene.MessageWindow.warningLabel.text);
        // A URL opened by the game is reported whenever Application.lastOpenedURL is set.
        if (Application.lastOpenedURL != null) Output.WriteLine("opened " + Application.lastOpenedURL);
    }
}
