/*
 * Moves a projectile straight toward an end point in 15 equal per-frame steps, then holds it in
 * place while its sprite shrinks, and destroys it 21 frames after it stops. SetStartPosition arms
 * the flight, Start finds the child sprite, and Update runs both phases off the _moving flag.
 */
using UnityEngine;

public class BuletScript : MonoBehaviour {
	private bool		_moving;
	private float		_speedX;
	private float		_speedY;
	private const int	FRAME_COUNT = 15;
	private const int	FRAME_COUNT_LAG = 20;
	private int			frameLag;

	private float		endX;
	private float		endY;
	
	private int			_damage;
	private int			_damageIndex;
	private bool		_aiFlag;
	private int			_type;
	
	private UISprite	buletSprite;
	private Vector3		buletSpriteOrigScale;

	// Use this for initialization
	void Start () {
		frameLag = 0;

		Transform buletSpriteTransform = transform.Find ("BuletSprite");
		if (buletSpriteTransform != null) {
			buletSprite = buletSpriteTransform.gameObject.GetComponent(typeof (UISprite)) as UISprite;
			// Set only when the child exists; if SetStartPosition ran before Start, the sprite was
			// still null then, so its scale reset was skipped and this scale is kept instead.
			buletSpriteOrigScale = buletSprite.transform.localScale;
		}
	}

	void Update() {
		if (_moving) {
			// Stops when both axes are within one step, without taking that step: start 0 and end
			// 150 give a speed of 10 and a halt at x 140. Zero distance on both axes stops at
			// once.
			if (Mathf.Abs (endX - transform.localPosition.x) <= Mathf.Abs (_speedX)
			    && Mathf.Abs(endY - transform.localPosition.y) <= Mathf.Abs (_speedY)) {
				_moving = false;
			} else {
				transform.localPosition = new Vector3(transform.localPosition.x + _speedX, transform.localPosition.y + _speedY, -1.5f);
			}
		} else {
			frameLag ++;

			if(buletSprite != null) {
				// Shrinks by 10% a frame, so after 21 frames about 11% of the original size
				// remains.
				buletSprite.transform.localScale = new Vector3(buletSprite.transform.localScale.x * 0.9f, buletSprite.transform.localScale.y * 0.9f, buletSprite.transform.localScale.z);
			}

			if(frameLag > FRAME_COUNT_LAG) {
				InvokeAttackEffect();
				Destroy(gameObject);
			}
		}
	}

	public void InvokeAttackEffect() {
		if (SettingManager.GetInstance ().IsMagicEffectEnable () == false) {
			return;
		}
	}

	public void SetStartPosition(float startx, float starty, float endx, float endy, int index) {
		this._moving = true;
		transform.localPosition = new Vector3 (startx, starty, -1.5f);

		if(buletSprite != null) {
			buletSprite.transform.localScale = buletSpriteOrigScale;
		}

		this._speedX = (endx - startx) / FRAME_COUNT;
		this._speedY = (endy - starty) / FRAME_COUNT;
		this.endX = endx;
		this.endY = endy;
		this._damageIndex = index;
	}

	public void SetAttackData(int damage, bool ai, int type) {
		_damage = damage;
		_aiFlag = ai;
		_type = type;
	}
}
