/*
 * Closes the review prompt and sets ReviewRewarded, which UserRewardManager saves to PlayerPrefs
 * at once.
 */
using UnityEngine;

public class ReviewWindowNeverButton : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

    void OnClick()
    {
        MessageWindow.GetInstance().CloseReviewWindow();
        MusicManager.GetInstance().PlayButtonClickSound();

        UserRewardManager.GetInstance().ReviewRewarded = true;
    }
}
