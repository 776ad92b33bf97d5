/*
 * Drives the per-frame visuals and overlay state of a single GameCube: the musk, spread-ice and
 * chain overlays, and the shake, spin and life-bar animations for special cube types. Overlays are
 * child objects cloned from FruitChainPrefab and found again by child name, while muskType and
 * chainType record which overlay is active. Moving a musk re-parents its sprite to the target
 * cube, which then eases it home over a fixed number of frames in UpdateMuskMove.
 * GameEngine.MoveMuskNum counts moves in flight: StartMuskMove and StartDMuskMove raise it, and
 * UpdateMuskMove lowers it when a move ends. The Update* methods are called each frame, return
 * early unless _typeGJ or a predicate matches, and scale motion by Time.deltaTime.
 */
using System;
using UnityEngine;

public partial class GameCube : MonoBehaviour
{
	public void ChangeToMushroom()
	{
		// Cubes that IsNonCanChangeToMushroom rejects keep their type, and the engine is not
		// notified.
		if(IsNonCanChangeToMushroom() == true)
		{
			return;
		}
		
		ChangeCubeType(CUBE_MUSHROOM_1);
		GameEngine.GetInstance().NotifyCubeChangeToMushroom(gridX, gridY, this.gameObject);
		OutputNum = 1;
	}
	
	public void ChangeToCloudWall()
	{
		ChangeCubeType(CUBE_CLOUD_WALL_1);
		GameEngine.GetInstance().NotifyCubeChangeToMushroom(gridX, gridY, this.gameObject);
		OutputNum = 1;
	}
	
	/// <summary>
	/// Fades the spread-ice overlay in while muskType is 5. Otherwise it fades it out and destroys
	/// it once alpha reaches 0, so clearing muskType is enough to remove the overlay over later
	/// frames.
	/// </summary>
	public void UpdateSpreadIceAnim() 
	{
		if(_spreadIceSprite == null)
		{
			return;
		}
		
		if(muskType == 5)
		{
			_spreadIceSprite.alpha += MUSK_ALPHA_SPEED * Time.deltaTime;
			if(_spreadIceSprite.alpha > 1)
			{
				_spreadIceSprite.alpha = 1;
			}
		}
		else
		{
			_spreadIceSprite.alpha -= MUSK_ALPHA_SPEED * Time.deltaTime;
			if(_spreadIceSprite.alpha <= 0)
			{
				GameObject.Destroy(_spreadIceSprite.gameObject);
				_spreadIceSprite = null;
			}
		}
	}
		
	/// <summary>
	/// Only clears muskType here; UpdateSpreadIceAnim sees the change and fades and destroys the
	/// sprite. The engine is then told to spawn a spread-ice bullet from this cell.
	/// </summary>
	public void DisableMuskSpreadIce()
	{
		muskType = 0;
		GameEngine.GetInstance().SpreadIceDestroyed = true;
		GameEngine.GetInstance().BirthASpreadIceBulletRandom(gridX, gridY, transform.position);
	}
	
	public void EnableMuskSpreadIce()
	{
		// The overlay is created once and cached in _spreadIceSprite. It takes the child name
		// "MuskSprite", so the transform.Find lookups in the musk methods reach this object as
		// well.
		if(_spreadIceSprite == null)
		{
			GameObject obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = new Vector3(0, 0, 0);
			obj.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			obj.name = "MuskSprite";
			_spreadIceSprite = obj.GetComponent(typeof(UISprite)) as UISprite;
		}
		_spreadIceSprite.spriteName = "CubeSpreadIce";
		// Starts fully transparent so UpdateSpreadIceAnim fades it in.
		_spreadIceSprite.alpha = 0;
		muskType = 5;
		OutputNum = 1;
	}
		
	/// <summary>
	/// Reuses an existing "MuskSprite" child if there is one and only swaps its sprite name.
	/// MoveMuskToCube relies on this after it re-parents the sprite into the target.
	/// </summary>
	public void EnableMusk1()
	{
		UISprite sprite;
		if(transform.Find("MuskSprite") == null)
		{
			GameObject obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = new Vector3(0, 0, 0);
			obj.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			obj.name = "MuskSprite";
			sprite = obj.GetComponent(typeof(UISprite)) as UISprite;
		}
		else
		{
			sprite = transform.Find("MuskSprite").GetComponent(typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CubeMusk1";
		muskType = 1;
	}
	
	public void EnableMusk2()
	{
		UISprite sprite;
		if(transform.Find("MuskSprite") == null)
		{
			GameObject obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = new Vector3(0, 0, 0);
			obj.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			obj.name = "MuskSprite";
			sprite = obj.GetComponent(typeof(UISprite)) as UISprite;
		}
		else
		{
			sprite = transform.Find("MuskSprite").GetComponent(typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CubeMusk2";
		muskType = 2;
	}
	
	public void EnableMusk3()
	{
		UISprite sprite;
		if(transform.Find("MuskSprite") == null)
		{
			GameObject obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = new Vector3(0, 0, 0);
			obj.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			obj.name = "MuskSprite";
			sprite = obj.GetComponent(typeof(UISprite)) as UISprite;
		}
		else
		{
			sprite = transform.Find("MuskSprite").GetComponent(typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CubeMusk3";
		muskType = 3;
	}
	
	public void EnableDMusk()
	{
		UISprite sprite;
		if(transform.Find("MuskSprite") == null)
		{
			GameObject obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = new Vector3(0, 0, 0);
			obj.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			obj.name = "MuskSprite";
			sprite = obj.GetComponent(typeof(UISprite)) as UISprite;
		}
		else
		{
			sprite = transform.Find("MuskSprite").GetComponent(typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CubeDMusk";
		muskType = 4;
	}
	
	/// <summary>
	/// muskType is cleared even when no sprite child exists. The Destroy takes effect later in the
	/// frame.
	/// </summary>
	public void DisableMusk()
	{
		muskType = 0;
		if(transform.Find("MuskSprite") == null)
		{
			return;
		}
		
		GameObject.Destroy(transform.Find("MuskSprite").gameObject);
	}
	
	/// <summary>
	/// Only types 1–3 move here, and only into a cube with no musk of any kind. The sprite is
	/// re-parented before EnableMusk1–3, so the target reuses it instead of cloning a new one. It
	/// is also re-parented before DisableMusk, so this cube's DisableMusk no longer finds it and
	/// does not destroy it.
	/// </summary>
	public void MoveMuskToCube(GameCube targetCube)
	{
		if(IsMusk1() == false && IsMusk2() == false && IsMusk3() == false)
		{
			return;
		}
		
		if(targetCube.IsMusked() == true)
		{
			return;
		}
		
		if(transform.Find("MuskSprite") == null)
		{
			return;
		}
		GameObject obj = transform.Find("MuskSprite").gameObject;
		obj.transform.parent = targetCube.transform;
		
		// These checks must come before DisableMusk, because DisableMusk resets the muskType they
		// read.
		if(IsMusk1() == true)
		{
			targetCube.EnableMusk1();
		}
		if(IsMusk2() == true)
		{
			targetCube.EnableMusk2();
		}
		if(IsMusk3() == true)
		{
			targetCube.EnableMusk3();
		}
		DisableMusk();
		// A horizontal offset larger than WINDMILL_ROTATE_MIN_SPEED picks direction 1 (flip around
		// Y). Otherwise direction 2 is used (flip around X).
		Vector3 targetPosition = targetCube.transform.localPosition;
		// The direction is the target's, as the target runs the move.
		if(Mathf.Abs(targetPosition.x - transform.localPosition.x) > WINDMILL_ROTATE_MIN_SPEED)
		{
			targetCube._muskMoveDirection = 1;
		}
		else
		{
			targetCube._muskMoveDirection = 2;
		}
		targetCube.StartMuskMove();
		GameEngine.GetInstance().NotifyCubeNMusked(gridX, gridY, this);
	}
	
	/// <summary>
	/// Only a type CUBE_PIGGY_3 cube can jump, and only into a cube with no musk. This cube is
	/// removed only if the engine reports that BirthPiggyRandom placed a piggy.
	/// </summary>
	public void JumpPiggyToCube(GameCube targetCube)
	{
		if(IsPiggyCube3() == false)
		{
			return;
		}
		
		if(targetCube.IsMusked() == true)
		{
			return;
		}
		
		bool piggyPlaced = GameEngine.GetInstance().BirthPiggyRandom(gridX, gridY);
		if(piggyPlaced == true)
		{
			GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, this.gameObject, _lastCOX, _lastCOY, false);
			GameObject.Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// Same hand-off as MoveMuskToCube, but here DisableMusk runs before EnableDMusk. This is
	/// harmless because the sprite has already left this cube's children.
	/// </summary>
	public void MoveDMuskToCube(GameCube targetCube)
	{
		if(IsDMusk() == false)
		{
			return;
		}
		
		if(targetCube.IsMusked() == true)
		{
			return;
		}
		
		if(transform.Find("MuskSprite") == null)
		{
			return;
		}
		GameObject obj = transform.Find("MuskSprite").gameObject;
		obj.transform.parent = targetCube.transform;
		DisableMusk();
		targetCube.EnableDMusk();
		targetCube.StartDMuskMove();
		GameEngine.GetInstance().NotifyCubeNMusked(gridX, gridY, this);
	}
	
	/// <summary>
	/// A missing sprite returns before MoveMuskNum is raised, so the counter stays balanced with
	/// the decrement in UpdateMuskMove.
	/// </summary>
	public void StartMuskMove()
	{
		if(transform.Find("MuskSprite") == null)
		{
			return;
		}
	
		_muskSprite = transform.Find("MuskSprite").GetComponent(typeof(UISprite)) as UISprite;
		_muskMoveType = 1;
		_muskMoveFrameIndex = 0;
		// Saved because UpdateMuskMove resets the sprite to this rotation each frame before
		// applying the flip.
		_muskOrigRotation = _muskSprite.transform.localRotation;
		GameEngine.GetInstance().MoveMuskNum += 1;
	}
	
	public void StartDMuskMove()
	{
		if(transform.Find("MuskSprite") == null)
		{
			return;
		}
		
		_muskSprite = transform.Find("MuskSprite").GetComponent(typeof(UISprite)) as UISprite;
		_muskMoveType = 2;
		_muskMoveFrameIndex = 0;
		GameEngine.GetInstance().MoveMuskNum += 1;
	}
	
	/// <summary>
	/// Resets the background to origRotation so every rotation starts from the same pose.
	/// </summary>
	public void StartFlowerRotate()
	{
		_flowerRotateFrameIndex = 0;
		_flowerRotating = true;
		_cubeBackgroundSprite.transform.localRotation = origRotation;
	}
	
	/// <summary>
	/// The phases are counted in frames, while the speeds are in degrees per second. Frames 1–30
	/// turn forward at FLOWER_ROTATE_STEP, frames 31–45 turn back at 300, and the rest up to
	/// BOWLING_SHAKE_FRAME_COUNT turn forward again. After that the sprite steers back toward
	/// origRotation.
	/// </summary>
	public void UpdateFlowerRotate()
	{
		if(_flowerRotating == true)
		{
			_flowerRotateFrameIndex++;
			if(_flowerRotateFrameIndex <= 30)
			{
				_cubeBackgroundSprite.transform.Rotate(new Vector3(0, 0, 1), FLOWER_ROTATE_STEP * Time.deltaTime);
			}
			else if(_flowerRotateFrameIndex <= 45)
			{
				_cubeBackgroundSprite.transform.Rotate(new Vector3(0, 0, 1), -300 * Time.deltaTime);
			}
			else if(_flowerRotateFrameIndex <= BOWLING_SHAKE_FRAME_COUNT)
			{
				_cubeBackgroundSprite.transform.Rotate(new Vector3(0, 0, 1), FLOWER_ROTATE_STEP * Time.deltaTime);
			}
			else
			{
			
				Quaternion rotation = _cubeBackgroundSprite.transform.localRotation;
				// Treats the gap in the quaternions' z component, scaled by 180/π, as the
				// remaining offset. Once that is within one frame's step, it snaps to origRotation
				// and stops.
				if(Mathf.Abs(rotation.z - origRotation.z) * 180 / 3.1415926f <= FLOWER_ROTATE_STEP * Time.deltaTime)
				{
					_cubeBackgroundSprite.transform.localRotation = origRotation;
					_flowerRotating = false;
				}
				else
				{
					if(_cubeBackgroundSprite.transform.localRotation.z > origRotation.z)
					{
						_cubeBackgroundSprite.transform.Rotate(new Vector3(0, 0, 1), -300 * Time.deltaTime);
					}
					else
					{
						_cubeBackgroundSprite.transform.Rotate(new Vector3(0, 0, 1), FLOWER_ROTATE_STEP * Time.deltaTime);
					}
				}
			}
		}
	}
	
	public void UpdateWasherAnim()
	{
		if(_typeGJ != CUBE_WASHER)
		{
			return;
		}
		
		// Level 1 is at rest. Level 2 spins at 1000°/s and level 3 at 2000°/s, and both jitter the
		// background around 80. Unity's int Random.Range excludes its upper bound, so Range(-2, 2)
		// gives 78–81.
		switch(_washerLevel)
		{
		case 1:
			_washerSprite.transform.localRotation = _washerOrigRotation;
			_cubeBackgroundSprite.transform.localScale = new Vector3(80, 80, 1);
			break;
		case 2:
			_washerSprite.transform.Rotate(new Vector3(0, 0, -1), 1000 * Time.deltaTime);
			_cubeBackgroundSprite.transform.localScale = new Vector3(80 + UnityEngine.Random.Range(-2, 2), 80 + UnityEngine.Random.Range(-2, 2), 1);
			break;
		case 3:
			_washerSprite.transform.Rotate(new Vector3(0, 0, -1), 2000 * Time.deltaTime);
			_cubeBackgroundSprite.transform.localScale = new Vector3(80 + UnityEngine.Random.Range(-4, 4), 80 + UnityEngine.Random.Range(-4, 4), 1);
			break;
			
		}
	}
	
	// GJ type:773 (bear)
	public void UpdateBearAnim()
	{
		if(_typeGJ != CUBE_BEAR_1)
		{
			return;
		}
		
		// Shakes on every second frame around _bearOrigPosition, and the amplitude shrinks each
		// time it shakes. Past BEAR_SHAKE_FRAME_COUNT frames the position is restored.
		if(_bearShakeFlag == true)
		{
			_bearFrameIndex++;
			if(_bearFrameIndex % 2 == 0)
			{
				_cubeBackgroundSprite.transform.localPosition = new Vector3(_bearOrigPosition.x + UnityEngine.Random.Range(-_bearShakeGap, _bearShakeGap), _bearOrigPosition.y + UnityEngine.Random.Range(-_bearShakeGap, _bearShakeGap), _bearOrigPosition.z);
				_bearShakeGap -= 1 * Time.deltaTime;
			}
			
			if(_bearFrameIndex > BEAR_SHAKE_FRAME_COUNT)
			{
				_cubeBackgroundSprite.transform.localPosition = _bearOrigPosition;
				_bearShakeFlag = false;
			}
		}
		
		// Each of the four bars covers 10 levels. A bar's background shows only when BearMaxLevel
		// reaches its threshold.
		_bearLifeBarBg_4.alpha = BearMaxLevel < BALL_SPOT_SCALE_5 ? 0 : 1;
		_bearLifeBarBg_3.alpha = BearMaxLevel < 30 ? 0 : 1;
		_bearLifeBarBg_2.alpha = BearMaxLevel < 20 ? 0 : 1;
		_bearLifeBarBg_1.alpha = BearMaxLevel < 10 ? 0 : 1;
		if(BearMaxLevel < BALL_SPOT_SCALE_5)
		{
			_bearLifeBarFg_4.alpha = 0;
		}
		if(BearMaxLevel < 30)
		{
			_bearLifeBarFg_3.alpha = 0;
		}
		if(BearMaxLevel < 20)
		{
			_bearLifeBarFg_2.alpha = 0;
		}
		
		
		
		// Each bar's target is its share of _bearLevel. With a level of 25 the targets are 2.5,
		// 1.5, 0.5 and -0.5, so only bars 3 and 4 drain, to half and to empty.
		float lifebar1 = _bearLevel * 1.0f / 10.0f;
		float lifebar2 =  (_bearLevel - 10) * 1.0f / 10.0f;
		float lifebar3 = (_bearLevel - 20) * 1.0f / 10.0f;
		float lifebar4 = (_bearLevel - 30) * 1.0f / 10.0f;
		// Fills only drain, at 0.1 per second, and are never raised here.
		if(_bearLifeBarFg_1.fillAmount > lifebar1)
		{
			_bearLifeBarFg_1.fillAmount -= 0.1f * Time.deltaTime;
		}
		if(_bearLifeBarFg_2.fillAmount > lifebar2)
		{
			_bearLifeBarFg_2.fillAmount -= 0.1f * Time.deltaTime;
		}
		if(_bearLifeBarFg_3.fillAmount > lifebar3)
		{
			_bearLifeBarFg_3.fillAmount -= 0.1f * Time.deltaTime;
		}
		if(_bearLifeBarFg_4.fillAmount > lifebar4)
		{
			_bearLifeBarFg_4.fillAmount -= 0.1f * Time.deltaTime;
		}
		
	}
	
	public void UpdateSpiderAnim()
	{
		if(IsChainSpider() == false)
		{
			return;
		}
		
		
		// SpiderLife counts the hits taken, so the target is the fraction of life left. Max 10
		// after 4 hits gives 0.6.
		float lifebar = (SpiderMaxLife - SpiderLife) * 1.0f / SpiderMaxLife;
		if(_spiderLifeBarFg.fillAmount > lifebar)
		{
			_spiderLifeBarFg.fillAmount -= 0.1f * Time.deltaTime;
		}
		
	}
	
	// GJ type:769 (pan)
	public void UpdatePanAnim()
	{	
		if(_typeGJ != CUBE_PAN_1)
		{
			return;
		}
		
		// Same shake as the bear, but on every third frame and for 90 frames. The six balls jitter
		// only on x, with half the amplitude.
		if(_panShakeFlag == true)
		{
			_panFrameIndex++;
			if(_panFrameIndex % 3 == 0)
			{
				_cubeBackgroundSprite.transform.localPosition = new Vector3(_panOrigPosition.x + UnityEngine.Random.Range(-_panShakeGap, _panShakeGap), _panOrigPosition.y + UnityEngine.Random.Range(-_panShakeGap, _panShakeGap), _panOrigPosition.z);
				for(int i = 0; i < 6; i++)
				{
					_panSprites[i].transform.localPosition = new Vector3(_panBallOrigPosition[i].x + UnityEngine.Random.Range(-_panShakeGap / 2.0f, _panShakeGap / 2.0f), _panBallOrigPosition[i].y, _panBallOrigPosition[i].z);
				}
				_panShakeGap -= 1 * Time.deltaTime;
			}
			
			if(_panFrameIndex > 90)
			{
				_cubeBackgroundSprite.transform.localPosition = _panOrigPosition;
				_panShakeFlag = false;
			}
		}
		
		// All six sprites are shown, then indices from 7 − _panLevel upward are hidden. Level 1
		// hides none, level 3 hides indices 4 and 5, and level 7 hides all six.
		for(int i = 0; i < 6; i++)
		{
			_panSprites[i].alpha = 1;
		}
		
		for(int i = (7 - _panLevel); i < 6; i++)
		{
			_panSprites[i].alpha = 0;
		}
	}
	
	
	// GJ type:765 (bowling)
	public void UpdateBowlingAnim()
	{	
		if(_typeGJ != 765)
		{
			return;
		}
		
		// Every third frame the body and all ten balls jitter. Each ball is reset to
		// _bowlingBallOrigRotation before a random ±2° tilt, so the tilt does not build up.
		if(_bowlingShakeFlag == true)
		{
			_bowlingFrameIndex++;
			if(_bowlingFrameIndex % 3 == 0)
			{
				_cubeBackgroundSprite.transform.localPosition = new Vector3(_bowlingOrigPosition.x + UnityEngine.Random.Range(-_bowlingShakeGap, _bowlingShakeGap), _bowlingOrigPosition.y + UnityEngine.Random.Range(-_bowlingShakeGap, _bowlingShakeGap), _bowlingOrigPosition.z);
				for(int i = 0; i < 10; i++)
				{
					_bowlingBallSprites[i].transform.localPosition = new Vector3(_bowlingBallOrigPosition[i].x + UnityEngine.Random.Range(-_bowlingShakeGap / 2.0f, _bowlingShakeGap / 2.0f), _bowlingBallOrigPosition[i].y + UnityEngine.Random.Range(-_bowlingShakeGap / 2.0f, _bowlingShakeGap / 2.0f), _bowlingBallOrigPosition[i].z);
					_bowlingBallSprites[i].transform.localRotation = _bowlingBallOrigRotation;
					_bowlingBallSprites[i].transform.Rotate(new Vector3(0, 0, 1), UnityEngine.Random.Range(-2.0f, 2.0f));
				}
				_bowlingShakeGap -= 1 * Time.deltaTime;
			}
			
			if(_bowlingFrameIndex > BOWLING_SHAKE_FRAME_COUNT)
			{
				_cubeBackgroundSprite.transform.localPosition = _bowlingOrigPosition;
				_bowlingShakeFlag = false;
			}
		}
		
		// Hides balls 0 through _bowlingLevel − 2. Level 1 hides none, and level 4 hides the first
		// three.
		for(int i = 0; i < 10; i++)
		{
			_bowlingBallSprites[i].alpha = 1;
		}
		
		for(int i = 1; i < _bowlingLevel; i++)
		{
			_bowlingBallSprites[i - 1].alpha = 0;
		}
	
		switch(_bowlingLevel)
		{
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
	
	}
	
	// GJ type:759 type 790 (windmil)
	public void UpdateWindmillAnim()
	{
		if(_typeGJ != CUBE_WINDMILL && _typeGJ != 790)
		{
			return;
		}
		
		// Speed decays by WINDMILL_ROTATE_MINUS_ACC per second, down to a floor of
		// WINDMILL_ROTATE_MIN_SPEED.
		_windmillRotateSpeed -= WINDMILL_ROTATE_MINUS_ACC * Time.deltaTime;
		if(_windmillRotateSpeed < WINDMILL_ROTATE_MIN_SPEED)
		{
			_windmillRotateSpeed = WINDMILL_ROTATE_MIN_SPEED;
		}
		_cubeBackgroundSprite.transform.Rotate(new Vector3(0, 0, 1), _windmillRotateSpeed * Time.deltaTime);
		// Copies the rotation so the wrapper object turns with the background.
		_windmillWrapperObj.transform.localRotation = _cubeBackgroundSprite.transform.localRotation;
	}
	
	// GJ type:751 (UFO2)
	public void UpdateUFO2Anim()
	{
		if(_typeGJ != CUBE_UFO_2)
		{
			return;
		}
		
		// The background is looked up lazily on first use.
		if(_cubeBackgroundSprite == null)
		{
			_cubeBackgroundSprite = transform.Find("Background").GetComponent(typeof(UISprite)) as UISprite;
		}
		
		// Resetting to origRotation before each random ±6° tilt makes the wobble jitter around
		// rest instead of drifting.
		_cubeBackgroundSprite.transform.localRotation = origRotation;
		_cubeBackgroundSprite.transform.Rotate(new Vector3(0, 0, 1), UnityEngine.Random.Range(-6.0f, 6.0f));
	}
	
	// GJ type:746 (ball spot)
	public void UpdateBallSpotAnim()
	{
		if(_typeGJ != CUBE_BALL_SPOT)
		{
			return;
		}
		switch(_ballSpotLevel)
		{
		case 1:
			_cubeBackgroundSprite.transform.localScale = new Vector3(80, 80, 1);
			_ballSpotSprite.alpha = 0;
			break;
		case 2:
			_cubeBackgroundSprite.transform.localScale = new Vector3(80 + UnityEngine.Random.Range(-2, 2), 80 + UnityEngine.Random.Range(-2, 2), 1);
			_ballSpotSprite.alpha = 1;
			break;
		case 3:
			_cubeBackgroundSprite.transform.localScale = new Vector3(80 + UnityEngine.Random.Range(-4, 4), 80 + UnityEngine.Random.Range(-4, 4), 1);
			_ballSpotSprite.alpha = 1;
			break;
		}
		
		// The spin rate scales with the level: level 3 turns once per second and level 1 a third
		// of a turn.
		_ballSpotSprite.transform.Rotate(new Vector3(0, 0, -1), 360 * Time.deltaTime * _ballSpotLevel / 3);
	}
	
	// GJ type:747 (piggy), type:748(piggy broken), type:749 (turnplate)
	public void UpdatePiggyAnim()
	{
		// Type CUBE_PIGGY_3 spins its piggy sprite at 90°/s, while types 1 and 2 hide it.
		if(_typeGJ == CUBE_PIGGY_3)
		{
			_piggySprite.transform.Rotate(new Vector3(0, 0, -1), 90 * Time.deltaTime);
			return;
		}
		
		if(_typeGJ == CUBE_PIGGY_1 || _typeGJ == CUBE_PIGGY_2)
		{
			if(_piggySprite != null)
			{
				_piggySprite.alpha = 0;
			}
			return;
		}
	}
	
	public void UpdateCarriageAnim()
	{
		if(IsCarriageCube() == false)
		{
			return;
		}
		
		_carriageFrameIndex++;
		
		_carriageBackWSprite.transform.Rotate(new Vector3(0, 0, 1), CARRIAGE_BACK_W_ROTATE_SPEED * Time.deltaTime);
		_carriageFrontWSprite.transform.Rotate(new Vector3(0, 0, 1), CARRIAGE_FRONT_W_ROTATE_SPEED * Time.deltaTime);
		
		
		// The body bobs at 3 units per second, turning around when local y passes +2 or −2. The
		// wheels spin at their own fixed rates.
		if(_carriageFloatUpFlag == true)
		{
			_cubeBackgroundSprite.transform.localPosition = new Vector3(_cubeBackgroundSprite.transform.localPosition.x, _cubeBackgroundSprite.transform.localPosition.y + 3 * Time.deltaTime, _cubeBackgroundSprite.transform.localPosition.z);
			if(_cubeBackgroundSprite.transform.localPosition.y > 2)
			{
				_carriageFloatUpFlag = false;
			}
		}
		else
		{
			_cubeBackgroundSprite.transform.localPosition = new Vector3(_cubeBackgroundSprite.transform.localPosition.x, _cubeBackgroundSprite.transform.localPosition.y - 3 * Time.deltaTime, _cubeBackgroundSprite.transform.localPosition.z);
			if(_cubeBackgroundSprite.transform.localPosition.y < -2)
			{
				_carriageFloatUpFlag = true;
			}
		}
	}
	
	/// <summary>
	/// Mode 1 (normal musk) runs for MUSK_MOVE_FRAME_NORMAL frames and mode 2 (DMusk) for 50. On
	/// the last frame the sprite snaps to the cell centre, SniffFallJump runs, and MoveMuskNum is
	/// lowered.
	/// </summary>
	public void UpdateMuskMove()
	{
		if(_muskMoveType == 1)
		{
			_muskMoveFrameIndex++;
			if(_muskMoveFrameIndex >= MUSK_MOVE_FRAME_NORMAL)
			{
				_muskSprite.transform.localPosition = new Vector3(0, 0, 0);
				SniffFallJump();
				_muskMoveType = 0;
				_muskSprite.transform.localRotation = _muskOrigRotation;
				GameEngine.GetInstance().MoveMuskNum -= 1;
			}
			else
			{
				_muskSprite.transform.localRotation = _muskOrigRotation;
				// Re-parenting keeps the sprite's world position, so its local position begins as
				// the offset from the old cell. Each frame removes 1/(frames left) of what
				// remains, giving equal steps. With 50 frames, frame 1 removes 1/49, leaving
				// 48/49, and frame 2 leaves 47/49.
				_muskSprite.transform.localPosition -= _muskSprite.transform.localPosition / (MUSK_MOVE_FRAME_NORMAL - _muskMoveFrameIndex);
				if(_muskMoveDirection == 1)
				{
					// The rotation is reset first, so this angle is absolute and grows with the
					// frame. Frame 13 gives 90°.
					_muskSprite.transform.Rotate(new Vector3(0, 1, 0), 180 * _muskMoveFrameIndex / 26.0f);
				}
				else
				{
					_muskSprite.transform.Rotate(new Vector3(1, 0, 0), 180 * _muskMoveFrameIndex / 26.0f);
				}
			}
		}
		else if(_muskMoveType == 2)
		{
			_muskMoveFrameIndex++;
			if(_muskMoveFrameIndex >= 50)
			{
				_muskSprite.transform.localPosition = new Vector3(0, 0, 0);
				SniffFallJump();
				_muskMoveType = 0;
				
				GameEngine.GetInstance().MoveMuskNum -= 1;
			}
			else
			{
				_muskSprite.transform.localPosition -= _muskSprite.transform.localPosition / (50 - _muskMoveFrameIndex);
				
				// The lift shrinks from 49 toward 0 as the move ends, giving an arc.
				float lift = 1.0f * (50 - _muskMoveFrameIndex);
				// The lift is capped so the sprite's y plus its parent's y never exceeds the
				// board's top row height, tileHeight × (row − 1).
				float boardTop = GameEngine.GetInstance().tileHeight * (GameEngine.GetInstance().row - 1);
				if(_muskSprite.transform.localPosition.y + lift + _muskSprite.transform.parent.localPosition.y > boardTop)
				{
					_muskSprite.transform.localPosition = new Vector3(_muskSprite.transform.localPosition.x,  boardTop - _muskSprite.transform.parent.localPosition.y, _muskSprite.transform.localPosition.z);
				}
				else
				{
				_muskSprite.transform.localPosition = new Vector3(_muskSprite.transform.localPosition.x, _muskSprite.transform.localPosition.y + lift, _muskSprite.transform.localPosition.z);
				}
			}
		}
		
	}
	
	
	/// <summary>
	/// muskType codes are 0 for none, 1–3 for the Musk1–3 types, 4 for DMusk and 5 for spread ice.
	/// </summary>
	public bool IsMuskSpreadIce()
	{
		if(muskType == 5)
		{
			return true;
		}
		return false;
	}
	
	public bool IsMusk1()
	{
		if(muskType == 1)
		{
			return true;
		}
		return false;
	}
	
	public bool IsMusk2()
	{
		if(muskType == 2)
		{
			return true;
		}
		return false;
	}
	
	public bool IsMusk3()
	{
		if(muskType == 3)
		{
			return true;
		}
		return false;
	}
	
	public bool IsDMusk()
	{
		if(muskType == 4)
		{
			return true;
		}
		return false;
	}
	
	public bool IsMusked()
	{
		if(muskType == 1 || muskType == 2 || muskType == 3 
			|| muskType == 4 || muskType == 5)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Works like the musk overlays but under the child name "Chain". The first chain also picks
	/// _cubeRandomIndex once, a value from 1 to 5, because the int Random.Range excludes 6.
	/// </summary>
	public void EnableChain1()
	{
		UISprite sprite;
		if(transform.Find("Chain") == null)
		{
			GameObject obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = new Vector3(0, 0, 0);
			obj.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			obj.name = "Chain";
			sprite = obj.GetComponent(typeof(UISprite)) as UISprite;
		}
		else
		{
			sprite = transform.Find("Chain").GetComponent(typeof(UISprite)) as UISprite;
		}
		
		if(_cubeRandomIndex < 0)
		{
			_cubeRandomIndex = UnityEngine.Random.Range(1, 6);
		}
		
		sprite.spriteName = "CubeWoodChain1";
		chainType = 1;
	}
	
	public void EnableChain2()
	{
		UISprite sprite;
		if(transform.Find("Chain") == null)
		{
			GameObject obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = new Vector3(0, 0, 0);
			obj.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			obj.name = "Chain";
			sprite = obj.GetComponent(typeof(UISprite)) as UISprite;
		}
		else
		{
			sprite = transform.Find("Chain").GetComponent(typeof(UISprite)) as UISprite;
		}
		
		if(_cubeRandomIndex < 0)
		{
			_cubeRandomIndex = UnityEngine.Random.Range(1, 6);
		}
		
		sprite.spriteName = "CubeWoodChain2";
		chainType = 2;
	}
	
	public void EnableChain3()
	{
		UISprite sprite;
		if(transform.Find("Chain") == null)
		{
			GameObject obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = new Vector3(0, 0, 0);
			obj.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			obj.name = "Chain";
			sprite = obj.GetComponent(typeof(UISprite)) as UISprite;
		}
		else
		{
			sprite = transform.Find("Chain").GetComponent(typeof(UISprite)) as UISprite;
		}
		
		if(_cubeRandomIndex < 0)
		{
			_cubeRandomIndex = UnityEngine.Random.Range(1, 6);
		}
		
		sprite.spriteName = "CubeWoodChain3";
		chainType = 3;
	}
}
