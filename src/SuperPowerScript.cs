/*
 * Moves an object to TargetPos in 0.15 seconds while stretching it to 100 by 40, then shrinks it
 * to 8 by 2 in 0.075 seconds, and only then acts on the cube in CubeObj before destroying itself.
 * The tweens chain through iTween completion callbacks, so the cube changes about 0.225 seconds
 * after Start.
 */
using UnityEngine;

public class SuperPowerScript : MonoBehaviour {
	const float TWEEN_TIME = 0.15f;

	private int		targetX;
	private int		targetY;
	private Vector3	targetPos;
	private int		powerFlag;

	private GameObject cubeObj;
	private GameCube	cubeBaseScript;

	public Vector3 TargetPos {
		set { this.targetPos = value; }
		get { return this.targetPos; }
	}

	public int PowerFlag {
		set { this.powerFlag = value; }
		get { return this.powerFlag; }
	}

	public GameObject CubeObj {
		set { this.cubeObj = value; }
		get { return this.cubeObj; }
	}

	public GameCube CubeBaseScript {
		set { this.cubeBaseScript = value; }
		get { return this.cubeBaseScript; }
	}

	// Use this for initialization
	void Start () {
		// TargetPos must be set before Start runs, or the object heads for the local origin.
		iTween.MoveTo(gameObject, iTween.Hash("position", targetPos, "time", TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear,
		                                      "onComplete" , "MoveTweenCompleteHandle", "onCompleteTarget", gameObject));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(100, 40, 1), "time", TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear));
	}
	void MoveTweenCompleteHandle() {
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(8, 2, 1), "time", 0.075f, "islocal", true, "easetype", iTween.EaseType.linear, 
		                                       "onComplete" , "ScaleTweenCompleteHandle", "onCompleteTarget", gameObject));
	}
	void ScaleTweenCompleteHandle() {
		if (cubeObj != null) {
			GameCube baseCube = cubeObj.GetComponent (typeof(GameCube)) as GameCube;
			baseCube.DisplaySuperPowerLightAnim();
			// Flags 1 to 3 pick the power type passed on. Flag 5 or any other value leaves the
			// cube's type as it was, though the light animation and destruction still happen.
			switch(powerFlag) {
			case 3:
				baseCube.ChangeToPowerCube(3);
				break;
			case 2:
				baseCube.ChangeToPowerCube(2);
				break;
			case 1:
				baseCube.ChangeToPowerCube(1);
				break;
			case 5:
				break;
			}
			baseCube.PowerFruitsLiveOneStepFlag = true;
			baseCube.DestroyMeBySuperPower(false);
		}

		Destroy (this.gameObject);
	}

	// Update is called once per frame
	void Update () {
	}
}
