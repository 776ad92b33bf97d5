using UnityEngine;

/// <summary>
/// A flame thrown at a fruit: over FLAY_FRAMES frames it arcs onto the target cube, sets it on
/// fire (cube type 934, the first of the fire stages 934 to 937) and shows a fire burst there. The
/// target was marked FireTargetted at launch; the mark is cleared when the flame lands. The
/// spawner raised GameEngine.FlyingBeansNum; every way out of the flight lowers it again.
/// </summary>
public class FireBulletScript : MonoBehaviour
{
    public const int FIRE_CUBE_TYPE = 934;

    private UISprite _sprite;

    private GameCube targetScript;
    public const int FLAY_FRAMES = 40;
    private const int ROTATE_SPEED = 360;
    private int _frameIndex;

    void Start()
    {
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        if (_sprite != null)
        {
            _sprite.spriteName = "CubeFireBullet";
            _sprite.MakePixelPerfect();
        }

        _frameIndex = 0;
    }

    void Update()
    {
        _frameIndex++;

        // A target cleared on the way ends the flight; the in-flight count still drops.
        if (targetScript == null)
        {
            Destroy(this.gameObject);
            GameEngine.GetInstance().FlyingBeansNum -= 1;
            return;
        }

        //此处停止飞行
        if (_frameIndex >= FLAY_FRAMES)
        {
            targetScript.FireTargetted = false;
            targetScript.ChangeCubeType(FIRE_CUBE_TYPE);
            GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(), targetScript.GetCOY(), FIRE_CUBE_TYPE, targetScript);
            GameEngine.GetInstance().DisplayFireBurst(targetScript.GetCOX(), targetScript.GetCOY());

            Destroy(this.gameObject);
            GameEngine.GetInstance().FlyingBeansNum -= 1;
            return;
        }

        //位置偏移
        transform.localPosition += (targetScript.transform.localPosition - transform.localPosition) / (FLAY_FRAMES - _frameIndex);
        // The lift shrinks to nothing at the last frame, which makes the flight an arc.
        transform.localPosition += new Vector3(0, (FLAY_FRAMES - _frameIndex) * 0.5f, 0);
        transform.Rotate(new Vector3(0, 0, 1), ROTATE_SPEED * Time.deltaTime);
    }

    public void SetTargetCube(GameCube tCube)
    {
        targetScript = tCube;
    }
}
