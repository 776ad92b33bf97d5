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

    // The training banner of a teaching stage and the texts of its steps, shown in turn.
    public GameObject trainingBanner;
    public UILabel trainingLabel;
    public string[] trainingSteps;

    private int _trainingStep;

    /// <summary>
    /// The player did what the current training step asked: the banner opens again with the next
    /// step, or stays closed once the last step is done.
    /// </summary>
    public void CheckNextTrainingStep()
    {
        _trainingStep++;
        if (trainingSteps == null || _trainingStep >= trainingSteps.Length)
        {
            CloseTrainingBanner();
            return;
        }
        if (trainingLabel != null)
        {
            trainingLabel.text = trainingSteps[_trainingStep];
        }
        if (trainingBanner != null)
        {
            trainingBanner.SetActive(true);
        }
    }

    public void CloseTrainingBanner()
    {
        if (trainingBanner != null)
        {
            trainingBanner.SetActive(false);
        }
    }

    public void ShowWarning(string message)
    {
        warningLabel.text = message;
        warningLabel.gameObject.SetActive(true);
    }
}
