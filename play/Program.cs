// The start: builds the scene, runs the frame loop and turns typed commands into clicks and purchases.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Program
{
    public const float FRAME_TIME = 1f / 30f;

    public Scene Scene;
    public TextWriter Output;

    static readonly Dictionary<string, Action<IAPConnection>> Purchases = new Dictionary<string, Action<IAPConnection>>
    {
        { "2000", c => c.Buy2000Corns() }, { "5000", c => c.Buy5000Corns() }, { "12000", c => c.Buy12000Corns() },
        { "21000", c => c.Buy21000Corns() }, { "32000", c => c.Buy32000Corns() }, { "45000", c => c.Buy45000Corns() },
        { "99999", c => c.Buy99999Corns() }, { "199999", c => c.Buy199999Corns() }, { "399999", c => c.Buy399999Corns() },
        { "599999", c => c.Buy599999Corns() }, { "2min", c => c.Buy2Minutes() }, { "5min", c => c.Buy5Minutes() },
        { "removead", c => c.BuyDisableAD() }, { "pack1", c => c.BuyPackage1() }, { "pack2", c => c.BuyPackage2() },
    };

    public static void Main(string[] args)
    {
        Program program = Start(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null && program.Execute(line)) { }
    }

    public static Program Start(TextWriter output)
    {
        var program = new Program { Output = output, Scene = Scene.Build() };
        program.RunFrames(2);
        program.Output.WriteLine("Game started. Commands: click NAME, buy N, status, quit");
        program.PrintStatus();
        return program;
    }

    public void RunFrames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Tick(FRAME_TIME);
    }

    /// <summary>Runs one command; false when the game should end.</summary>
    public bool Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0].ToLowerInvariant())
        {
            case "quit":
                return false;
            case "status":
                PrintStatus();
                return true;
            case "click":
                if (words.Length != 2) { Output.WriteLine("usage: click NAME"); return true; }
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
                IAPConnection.GetInstance().Purchasing = true;
                buy(IAPConnection.GetInstance());
                break;
            default:
                Output.WriteLine("error: unknown command '" + words[0] + "'");
                return true;
        }
        RunFrames(2);
        PrintStatus();
        return true;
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
        if (Scene.MessageWindow.warningLabel.gameObject.activeSelf) Output.WriteLine("message: " + Scene.MessageWindow.warningLabel.text);
        if (Application.lastOpenedURL != null) Output.WriteLine("opened " + Application.lastOpenedURL);
    }
}
