/*
 * Shows a label while the level reward, a play-time reward or the daily coins can be claimed. It
 * starts hidden and is re-checked every frame, so UserRewardManager's instance must exist by the
 * first Update.
 */
using UnityEngine;

public class UserRewardTipsLabel : MonoBehaviour
{
    private UILabel _label;

    // Use this for initialization
    void Start()
    {
        _label = GetComponent(typeof(UILabel)) as UILabel;
        _label.alpha = 0;

    }

    // Update is called once per frame
    void Update()
    {
        if(UserRewardManager.GetInstance().IsRewardLevelReadyToday()
                || UserRewardManager.GetInstance().IsRewardTimeReadyToday()
                || UserRewardManager.GetInstance().IsDailyCoinsReady)
        {
            _label.alpha = 1;
        }
        else
        {
            _label.alpha = 0;
        }
    }
}
