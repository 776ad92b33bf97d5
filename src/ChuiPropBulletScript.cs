/*
 * Rotates the prop sprite to -45 degrees in 0.2 seconds. When the rotation finishes, it destroys
 * its target cube through DestroyMeByPower(false), removes itself and shakes the screen. A null
 * target skips only the cube removal.
 */
using UnityEngine;

public class ChuiPropBulletScript : MonoBehaviour
{

	private GameCube targetCube;

	// Use this for initialization
	void Start ()
	{
		iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,0,-45),
		                                       "time",0.2f,
		                                       "islocal",true,"easetype",iTween.EaseType.linear,
		                                       "onComplete","RotationComplete",
		                                       "onCompleteTarget",gameObject
		                                      ));

		GameEngine.GetInstance().ResetBackgroundBlockFlags();
	}


	void RotationComplete()
	{
		//1.销毁自己
		//消除CUBE
		if (targetCube != null)
			targetCube.DestroyMeByPower(false);
		Destroy(this.gameObject);

		//震动
		GameEngine.GetInstance().Shake(3);

	}

	public void SetTargetCube(GameCube cube)
	{
		targetCube = cube;
	}
}
