/*
 * Moves a prop bullet toward its target cube in steps that shrink as it closes in, then applies
 * the prop's effect to that cube. SetBulletType and SetTargetCube must both be called before the
 * first frame, because Start picks the sprite from the type and Update reads the target. Update
 * acts only on odd frame counts, so the bullet lands on frame 29 and applies its effect on frame
 * 31.
 */
using UnityEngine;

/// <summary>
/// Projectile that flies toward one GameCube over FLY_FRAMES frames and, on arrival, changes its
/// type or raises its OutputNum. Type must be set before Start runs.
/// </summary>
public class PropBulletScript : MonoBehaviour
{
    private UISprite _sprite;
    /// <summary>
    /// Types 1 to 6 each get their own sprite and cube change; any other value shows the default
    /// sprite and only raises OutputNum.
    /// </summary>
    private int _type;

    private GameCube targetScript;
    public const int FLY_FRAMES = 30;
    private int _frameIndex;

    void Start()
    {
		
        _sprite = GetComponent(typeof(UISprite)) as UISprite;

        switch(_type)
        {
        case 1:
            _sprite.spriteName = "propBullet1";
            break;
        case 2:
            _sprite.spriteName = "propBullet2";
            break;
        case 3:
            _sprite.spriteName = "propBullet3";
            break;
        case 4:
            _sprite.spriteName = "propBullet4";
            break;
        case 5:
            _sprite.spriteName = "propBullet5";
            break;
        case 6:
            _sprite.spriteName = "Fruit7";
            break;
        default:

            _sprite.spriteName = "cubeProps4";
            break;

        }
        // Resizing after the sprite name is set makes the widget match the chosen sprite's pixel
        // size.
        _sprite.MakePixelPerfect();

        _frameIndex = 0;

        if(_type == 6)
        {
            // Type 6 stops the RotateMyself spin, so the prefab must carry that component or
            // rotator is null here.
            RotateMyself rotator = GetComponent(typeof(RotateMyself)) as RotateMyself;
            rotator.speed = 0;
        }
    }

    void Update()
    {
        // Each moving frame k covers 1/(FLY_FRAMES − k) of the remaining distance: frame 1 moves
        // 1/29, frame 3 moves 1/27, and frame 29 divides by 1, landing exactly on the target.
        _frameIndex++;

        //减少飞行速度
        if(_frameIndex % 2 == 0)
        {
            return;
        }

        // A target that has become null ends the flight with no effect.
        if(targetScript == null)
        {
            //消失
            Destroy(this.gameObject);
            return;
        }


        //此处停止飞行
        if(_frameIndex >= FLY_FRAMES)
        {
            if(targetScript != null)
            {
                // Types 1 to 5 set the cube to the same numeric type and type 6 sets
                // CUBE_WHITEJEWEL, each followed by NotifyCubeTypeChanged with the cube's
                // coordinates. Other types raise OutputNum without any notification.
                switch(_type)
                {
                case 1:
                    targetScript.ChangeCubeType(1);
                	GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(),targetScript.GetCOY(),1,targetScript);
                    break;
                case 2:
                    targetScript.ChangeCubeType(2);
                	GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(),targetScript.GetCOY(),2,targetScript);
                    break;
                case 3:
                    targetScript.ChangeCubeType(3);
                	GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(),targetScript.GetCOY(),3,targetScript);
                    break;
                case 4:
                    targetScript.ChangeCubeType(4);
                	GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(),targetScript.GetCOY(),4,targetScript);
                    break;
                case 5:
                    targetScript.ChangeCubeType(5);
                	GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(),targetScript.GetCOY(),5,targetScript);
                    break;
                case 6:
                    targetScript.ChangeCubeType((int)BlockStyle.CUBE_WHITEJEWEL);
                	GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(),targetScript.GetCOY(),(int)BlockStyle.CUBE_WHITEJEWEL,targetScript);
                    break;
                default:

                    targetScript.OutputNum += 1;
                    break;

                }
            }

            Destroy(this.gameObject);
            return;
        }

        //位置偏移
        transform.localPosition +=
            (targetScript.transform.localPosition -
                    transform.localPosition)
                / (FLY_FRAMES - _frameIndex);

        //if FRUIT 
        if(_type == 6)
        {
            // The fruit is lifted by twice the frames left, so its path bows upward. After the
            // landing step on frame 29 it sits 2 units above the cube.
            transform.localPosition += new Vector3(0,(FLY_FRAMES - _frameIndex) * 2,0);
        }


    }

    /// <summary>
    /// The type is read in both Start and Update, so a change after Start alters the effect but not
    /// the sprite.
    /// </summary>
    public void SetBulletType(int type)
    {
        _type = type;
    }

    public void SetTargetCube(GameCube cube)
    {
        targetScript = cube;
    }
}
