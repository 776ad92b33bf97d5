using UnityEngine;

/// <summary>
/// A gathered piece that flies from the board to its goal slot in the top banner. The spawner
/// raises GameEngine.FlyingGatherBulletNum; on arrival the count drops again, the piece is added
/// to the goal through StageManager.AddGatherTypeN and the bullet destroys itself.
/// </summary>
public class GatherBullet : MonoBehaviour
{
	// The goal slot to fly to and the cube type it counts as. Both are set right after
	// Instantiate, before Start runs.
	public Transform targetTransform;
	public int cubeType;

	public const float FLY_TIME = 0.8f;
	private const float ARRIVE_SCALE = 0.6f;

	private bool _arrived;

	void Start ()
	{
		if (targetTransform == null)
		{
			// No goal slot takes this type: nothing to fly to, the bullet only leaves the count.
			OnFlyComplete();
			return;
		}

		iTween.MoveTo(gameObject, iTween.Hash("position",
		                                      new Vector3(targetTransform.position.x, targetTransform.position.y, transform.position.z),
		                                      "time", FLY_TIME,
		                                      "islocal", false,
		                                      "easetype", iTween.EaseType.easeInQuad,
		                                      "onComplete", "OnFlyComplete",
		                                      "onCompleteTarget", gameObject
		                                     ));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", transform.localScale * ARRIVE_SCALE,
		                                       "time", FLY_TIME,
		                                       "islocal", true,
		                                       "easetype", iTween.EaseType.linear
		                                      ));
	}

	void OnFlyComplete()
	{
		if (_arrived)
		{
			return;
		}
		_arrived = true;

		Destroy(gameObject);

		// The flying count drops before the goal is counted, so the victory and loss checks run
		// in AddGatherTypeN see this bullet as landed.
		GameEngine.GetInstance().FlyingGatherBulletNum--;

		if (targetTransform == null)
		{
			return;
		}

		StageManager.GetInstance().AddGatherTypeN(cubeType, 1);
		MusicManager.GetInstance().PlaySE(16, 100, 2);
	}
}
