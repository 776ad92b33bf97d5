/*
 * Closes the review prompt with a click sound and records nothing, so ReviewRewarded is left
 * unchanged.
 */
using UnityEngine;

public class ReviewWindowLaterButton : MonoBehaviour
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

    }
}
