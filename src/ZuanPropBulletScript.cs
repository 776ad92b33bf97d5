using UnityEngine;

/// <summary>
/// The drill booster. GameCube.OnPress puts it on the power panel at the left edge of the tapped
/// cube's row; it bores through the row to the right edge in 0.5 seconds, and on arrival the engine
/// clears every cube of the row and the board shakes.
/// </summary>
public class ZuanPropBulletScript : MonoBehaviour
{
	public const float BORE_TIME = 0.5f;

	private int _row;

	void Start()
	{
		GameEngine engine = GameEngine.GetInstance();
		_row = Mathf.RoundToInt(transform.localPosition.y / engine.tileHeight);
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3((engine.colum - 1) * engine.tileWidth, transform.localPosition.y, transform.localPosition.z),
		                                      "time", BORE_TIME,
		                                      "islocal", true,
		                                      "easetype", iTween.EaseType.linear,
		                                      "onComplete", "OnTweenComplete",
		                                      "onCompleteTarget", gameObject
		                                     ));

		engine.ResetBackgroundBlockFlags();
	}

	void OnTweenComplete()
	{
		Destroy(gameObject);

		GameEngine.GetInstance().Shake(3);
		GameEngine.GetInstance().InvokeZuanRow(_row);
	}
}
