using UnityEngine;

/// <summary>
/// A matched egg-type piece that flies into the last egg of the match. Each bullet was counted on
/// the egg (GameCube.EggBulletNum); on arrival it hits the egg through DestroyMeEgg, where only the
/// last arrival makes the egg grow.
/// </summary>
public class EggBulletScript : MonoBehaviour
{
	public const float FLY_TIME = 0.3f;

	private GameCube targetScript;
	private int _type;
	private UISprite _sprite;

	void Start ()
	{
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		if (_sprite == null)
		{
			_sprite = GetComponentInChildren<UISprite>();
		}
		if (_sprite != null)
		{
			_sprite.spriteName = "Fruit" + _type;
		}

		if (targetScript == null)
		{
			Destroy(gameObject);
			return;
		}

		iTween.MoveTo(gameObject, iTween.Hash("position", targetScript.transform.localPosition,
		                                      "time", FLY_TIME,
		                                      "islocal", true,
		                                      "easetype", iTween.EaseType.linear,
		                                      "onComplete", "FlyTweenCompleteHandle",
		                                      "onCompleteTarget", gameObject
		                                     ));
	}

	void FlyTweenCompleteHandle()
	{
		if (targetScript != null)
		{
			targetScript.DestroyMeEgg();
		}

		Destroy(gameObject);
	}

	/// <summary>
	/// The egg to fly into. The bullet shares the egg's parent, so it aims at the egg's local
	/// position.
	/// </summary>
	public void FlyTo(GameCube target)
	{
		targetScript = target;
	}

	public void SetType(int type)
	{
		_type = type;
	}
}
