/*
 * Grants 5000 coins on click, reports the bonus through Umeng.GA and saves ReviewRewarded. It then
 * closes the prompt and opens the app's store page.
 */
using UnityEngine;

public class ReviewWindowOKButton : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }


    void OnClick()
    {
        MusicManager.GetInstance().PlayButtonClickSound();

        UserManager.GetInstance().AddCorns(5000);
        Umeng.GA.Bonus(5000, Umeng.GA.BonusSource.Source5);
        UserRewardManager.GetInstance().ReviewRewarded = true;

        MessageWindow.GetInstance().CloseReviewWindow();
        Application.OpenURL("market://details?id=YOUR_APP_PACKAGE_ID");
    }
}
