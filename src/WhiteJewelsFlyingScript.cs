/*
 * Flies a spinning sprite to a target cell in 0.8 seconds, turns the cube there into a white jewel
 * on arrival, then tells GameEngine the flight is done. SetTarget must be called before Start,
 * since the destination is taken once when the tween begins.
 */
using UnityEngine;

public class WhiteJewelsFlyingScript : MonoBehaviour {
	private UISprite	_sprite;
	private int			_xCo;
	private int			_yCo;
	private GameCube	targetCube;

	private const float FLY_TIME = 0.8f;

	public WhiteJewelsFlyingScript() {
	}

	// Use this for initialization
	void Start () {
		_sprite = GetComponent<UISprite>();
		_sprite.transform.localScale = new Vector3 (60, 60, 1);

		// Without a cube reference the jewel flies to the cell itself.
		iTween.MoveTo(gameObject, iTween.Hash("position", targetCube != null ? targetCube.transform.localPosition : GameEngine.GetInstance().GetCubePosition(_xCo, _yCo), "time", FLY_TIME, "islocal", true, "easetype", iTween.EaseType.linear,
		                                      "onComplete" , "FlyTweenCompleteHandle", "onCompleteTarget", gameObject));
	}

	void FlyTweenCompleteHandle() {
		if (targetCube != null) {
			targetCube.ChangeToWhiteJewel();
		} else {
			// With no cube reference, the cube is looked up only now, on arrival, and a cell that
			// is still empty is skipped.
			targetCube = GameEngine.GetInstance().GetCubeWithTarget(_xCo, _yCo);
			if(targetCube != null) {
				targetCube.ChangeToWhiteJewel();
			}
		}

		Destroy (gameObject);

		GameEngine.GetInstance ().WhiteJewelsFlyFinish ();
	}

	public void SetTarget(int xCo, int yCo, GameCube cubeScript) {
		this._xCo = xCo;
		this._yCo = yCo;
		this.targetCube = cubeScript;
	}

	// Update is called once per frame
	void Update () {
		// At 240 degrees a second, the 0.8-second flight turns about 192 degrees.
		transform.Rotate(new Vector3(0, 0, 1), 240 * Time.deltaTime);
	}
}
