using UnityEngine;

/// <summary>
/// The message layer over the game: the review window and short warnings for the player.
/// </summary>
public class MessageWindow : MonoBehaviour
{
    private static MessageWindow _instance;

    public GameObject reviewWindow;
    public UILabel warningLabel;

    public static MessageWindow GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    public void CloseReviewWindow()
    {
        reviewWindow.SetActive(false);
    }

    public void ShowWarning(string message)
    {
        warningLabel.text = message;
        warningLabel.gameObject.SetActive(true);
    }
}
