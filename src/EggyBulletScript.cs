/// <summary>
/// An eggy thrown at a fruit, in the same arc as a ball: it turns the target cube into the bullet
/// type (760, the first eggy stage).
/// </summary>
public class EggyBulletScript : BallBulletScript
{
    public EggyBulletScript()
    {
        _type = GameCube.CUBE_EGGY_1;
        _spriteName = "CubeEggy1";
    }
}
