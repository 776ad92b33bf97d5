// The start's part of the engine: it builds in code the scene and the prefabs that the engine's scene
// and prefab files would hold. Art is left blank: sprites carry only their names.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Holds the objects of one built scene that Program drives and prints; each stage change replaces
/// the whole Scene.
/// </summary>
public class Scene
{
    public GameObject Root;
    public GameEngine Engine;
    public MessageWindow MessageWindow;
    public GameBottomBannerView BottomBanner;
    public UILabel TargetText;
    public GameObject HideJewels;
    public GameObject TimePropBulletPrefab;

    public static Scene Build()
    {
        // Runs before any object of the new scene is made.
        UnityEngine.Engine.Reset();
        var scene = new Scene();
        scene.Root = new GameObject("UI Root");
        // The root stays inactive while the objects are built, so Unity defers each added
        // component's Awake until every field is filled and the root is activated at the end.
        scene.Root.SetActive(false);
        Transform root = scene.Root.transform;

        Child(root, "MusicManager").AddComponent<MusicManager>();
        // The reward manager is kept here because the review window's starting state is read from
        // it further down.
        UserRewardManager rewards = Child(root, "UserRewardManager").AddComponent<UserRewardManager>();
        GameObject iap = Child(root, "GoogleIAB");
        iap.AddComponent<MyGoogleIABEventListener>();
        iap.AddComponent<GoogleIABInit>();

        GameObject engine = Child(root, "GameEngine");
        scene.Engine = engine.AddComponent<GameEngine>();
        // The engine's four panels are set before FillPrefabs; they are UIPanel fields, which
        // FillPrefabs leaves alone in any case.
        scene.Engine._backgroundTilePanel = Child(engine.transform, "BackgroundTilePanel").AddComponent<UIPanel>();
        scene.Engine._backgroundPanel = Child(engine.transform, "BackgroundPanel").AddComponent<UIPanel>();
        scene.Engine._gamePanel = Child(engine.transform, "GamePanel").AddComponent<UIPanel>();
        scene.Engine._powerPanel = Child(engine.transform, "PowerPanel").AddComponent<UIPanel>();
        // Every public GameObject field of the engine that is still null gets a built prefab.
        FillPrefabs(scene.Engine);

        GameObject view = Child(root, "GameView");
        GameView gameView = view.AddComponent<GameView>();
        gameView.victoryPanel = Child(view.transform, "VictoryPanel");
        gameView.victoryLabel = Child(gameView.victoryPanel.transform, "VictoryLabel").AddComponent<UILabel>();

        GameObject top = Child(root, "TopBanner");
        GameTopBannerView topView = top.AddComponent<GameTopBannerView>();
        topView._gatherFruit1 = Child(top.transform, "GatherFruit1");
        topView._gatherFruit2 = Child(top.transform, "GatherFruit2");
        topView._gatherFruit3 = Child(top.transform, "GatherFruit3");
        topView._gatherFruit4 = Child(top.transform, "GatherFruit4");
        // Each gather fruit object carries its own label; PrintBoard reads these four labels.
        topView.gatherLabel1 = topView._gatherFruit1.AddComponent<UILabel>();
        topView.gatherLabel2 = topView._gatherFruit2.AddComponent<UILabel>();
        topView.gatherLabel3 = topView._gatherFruit3.AddComponent<UILabel>();
        topView.gatherLabel4 = topView._gatherFruit4.AddComponent<UILabel>();
        topView.targetMovesObj = Child(top.transform, "Moves");
        topView.movesLabel = topView.targetMovesObj.AddComponent<UILabel>();
        topView.coinsBulletTargetObj = Child(top.transform, "Coins");
        GameObject target = Child(top.transform, "StageTarget");
        // The same object carries the stage target label that PrintBoard prints as the goal and
        // the script that works on the target banner.
        scene.TargetText = target.AddComponent<UILabel>();
        target.AddComponent<StageTargetBannerText>();

        GameObject bottom = Child(root, "BottomBanner");
        scene.BottomBanner = bottom.AddComponent<GameBottomBannerView>();
        // Prefabs are filled before the buttons are added; the buttons are UISprite fields, so
        // FillPrefabs would skip them anyway.
        FillPrefabs(scene.BottomBanner);
        scene.BottomBanner.prop1Script = Child(bottom.transform, "HammerButton").AddComponent<UISprite>();
        scene.BottomBanner.prop2Script = Child(bottom.transform, "DrillButton").AddComponent<UISprite>();
        scene.BottomBanner.prop3Script = Child(bottom.transform, "BombButton").AddComponent<UISprite>();
        scene.HideJewels = Child(bottom.transform, "HideJewelsButton");
        scene.HideJewels.AddComponent<UISprite>();
        scene.HideJewels.AddComponent<HideJewelsScript>();
        // The time prop bullet prefab is kept on the scene, where Program's "time" command copies
        // it.
        scene.TimePropBulletPrefab = Prefab("timePropBulletPrefab");

        // The hint and the hammer marker are children of the power panel.
        GameObject hint = Child(scene.Engine._powerPanel.transform, "GameHint");
        hint.AddComponent<UISprite>();
        hint.AddComponent<GameHint>();
        GameObject chui = Child(scene.Engine._powerPanel.transform, "ChuiMarker");
        chui.AddComponent<UISprite>();
        chui.AddComponent<ChuiScript>();

        GameObject messages = Child(root, "MessageWindow");
        scene.MessageWindow = messages.AddComponent<MessageWindow>();
        GameObject review = Child(messages.transform, "ReviewWindow");
        Child(review.transform, "OKButton").AddComponent<ReviewWindowOKButton>();
        Child(review.transform, "LaterButton").AddComponent<ReviewWindowLaterButton>();
        Child(review.transform, "NeverButton").AddComponent<ReviewWindowNeverButton>();
        GameObject warning = Child(messages.transform, "WarningLabel");
        warning.AddComponent<UILabel>();
        // The warning starts inactive; PrintStatus only prints it while it is active.
        warning.SetActive(false);
        scene.MessageWindow.reviewWindow = review;
        // The review window starts open only while the review reward has not been given.
        review.SetActive(!rewards.ReviewRewarded);
        scene.MessageWindow.warningLabel = warning.GetComponent<UILabel>();
        GameObject training = Child(messages.transform, "TrainingBanner");
        scene.MessageWindow.trainingLabel = training.AddComponent<UILabel>();
        scene.MessageWindow.trainingBanner = training;
        training.SetActive(false);

        GameObject tips = Child(root, "RewardTipsLabel");
        tips.AddComponent<UILabel>();
        tips.AddComponent<UserRewardTipsLabel>();

        // Activating the root last lets every component start with its fields already in place.
        scene.Root.SetActive(true);
        return scene;
    }

    public static GameObject Child(Transform parent, string name)
    {
        var go = new GameObject(name);
        // The new object keeps its default transform under the parent.
        go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// Gives each prefab field of a component a prefab: a sprite with an "s" sprite child, and the script
    /// the game looks for on it. Number prefabs are labels, except the case's, whose counter and flying
    /// jewels are sprites.
    /// </summary>
    static void FillPrefabs(MonoBehaviour owner)
    {
        // Only public instance fields of type GameObject that are still null are filled, so a
        // prefab set earlier is kept.
        foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.FieldType == typeof(GameObject) && f.GetValue(owner) == null) f.SetValue(owner, Prefab(f.Name));
        }
    }

    static GameObject Prefab(string field)
    {
        // The prefab is named by the field without "Prefab", e.g. "cubePrefab" gives "cube";
        // fruitTrappedBulletPrefab is the one field given another name.
        GameObject prefab = UnityEngine.Engine.NewPrefab(field == "fruitTrappedBulletPrefab" ? "cubeTrappedBullet" : field.Replace("Prefab", ""));
        Type script = ScriptOf(field);
        // A cube prefab gets a Background child sprite; every other prefab goes on to the label or
        // sprite choice.
        if (script == typeof(GameCube))
        {
            Child(prefab.transform, "Background").AddComponent<UISprite>();
        }
        else if (script == typeof(LabelUpInDownOut) || field.EndsWith("LabelPrefab") || (field.EndsWith("NumPrefab") && field != "caseNumPrefab"))
        {
            // A label for a LabelUpInDownOut prefab, a field ending in "LabelPrefab", or one
            // ending in "NumPrefab" other than caseNumPrefab, which gets a sprite.
            prefab.AddComponent<UILabel>();
        }
        else
        {
            prefab.AddComponent<UISprite>();
        }
        // Every prefab gets a child named "s" with a sprite, whatever its script.
        Child(prefab.transform, "s").AddComponent<UISprite>();
        if (script != null)
        {
            Component component = prefab.AddComponent(script);
            // A cube's own prefab fields are filled the same way, which is where Program's coins
            // command finds coinsBulletPrefab.
            if (script == typeof(GameCube)) FillPrefabs((GameCube)component);
        }
        return prefab;
    }

    static Type ScriptOf(string field)
    {
        // Picks the script a prefab needs by the field's name; names not listed get DestroyMe2S.
        switch (field)
        {
            case "cubePrefab": return typeof(GameCube);
            case "cubeBackgroundPrefab": return typeof(GameCubeBackground);
            case "GatherBulletPrefab": return typeof(GatherBullet);
            case "EggBulletPrefab": return typeof(EggBulletScript);
            case "fruitTrappedBulletPrefab": return typeof(FruitTrappedBulletScript);
            case "coinsBulletPrefab": return typeof(CoinsBulletScript);
            case "cubePowerPrefab":
            case "chainDestroyPrefab":
            case "spiderDestroyPrefab":
            case "spiderNetDestroyPrefab": return typeof(CubePowerScript);
            case "bombPowerStarBurstPrefab":
            case "bombSplashPrefab": return typeof(BombPowerScript);
            case "ballBulletPrefab": return typeof(BallBulletScript);
            case "eggyBulletPrefab": return typeof(EggyBulletScript);
            case "fireBulletPrefab": return typeof(FireBulletScript);
            case "mudBulletPrefab": return typeof(MudBulletScript);
            case "piggyBulletPrefab": return typeof(PiggyBulletScript);
            case "pumpkinBulletPrefab": return typeof(PumpkinBulletScript);
            case "snowMonsterBulletPrefab": return typeof(SnowMonsterBulletScript);
            case "gameTextPrefab": return typeof(LabelUpInDownOut);
            case "victorySpritePrefab": return typeof(SpriteUpInDownOut1);
            case "volutionCirclePrefab": return null; // CubeVolutionObj adds the ring script itself
            case "chuiPropBulletPrefab": return typeof(ChuiPropBulletScript);
            case "zuanPropBulletPrefab": return typeof(ZuanPropBulletScript);
            case "timePropBulletPrefab": return typeof(TimePropBulletScript);
            case "superPowerPrefab": return typeof(SuperPowerScript);
            case "cubePowerGenBulletPrefab": return typeof(CubePowerGenBulletScript);
            case "bombPropBulletPrefab": return typeof(BombPropBulletScript);
            default: return typeof(DestroyMe2S);
        }
    }
}
