using UnityEngine;

/// <summary>
/// The power a power cube carries. When the cube leaves the board with its power unused, the
/// power is moved to the power panel and flies to a random normal fruit, which becomes a power
/// cube of PowerType (1 bomb, 2 row, 3 column, 5 same type, 6 bomb5) when it lands.
/// </summary>
public class CubePowerScript : MonoBehaviour
{
	public const float FLY_TIME = 0.4f;
	private const int ROTATE_SPEED = 360;

	private int powerType;
	private GameObject targetObj;
	private bool _flying;

	public int PowerType {
		set { this.powerType = value; }
		get { return this.powerType; }
	}

	/// <summary>
	/// Picks a random normal fruit on the board and flies there. With no fruit to take the power,
	/// the power is lost and the object destroys itself.
	/// </summary>
	public void FlyToRandomFruit()
	{
		if (_flying)
		{
			return;
		}

		int xCo;
		int yCo;
		targetObj = GameEngine.GetInstance().GetARandomFruit(out xCo, out yCo);
		if (targetObj == null)
		{
			Destroy(gameObject);
			return;
		}

		_flying = true;
		// Counted with the power generation flights, as CubePowerGenBulletScript does; when the
		// last of them lands the engine checks again whether a swap is possible.
		GameEngine.GetInstance().PowerGenNumIncrease();

		iTween.MoveTo(gameObject, iTween.Hash("position",
		                                      new Vector3(targetObj.transform.position.x, targetObj.transform.position.y, transform.position.z),
		                                      "time", FLY_TIME,
		                                      "islocal", false,
		                                      "easetype", iTween.EaseType.linear,
		                                      "onComplete", "FlyTweenCompleteHandle",
		                                      "onCompleteTarget", gameObject
		                                     ));
	}

	void Update()
	{
		if (_flying)
		{
			transform.Rotate(new Vector3(0, 0, 1), ROTATE_SPEED * Time.deltaTime);
		}
	}

	void FlyTweenCompleteHandle()
	{
		_flying = false;

		GameCube targetCube = null;
		if (targetObj != null)
		{
			targetCube = targetObj.GetComponent(typeof(GameCube)) as GameCube;
		}
		// The fruit picked at launch may have been cleared or powered on the way; the power then
		// goes to another fruit picked now.
		if (targetCube == null || targetCube.IsPowerCube())
		{
			int xCo;
			int yCo;
			GameObject other = GameEngine.GetInstance().GetARandomFruit(out xCo, out yCo);
			targetCube = other == null ? null : other.GetComponent(typeof(GameCube)) as GameCube;
		}

		if (targetCube != null && targetCube.IsPowerCube() == false)
		{
			targetCube.ChangeToPowerCube(powerType);
		}

		GameEngine.GetInstance().PowerGenNumDecrease();

		Destroy(gameObject);
	}
}
