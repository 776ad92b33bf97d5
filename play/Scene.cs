// The start's part of the engine: it builds in code the scene that the engine's scene file would hold.
using UnityEngine;

public class Scene
{
    public GameObject Root;
    public MessageWindow MessageWindow;

    public static Scene Build()
    {
        Engine.Reset();
        var scene = new Scene();
        scene.Root = new GameObject("UI Root");
        scene.Root.SetActive(false);
        Transform root = scene.Root.transform;

        Child(root, "GameEngine").AddComponent<GameEngine>();
        Child(root, "MusicManager").AddComponent<MusicManager>();
        Child(root, "UserRewardManager").AddComponent<UserRewardManager>();
        GameObject iap = Child(root, "GoogleIAB");
        iap.AddComponent<MyGoogleIABEventListener>();
        iap.AddComponent<GoogleIABInit>();

        GameObject messages = Child(root, "MessageWindow");
        scene.MessageWindow = messages.AddComponent<MessageWindow>();
        GameObject review = Child(messages.transform, "ReviewWindow");
        Child(review.transform, "OKButton").AddComponent<ReviewWindowOKButton>();
        Child(review.transform, "LaterButton").AddComponent<ReviewWindowLaterButton>();
        Child(review.transform, "NeverButton").AddComponent<ReviewWindowNeverButton>();
        GameObject warning = Child(messages.transform, "WarningLabel");
        warning.AddComponent<UILabel>();
        warning.SetActive(false);
        scene.MessageWindow.reviewWindow = review;
        scene.MessageWindow.warningLabel = warning.GetComponent<UILabel>();

        GameObject tips = Child(root, "RewardTipsLabel");
        tips.AddComponent<UILabel>();
        tips.AddComponent<UserRewardTipsLabel>();

        scene.Root.SetActive(true);
        return scene;
    }

    public static GameObject Child(Transform parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }
}
