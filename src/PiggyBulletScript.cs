/// <summary>
/// A piggy thrown at a fruit, in the same arc as a ball: it turns the target cube into the bullet
/// type (749). The target was marked PiggyTarget at launch; the mark is cleared when the piggy lands.
/// </summary>
public class PiggyBulletScript : BallBulletScript
{
    public PiggyBulletScript()
    {
        _type = GameCube.CUBE_PIGGY_3;
        _spriteName = "CubePiggy1";
    }

    protected override void Land()
    {
        targetScript.PiggyTarget = false;
    }
}
