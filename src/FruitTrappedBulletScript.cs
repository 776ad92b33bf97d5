using UnityEngine;

/// <summary>
/// A cleared fruit that flies into a trapped fruit of the same type and adds one to its
/// TrappedCredit. GameEngine.TrapBulletFlying looks for a game panel child named
/// "cubeTrappedBullet(Clone)", so the bullet keeps the parent and name it was given.
/// </summary>
public class FruitTrappedBulletScript : MonoBehaviour
{
	public const float FLY_TIME = 0.5f;

	private GameObject targetObj;

	/// <summary>
	/// Starts the flight at once. The bullet shares the target's parent, so the target's local
	/// position is used.
	/// </summary>
	public void FlyToFruit(GameObject target)
	{
		targetObj = target;
		if (targetObj == null)
		{
			Destroy(gameObject);
			return;
		}

		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(targetObj.transform.localPosition.x, targetObj.transform.localPosition.y, transform.localPosition.z),
		                                      "time", FLY_TIME,
		                                      "islocal", true,
		                                      "easetype", iTween.EaseType.linear,
		                                      "onComplete", "FlyTweenCompleteHandle",
		                                      "onCompleteTarget", gameObject
		                                     ));
	}

	void FlyTweenCompleteHandle()
	{
		if (targetObj != null)
		{
			GameCube targetCube = targetObj.GetComponent(typeof(GameCube)) as GameCube;
			if (targetCube != null && targetCube.Trapped)
			{
				targetCube.TrappedCredit += 1;
			}
		}

		Destroy(gameObject);
	}
}
