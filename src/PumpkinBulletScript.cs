/*
 * Flies a bean from its spawn point to a target cube over 60 frames and turns that cube into a
 * white jewel on arrival. Both exit paths, arrival and a null target, destroy the bullet and
 * decrement GameEngine's FlyingBeansNum once.
 */
using UnityEngine;

public class PumpkinBulletScript : MonoBehaviour
{
    private UISprite _sprite;
    private int _type;

    private GameCube targetScript;
    public const int FLY_FRAMES = 60;
    public const float FLY_DOWN_TWEEN_TIME = 0.4f;
    private int _frameIndex;

    void Start()
    {
		

        _sprite = GetComponent(typeof(UISprite)) as UISprite;

        _sprite.MakePixelPerfect();


        _frameIndex = 0;

    }

    void Update()
    {
        _frameIndex++;

        if(targetScript == null)
        {
            Destroy(this.gameObject);
            GameEngine.GetInstance().FlyingBeansNum -= 1;
            return;
        }
        //此处停止飞行
        if(_frameIndex >= FLY_FRAMES)
        {
            if(targetScript != null)
            {
                targetScript.ChangeCubeType((int)BlockStyle.CUBE_WHITEJEWEL);
                GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(),targetScript.GetCOY(),(int)BlockStyle.CUBE_WHITEJEWEL,targetScript);

            }

            Destroy(this.gameObject);
            GameEngine.GetInstance().FlyingBeansNum -= 1;
            return;
        }

        //位置偏移
        var offset = (targetScript.transform.localPosition -transform.localPosition) / (FLY_FRAMES - _frameIndex);
        // Frame k moves 1/(60 − k) of the remaining distance. The next line then adds (60 − k) ×
        // 0.5 upward, for example 29.5 on frame 1 and 0.5 on frame 59.
        transform.localPosition += offset;
        transform.localPosition += new Vector3(0,(FLY_FRAMES - _frameIndex) * 0.5f,0);

        Vector3 position = transform.localPosition;

        // Caps y half a tile below the top row, so the arc never climbs past it. For example,
        // tileHeight 100 and CurrentTopRow 8 give a cap of 750.
        if(position.y > GameEngine.GetInstance().tileHeight*GameEngine.GetInstance().CurrentTopRow - GameEngine.GetInstance().tileHeight/2)
        {
            transform.localPosition = new Vector3(transform.localPosition.x,GameEngine.GetInstance().tileHeight*GameEngine.GetInstance().CurrentTopRow - GameEngine.GetInstance().tileHeight/2,transform.localPosition.z);
        }
    }


    void FlyDownTweenCompleteHandle()
    {
    }

    public void SetBulletType(int type)
    {
        _type = type;
    }

    public void SetTargetCube(GameCube cube)
    {
        targetScript = cube;
    }
}
