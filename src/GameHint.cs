/*
 * Shows a hint sprite that travels along a path of board cells and loops until hidden. Show copies
 * a flat array of coordinate pairs, places the sprite at the first pair, and chains linear 0.9 s
 * iTween moves to each following pair. tweenCompleteHandle advances the index and restarts from
 * the first pair after the last. Hide clears the display flag, so the next completion callback
 * stops the chain.
 */
using UnityEngine;

public class GameHint : MonoBehaviour {

	private static GameHint _instance;
	private UISprite _sprite;
	private int displayIndex=1;
	private float tweenTime = 0.9f;
	private Quaternion _origRotation;
	
	private float[] distances;
	private bool display=false;
	private int[] points;

    void Start() {
		_instance = this;
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		_origRotation = transform.localRotation;

		_sprite.alpha=0;

		_sprite.depth=100;

		display = false;
    }

    void Update() {}

	public static GameHint GetInstance() {
		return _instance;
	}

	public void Show(int[] pointsArray) {
		display=true;
		displayIndex=1;
		_sprite.alpha=1;

		points = new int[pointsArray.Length];
		for (int i = 0; i < points.Length; i++) {
			points[i]=pointsArray[i];
		}

		transform.localPosition = GameEngine.GetInstance().GetCubePosition(points[0],points[1]);

		TweenToNext();
	}

	public void Hide(){
		display=false;
		_sprite.alpha=0;
	}

	void TweenToNext () {
		if(!display){
			return;
		}

		iTween.MoveTo (gameObject, iTween.Hash ( 
			"position", GameEngine.GetInstance().GetCubePosition(points[displayIndex*2],points[displayIndex*2+1]), 
			"time", tweenTime, 
			"easetype", iTween.EaseType.linear,
			"islocal", true, 
			"onComplete", "tweenCompleteHandle", 
			"onCompleteTarget", gameObject
		));
	}

	void tweenCompleteHandle () {
		if(!display){
			return;
		}

		displayIndex+=1;
		// Example with six entries: index 2 reaches pair 2, then index 3 gives 8 > 6, so the
		// sprite snaps back to pair 0 and heads for pair 1.
		if(displayIndex*2+2 > points.Length){
			displayIndex=1;
			transform.localPosition = GameEngine.GetInstance().GetCubePosition(points[0],points[1]);
		}

		TweenToNext();
	}
}
