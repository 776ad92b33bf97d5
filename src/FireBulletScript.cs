using UnityEngine;

/// <summary>
/// A flame thrown at a fruit, in the same arc as a ball, spinning as it flies: it sets the target
/// cube on fire (cube type 934, the first of the fire stages 934 to 937) and shows a fire burst
/// there. The target was marked FireTargetted at launch; the mark is cleared when the flame lands.
/// </summary>
public class FireBulletScript : BallBulletScript
{
    public const int FIRE_CUBE_TYPE = 934;

    private const int ROTATE_SPEED = 360;

    public FireBulletScript()
    {
        _type = FIRE_CUBE_TYPE;
        _spriteName = "CubeFireBullet";
    }

    void LateUpdate()
    {
        transform.Rotate(new Vector3(0, 0, 1), ROTATE_SPEED * Time.deltaTime);
    }

    protected override void Land()
    {
        targetScript.FireTargetted = false;
        GameEngine.GetInstance().DisplayFireBurst(targetScript.GetCOX(), targetScript.GetCOY());
    }
}
