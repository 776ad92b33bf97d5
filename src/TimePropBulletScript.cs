/*
 * Flies a time prop to the top banner's moves target over 0.75 seconds. On arrival it adds 60 to
 * the game's time through AddTime and plays a sound.
 */
using UnityEngine;

public class TimePropBulletScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(GameTopBannerView.GetInstance().targetMovesObj.transform.position.x,
		                                                            GameTopBannerView.GetInstance().targetMovesObj.transform.position.y,
		                                                            GameTopBannerView.GetInstance().targetMovesObj.transform.position.z - 0.2f				),
		                                     "time", 0.75f,
		                                     "islocal",false,
		                                     "onComplete","OnTweenComplete",
		                                     "onCompleteTarget",gameObject
		                                    ));
	}


	void OnTweenComplete()
	{
		// Destroy only takes effect at the end of the frame, so the calls below still run.
		Destroy(this.gameObject);

		GameEngine.GetInstance().AddTime(60f);
		
		
		//播铃声sound
		MusicManager.GetInstance().PlaySE(55,100,3);
	}
	
}
