/*
 * Animates one coin flying from its spawn point to the top banner's coin target over 1.5 seconds,
 * keeping its own z. When the tween ends it adds one coin and plays a sound, and the coin shrinks
 * on every frame of the flight.
 */
using UnityEngine;

public class CoinsBulletScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{

		//插值
		iTween.MoveTo(gameObject,iTween.Hash("position",
		                                     new Vector3(GameTopBannerView.GetInstance().coinsBulletTargetObj.transform.position.x,
		            GameTopBannerView.GetInstance().coinsBulletTargetObj.transform.position.y,
		            transform.position.z
		                                                ),
		                                     "time", 1.5f,
		                                     "islocal",false,
		                                     "onComplete","OnTweenComplete2",
		                                     "onCompleteTarget",gameObject
		                                    ));
	
	}

	void OnTweenComplete2()
	{
		//碰到目标对象
		//1.销毁自己
		Destroy(this.gameObject);
		
		//2.播声音
		UserManager.GetInstance().AddCorns(1);
		MusicManager.GetInstance().PlaySE(18,100,2);

	}


	// Update is called once per frame
	void Update ()
	{
		Vector3 scale = transform.localScale;
		// Shrinks by 2% per frame, with both axes following x, until x reaches 40. From 100 that
		// takes 46 frames (100 × 0.98^46 ≈ 39.5), after which the scale stays at 40 by 40.
		if (scale.x <= 40)
		{
			transform.localScale = new Vector3(40,40,1);
		}
		else
		{
			transform.localScale = new Vector3(transform.localScale.x * 0.98f,transform.localScale.x * 0.98f,1);
		}
		
	}
}
