/*
 * Lays a mask sprite over one grid cell and keeps it in step with the cube there by polling
 * GameEngine every frame. SetXY must supply the cell before the first Update. Each Update then
 * shows or hides the sprite, picks its image from the cell's type and shifts it sideways by the
 * cube's random index.
 */
using UnityEngine;

public class CubeColorMuskScript : MonoBehaviour {

	private UISprite	_sprite;
	private UISprite tempSprite;
	private int			_xCo;
	private	int			_yCo;
    
	private int			_state;

	private const int STATE_HIDE = 0;
	private const int STATE_SHOW = 1;

	private const float ALPHA_SPEED = 5;

	public CubeColorMuskScript() {
	}

	public void SetXY(int xCo, int yCo) {
		_xCo = xCo;
		_yCo = yCo;
	}

	// Use this for initialization
	void Start () {
		_state = STATE_HIDE;
		_sprite = GetComponent<UISprite> ();
	}
	
	// Update is called once per frame
	void Update () {
		GameCube baseCube = GameEngine.GetInstance().GetCubeScriptWithTarget(_xCo, _yCo);
		// The state is worked out afresh each frame from the cube now in the cell, so nothing
		// carries over from the previous frame.
		if (baseCube == null || baseCube.IsNonNormalMuskCube() || baseCube.IsMoving() || baseCube.IsColorChanging()) {
			_state = STATE_HIDE;
		} else {
			_state = STATE_SHOW;
		}
		
		if (_state == STATE_HIDE) {
			_sprite.alpha -= ALPHA_SPEED * Time.deltaTime;
			_sprite.alpha = 0;
		} else {
			_sprite.alpha += ALPHA_SPEED * Time.deltaTime;
			_sprite.alpha = 1;
		}
		
		int type = GameEngine.GetInstance ().GetCubeTypeEx (_xCo, _yCo);
		// Types outside 1 to 6 leave the previous sprite name in place.
		switch (type) {
		case 1:
			_sprite.spriteName = "CubeColorMusk1";
			break;
		case 2:
			_sprite.spriteName = "CubeColorMusk2";
			break;
		case 3:
			_sprite.spriteName = "CubeColorMusk2";
			break;
		case 4:
			_sprite.spriteName = "CubeColorMusk3";
			break;
		case 5:
			_sprite.spriteName = "CubeColorMusk4";
			break;
		case 6:
			_sprite.spriteName = "CubeColorMusk5";
			break;
		}
		
		if (baseCube != null) {
			// X is _yCo times tileWidth plus an offset of -9, -4.5, 0, 4.5 or 9 for indexes 1 to
			// 5, with no offset for any other index. With tileWidth 70 and _yCo 2, index 4 gives
			// 144.5. Y and z are kept, and an empty cell leaves the position as it was.
			switch (baseCube.GetCubeRandomIndex()) {
			case 1:
				_sprite.transform.localPosition = new Vector3 (_yCo * GameEngine.GetInstance().tileWidth - 9f, _sprite.transform.localPosition.y, _sprite.transform.localPosition.z);
				break;
			case 2:
				_sprite.transform.localPosition = new Vector3 (_yCo * GameEngine.GetInstance().tileWidth - 4.5f, _sprite.transform.localPosition.y, _sprite.transform.localPosition.z);
				break;
			case 3:
				_sprite.transform.localPosition = new Vector3 (_yCo * GameEngine.GetInstance().tileWidth, _sprite.transform.localPosition.y, _sprite.transform.localPosition.z);
				break;
			case 4:
				_sprite.transform.localPosition = new Vector3 (_yCo * GameEngine.GetInstance().tileWidth + 4.5f, _sprite.transform.localPosition.y, _sprite.transform.localPosition.z);
				break;
			case 5:
				_sprite.transform.localPosition = new Vector3 (_yCo * GameEngine.GetInstance().tileWidth + 9f, _sprite.transform.localPosition.y, _sprite.transform.localPosition.z);
				break;
			default:
				_sprite.transform.localPosition = new Vector3 (_yCo * GameEngine.GetInstance().tileWidth, _sprite.transform.localPosition.y, _sprite.transform.localPosition.z);
				break;
			}
		}
	}
}
