/*
 * Spins and fades a tile-sized ice sprite while it slides linearly to TargetPos in 0.3 seconds,
 * then destroys it when the tween ends. TargetPos must be set before Start runs, or the tween
 * heads to Vector3.zero.
 */
using UnityEngine;

public class SpreadIceBulletScript : MonoBehaviour
{
    private UISprite _sprite;
    private int _type;
    private Vector3 targetPos;

    private const float MOVE_TWEEN_TIME = 0.3f;
    private const float ALPHA_SPEED = 5;
    private const int ROTATE_SPEED = 180;


    public Vector3 TargetPos
    {
        set
        {
            targetPos = value;
        }
    }

    void Start()
    {
		

        _sprite = GetComponent(typeof(UISprite)) as UISprite;

        _sprite.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth,GameEngine.GetInstance().tileHeight,1);

        iTween.MoveTo(gameObject,iTween.Hash("position",targetPos,
                                             "time", MOVE_TWEEN_TIME
                                             ,"islocal",false,
                                             "easetype",iTween.EaseType.linear,
                                             "onComplete","MoveTweenComplete",
                                             "onCompleteTarget",gameObject
                                            ));
    }

    /// <summary>
    /// Alpha falls by 5 per second, so the sprite is fully clear after 0.2 seconds, before the
    /// 0.3-second move ends; meanwhile it turns 180 degrees per second.
    /// </summary>
    void Update()
    {
        //渐隐
        _sprite.alpha -= ALPHA_SPEED * Time.deltaTime;
        //自转
        _sprite.transform.Rotate(new Vector3(0,0,1),ROTATE_SPEED * Time.deltaTime);
    }

    void MoveTweenComplete()
    {
        Destroy(this.gameObject);

    }
}
