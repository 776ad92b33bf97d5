/*
 * Sends a sprite named from the target cube's type on a 0.2 second linear tween to that cube, and
 * on arrival turns the cube into a power cube unless it already is one. The GameEngine power-gen
 * count is raised in Start and lowered on arrival, so each bullet counts only while in flight.
 */
using UnityEngine;

public class CubePowerGenBulletScript : MonoBehaviour {
	private GameCube targetCubeScript;
	private int powerType;
	private UISprite _sprite;

	public const float TWEEN_TIME = 0.2f;

	public GameCube TargetCubeScript {
		set { this.targetCubeScript = value; }
	}

	public int PowerType {
		set { this.powerType = value; }
	}

	// Use this for initialization
	void Start () {
		// TargetCubeScript must be set before Start, and the destination is the cube's position at
		// that moment.
		iTween.MoveTo(
				gameObject, 
				iTween.Hash("position", targetCubeScript.transform.localPosition, 
					"time", TWEEN_TIME, 
					"islocal", true, 
		        	"easetype", iTween.EaseType.linear,
		        	"onComplete" , "MoveTweenCompleteHandle", 
		            "onCompleteTarget", gameObject)
		    );
		GameEngine.GetInstance ().PowerGenNumIncrease ();

		_sprite = GetComponent<UISprite>();
		_sprite.spriteName = "Fruit" + targetCubeScript.GetCubeType() + "-3";
	}

	void MoveTweenCompleteHandle() {
		if (targetCubeScript.IsPowerCube () == false) {
			targetCubeScript.ChangeToPowerCube(powerType);
		}

		GameEngine.GetInstance ().PowerGenNumDecrease ();

		Destroy (gameObject);
	}
}
