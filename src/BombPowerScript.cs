using UnityEngine;

/// <summary>
/// The splash of a bomb power: it spreads from the bomb's cell over TargetMatrix x TargetMatrix
/// tiles (3 for a bomb, 5 for bomb5) while it fades, then destroys itself. The cubes themselves
/// are cleared by GameEngine.InvokePowerGemEx; this is what the player sees of it.
/// </summary>
public class BombPowerScript : MonoBehaviour
{
	public const float SPREAD_TIME = 0.3f;
	private const float ALPHA_SPEED = 1f / SPREAD_TIME;

	private int targetMatrix = 3;
	private UISprite _sprite;

	public int TargetMatrix {
		set { this.targetMatrix = value; }
		get { return this.targetMatrix; }
	}

	void Start ()
	{
		_sprite = GetComponent(typeof(UISprite)) as UISprite;

		// Starts at one tile and grows to the whole splash area.
		transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
		iTween.ScaleTo(gameObject, iTween.Hash("scale",
		                                       new Vector3(GameEngine.GetInstance().tileWidth * targetMatrix, GameEngine.GetInstance().tileHeight * targetMatrix, 1),
		                                       "time", SPREAD_TIME,
		                                       "islocal", true,
		                                       "easetype", iTween.EaseType.linear,
		                                       "onComplete", "SpreadTweenCompleteHandle",
		                                       "onCompleteTarget", gameObject
		                                      ));
	}

	void Update ()
	{
		if (_sprite != null)
		{
			_sprite.alpha -= ALPHA_SPEED * Time.deltaTime;
		}
	}

	void SpreadTweenCompleteHandle()
	{
		Destroy(gameObject);
	}
}
