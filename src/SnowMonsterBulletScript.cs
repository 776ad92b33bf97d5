using UnityEngine;

/// <summary>
/// The snow monster's attack. GameEngine.PlaySnowMonsterAttack places it and gives it no target,
/// so it picks a random normal fruit itself, flies there over FLY_FRAMES frames and covers that
/// fruit with spread ice (GameCube.EnableMuskSpreadIce), with a snow effect where it lands. It
/// counts itself in GameEngine.FlyingBeansNum while it flies.
/// </summary>
public class SnowMonsterBulletScript : MonoBehaviour
{
    private UISprite _sprite;

    private GameCube targetScript;
    public const int FLY_FRAMES = 40;
    private int _frameIndex;
    private bool _counted;

    void Start()
    {
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        if (_sprite != null)
        {
            _sprite.spriteName = "CubeSnowMonsterBullet";
            _sprite.MakePixelPerfect();
        }

        _frameIndex = 0;

        int xCo;
        int yCo;
        GameObject target = GameEngine.GetInstance().GetARandomFruit(out xCo, out yCo);
        if (target != null)
        {
            targetScript = target.GetComponent(typeof(GameCube)) as GameCube;
        }
        if (targetScript == null)
        {
            Destroy(this.gameObject);
            return;
        }

        GameEngine.GetInstance().FlyingBeansNum++;
        _counted = true;
    }

    void Update()
    {
        if (!_counted)
        {
            return;
        }

        _frameIndex++;

        // A target cleared on the way ends the attack.
        if (targetScript == null)
        {
            Finish();
            return;
        }

        //此处停止飞行
        if (_frameIndex >= FLY_FRAMES)
        {
            if (!targetScript.IsMusked())
            {
                targetScript.EnableMuskSpreadIce();
            }
            GameEngine.GetInstance().PlaySnowEffect(targetScript.transform.position);

            Finish();
            return;
        }

        //位置偏移
        transform.localPosition += (targetScript.transform.localPosition - transform.localPosition) / (FLY_FRAMES - _frameIndex);
    }

    private void Finish()
    {
        _counted = false;
        GameEngine.GetInstance().FlyingBeansNum -= 1;
        Destroy(this.gameObject);
    }
}
