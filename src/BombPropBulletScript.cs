/*
 * Flies a bomb sprite to a GameCube and blows it up there. SetTargetCube must run before Start,
 * which reads the cube's position and tweens toward it over 0.9 seconds. The tween's completion
 * callback then removes the bullet and triggers the explosion.
 */
using UnityEngine;

public class BombPropBulletScript : MonoBehaviour
{

	private GameCube targetCube;
	// Use this for initialization
	void Start ()
	{
		iTween.MoveTo(gameObject,iTween.Hash("position",
		                                     new Vector3(targetCube.transform.position.x,targetCube.transform.position.y,
		            targetCube.transform.position.z - 0.2f),
		                                     "time", 0.9f,
		                                     "islocal",false,
		                                     "onComplete","OnTweenComplete",
		                                     "onCompleteTarget",gameObject
		                                    ));

		GameEngine.GetInstance().ResetBackgroundBlockFlags();

	}


	void OnTweenComplete()
	{
		// Destroy only takes effect at the end of the frame, so the shake, bomb and sound calls
		// below still run.
		Destroy(this.gameObject);
		
		//震动
		GameEngine.GetInstance().Shake(5);
		
		//播炸弹爆炸sound
		GameEngine.GetInstance().InvokeBombSquare(targetCube.GetCOX(),targetCube.GetCOY());
		
		MusicManager.GetInstance().PlaySE(42,100,4);
	}

	public void SetTargetCube(GameCube cube)
	{
		targetCube = cube;
	}
}
