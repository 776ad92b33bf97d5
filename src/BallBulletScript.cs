using UnityEngine;

/// <summary>
/// A ball thrown at a fruit: over FLY_FRAMES frames it arcs onto the target cube and turns it into
/// the bullet type (745, the ball). The spawner raised GameEngine.FlyingBeansNum; every way out
/// of the flight lowers it again.
/// </summary>
public class BallBulletScript : MonoBehaviour
{
    private UISprite _sprite;
    protected int _type = GameCube.CUBE_BALL;
    protected string _spriteName = "CubeBall";

    protected GameCube targetScript;
    public const int FLY_FRAMES = 40;
    private int _frameIndex;

    void Start()
    {
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        if (_sprite != null)
        {
            _sprite.spriteName = _spriteName;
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
        if (_frameIndex >= FLY_FRAMES)
        {
            Land();
            targetScript.ChangeCubeType(_type);
            GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(), targetScript.GetCOY(), _type, targetScript);
            Destroy(this.gameObject);
            GameEngine.GetInstance().FlyingBeansNum -= 1;
            return;
        }

        //位置偏移
        transform.localPosition += (targetScript.transform.localPosition - transform.localPosition) / (FLY_FRAMES - _frameIndex);
        // The lift shrinks to nothing at the last frame, which makes the flight an arc.
        transform.localPosition += new Vector3(0, (FLY_FRAMES - _frameIndex) * 0.5f, 0);
    }

    /// <summary>
    /// Runs when the bullet reaches its target, before the target takes the bullet type.
    /// </summary>
    protected virtual void Land()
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
