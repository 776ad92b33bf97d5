/*
 * Animates a game cube's small idle effects frame by frame, handles touches on the cube, and tears
 * the cube down when it is destroyed. The value of _sniff picks one animation, and StopSniff ends
 * it and puts back the saved transform. OnPress is called once with press true and once with press
 * false, and _press and _touchStartPosition carry the touch between those two calls. A release
 * either fires the booster prop that is selected or reports the click, press, release and drag to
 * GameEngine. When the cube is destroyed, NotifyDestroyed and DiamondGather tell GameEngine, spawn
 * effects, move any attached power object onto the power panel, and destroy the GameObject.
 */
using System;
using UnityEngine;

public partial class GameCube : MonoBehaviour
{
	/// <summary>
	/// Advances the current sniff animation by one step on each call. Most branches move an amount
	/// up to a peak and back down, then write it as a scale or as a vertical offset from
	/// _sniffOriPosition. A phase counter (ScaleTimes) and a direction flag mark where the amount
	/// is in that cycle. The animation pauses, with no reset, while the cube is falling, pending
	/// destroy or moving.
	/// </summary>
	private void CheckSniff()
	{
		if (_pendingFall || _pendingDestroy || _moving)
		{
			return;
		}
		// A _sniff of zero or less means no animation is running.
		if (_sniff > 0)
		{
			float offsetY;
			switch (_sniff)
			{
			case 8:
				if (sniffOutputIncreaseDirection)
				{
					switch (sniffOutputIncreaseScaleTimes)
					{
					case 1:
						// Scaling by Time.deltaTime makes this 3 units per second whatever the
						// frame rate. Going from 1.0 to 1.3 takes about 0.1 s.
						sniffOutputIncreaseAmt += 3f * Time.deltaTime;
						if (sniffOutputIncreaseAmt >= 1.3f)
						{
							sniffOutputIncreaseDirection = false;
						}
						break;
					case 2:
						break;
					case 3:
						break;
					}
				}
				else
				{
					switch (sniffOutputIncreaseScaleTimes)
					{
					case 1:
						sniffOutputIncreaseAmt -= 3f * Time.deltaTime;
						if (sniffOutputIncreaseAmt <= 1f)
						{
							// This branch ends on its own instead of calling StopSniff: it zeroes
							// _sniff and resets the scale to unit.
							_sniff = 0;
							base.transform.localScale = new Vector3(1f, 1f, 1f);
							return;
						}
						break;
					case 2:
						break;
					case 3:
						break;
					}
				}
				// Only x and y are scaled. At an amount of 1.3 the cube is drawn at 1.3 times its
				// width and height.
				base.transform.localScale = new Vector3(1f * sniffOutputIncreaseAmt, 1f * sniffOutputIncreaseAmt, 1f);
				break;
			case 7:
				// In this branch only phase 1 changes the amount. In phases 2 and 3 the amount
				// stays fixed, but the offset is still written on every frame.
				if (sniffDestroyScaleDirection)
				{
					switch (sniffDestroyScaleTimes)
					{
					case 1:
						sniffDestroyScaleAmt += 1.16f * Time.deltaTime;
						if (sniffDestroyScaleAmt >= 1.2f)
						{
							sniffDestroyScaleDirection = false;
						}
						break;
					case 2:
						break;
					case 3:
						break;
					}
				}
				else
				{
					switch (sniffDestroyScaleTimes)
					{
					case 1:
						sniffDestroyScaleAmt -= 1.16f * Time.deltaTime;
						if (sniffDestroyScaleAmt <= 1.1f)
						{
							// Nothing resets the transform here, so the cube keeps the offset
							// written on the previous frame.
							_sniff = 0;
							return;
						}
						break;
					case 2:
						break;
					case 3:
						break;
					}
				}
				// The vertical offset is tileHeight * (1 - amount). With tileHeight 80 and an
				// amount of 1.2, the tile moves down 16; with 1.1 it moves down 8.
				offsetY = GameEngine.GetInstance().tileHeight * (1f - sniffDestroyScaleAmt);
				base.transform.localPosition = new Vector3(_sniffOriPosition.x, _sniffOriPosition.y + offsetY, _sniffOriPosition.z);
				break;
			// Each run of this branch stops at the end of one bounce. The phase field is not reset
			// by StopSniff, so a later run with _sniff = 1 goes on from phase 2, and after that
			// from phase 3, where nothing moves.
			case 1:
				if (sniffFallJumpDirection)
				{
					switch (sniffFallJumpScaleTimes)
					{
					case 1:
						sniffFallJumpWScaleAmt += 3f * Time.deltaTime;
						if (sniffFallJumpWScaleAmt >= 1.08f)
						{
							sniffFallJumpDirection = false;
						}
						break;
					case 2:
						sniffFallJumpWScaleAmt += 3f * Time.deltaTime;
						if (sniffFallJumpWScaleAmt >= 1.01f)
						{
							sniffFallJumpDirection = false;
							sniffFallJumpScaleTimes = 3;
							StopSniff();
							return;
						}
						break;
					case 3:
						break;
					}
				}
				else
				{
					switch (sniffFallJumpScaleTimes)
					{
					case 1:
						sniffFallJumpWScaleAmt -= 3f * Time.deltaTime;
						if (sniffFallJumpWScaleAmt <= 1f)
						{
							sniffFallJumpScaleTimes = 2;
							sniffFallJumpDirection = true;
							StopSniff();
							return;
						}
						break;
					case 2:
						sniffFallJumpWScaleAmt -= 3f * Time.deltaTime;
						if (sniffFallJumpWScaleAmt <= 1f)
						{
							sniffFallJumpScaleTimes = 3;
							sniffFallJumpDirection = true;
							StopSniff();
							return;
						}
						break;
					case 3:
						break;
					}
				}
				// An amount above 1 moves the cube down and an amount below 1 moves it up. At 1.08
				// with tileHeight 80 the offset is -6.4.
				offsetY = GameEngine.GetInstance().tileHeight * (1f - sniffFallJumpWScaleAmt);
				base.transform.localPosition = new Vector3(_sniffOriPosition.x, _sniffOriPosition.y + offsetY, _sniffOriPosition.z);
				break;
			// The amount dips to 0.88 first, which lifts the cube by 9.6 when tileHeight is 80. It
			// then rises to 1.06 and switches to phase 2. The rate is 1 per second, so the first
			// dip from 1.0 takes about 0.12 s.
			case 2:
				if (sniffSelectJumpDirection)
				{
					switch (sniffSelectJumpScaleTimes)
					{
					case 1:
						sniffSelectJumpWScaleAmt -= 1f * Time.deltaTime;
						if (sniffSelectJumpWScaleAmt <= 0.88f)
						{
							sniffSelectJumpDirection = false;
						}
						break;
					case 2:
						sniffSelectJumpWScaleAmt -= 1f * Time.deltaTime;
						// Phase 2 stops while the amount is falling, with direction left false. A
						// later run then carries on upward until the amount reaches 1 and the
						// phase becomes 3.
						if (sniffSelectJumpWScaleAmt <= 0.99f)
						{
							sniffSelectJumpDirection = false;
							StopSniff();
							return;
						}
						break;
					case 3:
						break;
					}
				}
				else
				{
					switch (sniffSelectJumpScaleTimes)
					{
					case 1:
						sniffSelectJumpWScaleAmt += 1f * Time.deltaTime;
						if (sniffSelectJumpWScaleAmt >= 1.06f)
						{
							sniffSelectJumpScaleTimes = 2;
							sniffSelectJumpDirection = true;
						}
						break;
					case 2:
						sniffSelectJumpWScaleAmt += 1f * Time.deltaTime;
						if (sniffSelectJumpWScaleAmt >= 1f)
						{
							sniffSelectJumpScaleTimes = 3;
							sniffSelectJumpDirection = true;
							StopSniff();
							return;
						}
						break;
					case 3:
						break;
					}
				}
				offsetY = GameEngine.GetInstance().tileHeight * (1f - sniffSelectJumpWScaleAmt);
				base.transform.localPosition = new Vector3(_sniffOriPosition.x, _sniffOriPosition.y + offsetY, _sniffOriPosition.z);
				break;
			// Here the step is a fixed 0.075 per frame and is not scaled by Time.deltaTime, so the
			// speed follows the frame rate. The limit is checked after the step, so the amount can
			// go past it. Starting at 1.0, three steps give 0.925, 0.85 and then 0.775, which is
			// below 0.84. The whole cycle runs in a single run: down to 0.84, up to 1.09, down to
			// 0.95, then back to 1.
			case 3:
			{
				if (sniffStageJumpDirection)
				{
					switch (sniffStageJumpScaleTimes)
					{
					case 1:
						sniffStageJumpWScaleAmt -= 0.075f;
						if (sniffStageJumpWScaleAmt <= 0.84f)
						{
							sniffStageJumpDirection = false;
						}
						break;
					case 2:
						sniffStageJumpWScaleAmt -= 0.075f;
						if (sniffStageJumpWScaleAmt <= 0.95f)
						{
							sniffStageJumpDirection = false;
						}
						break;
					case 3:
						break;
					}
				}
				else
				{
					switch (sniffStageJumpScaleTimes)
					{
					case 1:
						sniffStageJumpWScaleAmt += 0.075f;
						if (sniffStageJumpWScaleAmt >= 1.09f)
						{
							sniffStageJumpScaleTimes = 2;
							sniffStageJumpDirection = true;
						}
						break;
					case 2:
						sniffStageJumpWScaleAmt += 0.075f;
						if (sniffStageJumpWScaleAmt >= 1f)
						{
							sniffStageJumpScaleTimes = 3;
							sniffStageJumpDirection = true;
							StopSniff();
							return;
						}
						break;
					case 3:
						break;
					}
				}
				offsetY = GameEngine.GetInstance().tileHeight * (1f - sniffStageJumpWScaleAmt);
				base.transform.localPosition = new Vector3(_sniffOriPosition.x, _sniffOriPosition.y + offsetY, _sniffOriPosition.z);
				break;
			}
			// Phase 1 uses a fixed 0.04 per frame in both directions. Phase 2 rises at 3 per
			// second and falls at 0.04 per frame.
			case 4:
				if (sniffDragSwipeDirection)
				{
					switch (sniffDragSwipeScaleTimes)
					{
					case 1:
						sniffDragSwipeWScaleAmt += 0.04f;
						if (sniffDragSwipeWScaleAmt >= 1.14f)
						{
							sniffDragSwipeDirection = false;
						}
						break;
					case 2:
						sniffDragSwipeWScaleAmt += 3f * Time.deltaTime;
						if (sniffDragSwipeWScaleAmt >= 1.04f)
						{
							sniffDragSwipeDirection = false;
						}
						break;
					case 3:
						break;
					}
					// Turns the cube 2 degrees per frame around z. The sign flips when the
					// direction flips, so the cube rocks back and forth. The rotation builds up,
					// and CheckSniff never restores it; StopSniff does that when a backup exists.
					base.transform.Rotate(new Vector3(0f, 0f, 1f), ((sniffDragSwipeLeftFlag ? 1 : (-1)) * 2));
				}
				else
				{
					switch (sniffDragSwipeScaleTimes)
					{
					case 1:
						sniffDragSwipeWScaleAmt -= 0.04f;
						if (sniffDragSwipeWScaleAmt <= 0.93f)
						{
							sniffDragSwipeScaleTimes = 2;
							sniffDragSwipeDirection = true;
						}
						break;
					case 2:
						sniffDragSwipeWScaleAmt -= 0.04f;
						if (sniffDragSwipeWScaleAmt <= 1f)
						{
							sniffDragSwipeScaleTimes = 3;
							sniffDragSwipeDirection = true;
							StopSniff();
							return;
						}
						break;
					case 3:
						break;
					}
					base.transform.Rotate(new Vector3(0f, 0f, 1f), ((!sniffDragSwipeLeftFlag) ? 1 : (-1)) * 2);
				}
				offsetY = GameEngine.GetInstance().tileHeight * (1f - sniffDragSwipeWScaleAmt);
				base.transform.localPosition = new Vector3(_sniffOriPosition.x, _sniffOriPosition.y + offsetY, _sniffOriPosition.z);
				break;
			// This value animates nothing, and _sniff stays at 5 until StopSniff is called.
			case 5:
				break;
			// Swings _sniffHorAmt by 0.05 per frame between about -_sniffHorAmtMax and
			// +_sniffHorAmtMax. It can go past either limit by up to one step before the flag
			// flips.
			case 6:
				if (_sniffFlag)
				{
					_sniffHorAmt += 0.05f;
					if (_sniffHorAmt > _sniffHorAmtMax)
					{
						_sniffFlag = !_sniffFlag;
					}
				}
				else
				{
					_sniffHorAmt -= 0.05f;
					if (_sniffHorAmt < 0f - _sniffHorAmtMax)
					{
						_sniffFlag = !_sniffFlag;
					}
				}
				// The swing is added straight to the raw z component of the saved quaternion, not
				// given as an angle.
				base.transform.transform.localRotation = new Quaternion(_sniffOriRotate.x, _sniffOriRotate.y, _sniffOriRotate.z + _sniffHorAmt, _sniffOriRotate.w);
				// Random.Range with integer bounds never returns its upper bound, so it gives 0 to
				// 3. Each frame the amount is near zero, there is a one in four chance that the
				// swing stops.
				if (_sniffHorAmt < 0.05f && _sniffHorAmt > -0.05f && UnityEngine.Random.Range(0, 4) == 1)
				{
					StopSniff();
				}
				break;
			}
		}
	}

	/// <summary>
	/// Does nothing when no animation is running. Value 8 only changed the scale, so only the scale
	/// is reset for it. For the other values the saved position and rotation are put back only when
	/// _backupedPos is set, and the scale ends at (1,1,1).
	/// </summary>
	public void StopSniff()
	{
		if (_sniff <= 0)
		{
			return;
		}
		if (_sniff == 8)
		{
			base.transform.localScale = new Vector3(1f, 1f, 1f);
			_sniff = 0;
			return;
		}
		if (_backupedPos)
		{
			base.transform.localPosition = _sniffOriPosition;
			base.transform.localScale = _sniffOriScale;
			base.transform.localRotation = _sniffOriRotate;
			base.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		_sniff = 0;
	}

	/// <summary>
	/// Returns the CheckDirection code for the drag from the saved press point to the first touch's
	/// current position. It returns 0 when no finger is down.
	/// </summary>
	public int GetDragDirection()
	{
		int result = 0;
		if (Input.touchCount > 0)
		{
			result = CheckDirection(_touchStartPosition, Input.GetTouch(0).position);
		}
		return result;
	}

	/// <summary>
	/// Logs the cube's moving and pending-destroy flags and every GameEngine busy state that is
	/// true. The only call beyond logging is TestHaveDestroyingCubes, and it runs only when
	/// destroying cubes exist.
	/// </summary>
	private void TestFlags()
	{
		Debug.Log(" TestFlags [" + gridX + "," + gridY + "] Enter==================this._moving=" + _moving);
		Debug.Log(" TestFlags  pendingdestroy" + _pendingDestroy);
		if (GameEngine.GetInstance().HavePropsFlying())
		{
			Debug.Log(" TestFlags  HavePropsFlying");
		}
		if (GameEngine.GetInstance().HaveDestroyingCubes())
		{
			GameEngine.GetInstance().TestHaveDestroyingCubes();
			Debug.Log(" TestFlags  HaveDestroyingCubes");
		}
		if (GameEngine.GetInstance().HavePowerFlying() && !GameEngine.GetInstance().Splashing)
		{
			Debug.Log(" TestFlags  Splashing");
		}
		if (GameEngine.GetInstance().HavePowerFlying())
		{
			Debug.Log(" TestFlags  HavePowerFlying");
		}
		if (GameEngine.GetInstance().HaveEggFlying())
		{
			Debug.Log(" TestFlags  HaveEggFlying");
		}
		if (GameEngine.GetInstance().PowerAnimingFlag)
		{
			Debug.Log(" TestFlags  PowerAnimingFlag");
		}
		if (GameEngine.GetInstance().HaveBeansFlying())
		{
			Debug.Log(" TestFlags  HaveBeansFlying");
		}
		if (GameEngine.GetInstance().SplashingCubes)
		{
			Debug.Log(" TestFlags  SplashingCubes");
		}
		if (GameEngine.GetInstance().IsGamePause())
		{
			Debug.Log(" TestFlags  IsGamePause");
		}
		if (GameEngine.GetInstance().DestroyingCubes)
		{
			Debug.Log(" TestFlags  DestroyingCubes");
		}
		if (GameEngine.GetInstance().HaveMuskMoving())
		{
			Debug.Log(" TestFlags  HaveMuskMoving");
		}
		if (GameEngine.GetInstance().IsViewWindowMoving())
		{
			Debug.Log(" TestFlags  IsViewWindowMoving");
		}
		Debug.Log(" TestFlags  Leave==================");
	}

	/// <summary>
	/// Handles both the press (press true) and the release (press false) of a touch on this cube.
	/// The guards run first, and any of them drops the event completely. After the guards, the hint
	/// dot is removed on either call.
	/// </summary>
	private void OnPress(bool press)
	{
		if (GameEngine.GetInstance().DestroyingCubes)
		{
			GameEngine.GetInstance().PrintDebugMessage("[" + gridX + "," + gridY + "] OnPress   DestroyingCubes");
			return;
		}
		if (GameEngine.GetInstance().HaveMuskMoving())
		{
			return;
		}
		if (GameEngine.GetInstance().IsViewWindowMoving())
		{
			return;
		}
		if (StageManager.GetInstance().CheckVictory())
		{
			return;
		}
		if (_moving)
		{
			GameEngine.GetInstance().PrintDebugMessage("[" + gridX + "," + gridY + "] OnPress   this._moving");
			return;
		}
		if (_covered)
		{
			GameEngine.GetInstance().PrintDebugMessage("[" + gridX + "," + gridY + "] OnPress   _covered");
			return;
		}
		if (hintDot != null)
		{
			UnityEngine.Object.Destroy(hintDot);
			hintDot = null;
		}
		// The booster checks go in the order chui, zuan, bomb, and only the first one selected
		// acts. Each booster fires on release only, when IsNonBoosterCanUse is false. The number
		// passed to NotifyPropUsed tells the three apart.
		if (GameBottomBannerView.GetInstance().ChuiPressed && !IsNonBoosterCanUse())
		{
			if (!press)
			{
				GameObject bullet = (GameObject)UnityEngine.Object.Instantiate(GameBottomBannerView.GetInstance().chuiPropBulletPrefab);
				bullet.transform.parent = base.transform;
				bullet.transform.localScale = new Vector3(90f, 90f, 1f);
				// The chui bullet is a child of this cube, so it moves with the cube and is
				// removed when the cube's GameObject is destroyed.
				bullet.transform.localPosition = new Vector3(-60f, -40f, -2f);
				ChuiPropBulletScript chuiPropBulletScript = bullet.GetComponent(typeof(ChuiPropBulletScript)) as ChuiPropBulletScript;
				chuiPropBulletScript.SetTargetCube(this);
				GameBottomBannerView.GetInstance().NotifyPropUsed(1);
			}
		}
		else if (GameBottomBannerView.GetInstance().ZuanPressed && !IsNonBoosterCanUse())
		{
			if (!press)
			{
				GameObject bullet = (GameObject)UnityEngine.Object.Instantiate(GameBottomBannerView.GetInstance().zuanPropBulletPrefab);
				bullet.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
				bullet.transform.localScale = new Vector3(100f, 100f, 1f);
				// Placed on the power panel at x 0 and at this cube's y and z, so it lines up with
				// the cube's row.
				bullet.transform.localPosition = new Vector3(0f, base.transform.localPosition.y, base.transform.localPosition.z);
				GameBottomBannerView.GetInstance().NotifyPropUsed(2);
			}
		}
		else if (GameBottomBannerView.GetInstance().BombPressed && !IsNonBoosterCanUse())
		{
			if (!press)
			{
				GameObject bullet = (GameObject)UnityEngine.Object.Instantiate(GameBottomBannerView.GetInstance().bombPropBulletPrefab);
				bullet.transform.parent = GameBottomBannerView.GetInstance().transform.parent;
				bullet.transform.localScale = new Vector3(100f, 100f, 1f);
				// The bomb bullet starts at the prop3 button, 0.1 in front of it. Its script is
				// given this cube as its target.
				bullet.transform.position = new Vector3(GameBottomBannerView.GetInstance().prop3Script.transform.position.x, GameBottomBannerView.GetInstance().prop3Script.transform.position.y, GameBottomBannerView.GetInstance().prop3Script.transform.position.z - 0.1f);
				BombPropBulletScript bombPropBulletScript = bullet.GetComponent(typeof(BombPropBulletScript)) as BombPropBulletScript;
				bombPropBulletScript.SetTargetCube(this);
				GameBottomBannerView.GetInstance().NotifyPropUsed(3);
			}
		}
		else if (IsChained())
		{
			GameEngine.GetInstance().PrintDebugMessage("[" + gridX + "," + gridY + "] OnPress   IsChained");
		}
		else if (IsMusked())
		{
			GameEngine.GetInstance().PrintDebugMessage("[" + gridX + "," + gridY + "] OnPress   IsChained");
		}
		else if (IsBlackHole())
		{
		}
		else if (IsPigCube())
		{
		}
		else if (IsCaseCube())
		{
		}
		else if (!IsWhiteMineCube1() && !IsWhiteMineCube2() && !IsWhiteMineCube3() && !GameEngine.GetInstance().WhiteJewelsFlying)
		{
			// When NotifyClickCube returns true it has used the touch, and the press and release
			// handling below is skipped.
			_press = true;
			if (!GameEngine.GetInstance().NotifyClickCube(gridX, gridY, base.gameObject))
			{
				if (press)
				{
					_press = true;
					// The start point is saved here so the release call and GetDragDirection can
					// measure the drag from it.
					_touchStartPosition = Input.GetTouch(0).position;
					GameEngine.GetInstance().NotifyCubePress(gridX, gridY, this, _touchStartPosition);
				}
				else
				{
					if (_press)
					{
						int direction = CheckDirection(_touchStartPosition, Input.GetTouch(0).position);
						// The release and drag are reported only when the cube is not waiting to
						// be destroyed. A drag shorter than the threshold gives code 0 and is sent
						// again as a click.
						if (!_pendingDestroy)
						{
							GameEngine.GetInstance().NotifyCubeRelease(gridX, gridY);
							GameEngine.GetInstance().NotifyCubeDragged(gridX, gridY, direction, base.gameObject);
						}
						if (direction <= 0)
						{
							GameEngine.GetInstance().NotifyClickCube(gridX, gridY, base.gameObject);
						}
					}
					_press = false;
				}
			}
		}
	}

	/// <summary>
	/// Maps a drag to a code: 0 for less than 16 units, 4 for right, 3 for left, 1 for up and 2 for
	/// down. The axis that moved more wins, and a tie counts as vertical. A drag of (20, -10) has
	/// length about 22.4 and |x| &gt; |y|, so it returns 4. A drag of (10, -12) has length about
	/// 15.6, so it returns 0.
	/// </summary>
	private int CheckDirection(Vector3 start, Vector3 end)
	{
		Vector3 drag = end - start;
		if (drag.magnitude < 16f)
		{
			return 0;
		}
		if (Mathf.Abs(drag.x) > Mathf.Abs(drag.y))
		{
			if (drag.x > 0f)
			{
				return 4;
			}
			return 3;
		}
		if (drag.y > 0f)
		{
			return 1;
		}
		return 2;
	}

	private void DestroyByChui()
	{
	}

	/// <summary>
	/// Reports this cube's destruction to GameEngine, plays the effects for its type and destroys
	/// its GameObject. It returns false only when needCheckOverlap is set and a cube has already
	/// been destroyed under the shared frame flag. In that case it does nothing.
	/// </summary>
	private bool NotifyDestroyed(bool needCheckOverlap = false)
	{
		int typeGJ = _typeGJ;
		if (needCheckOverlap && GameEngine.GetInstance().DestroyCubeCurrentFrameFlag)
		{
			return false;
		}
		// Sets the shared flag so that later calls passing needCheckOverlap are skipped until the
		// flag is cleared.
		GameEngine.GetInstance().DestroyCubeCurrentFrameFlag = true;
		// Type 3 gets a coin glow at the cube's position and a coin bullet under the top banner.
		// It does not get the sand effect. Pig cubes get neither.
		if (typeGJ == 3)
		{
			GameObject coinEffect = (GameObject)UnityEngine.Object.Instantiate(coinsLightPrefab);
			coinEffect.transform.parent = base.transform.parent;
			coinEffect.transform.localScale = new Vector3(1f, 1f, 1f);
			coinEffect.transform.localPosition = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y, base.transform.localPosition.z - 10f);
			coinEffect = (GameObject)UnityEngine.Object.Instantiate(coinsBulletPrefab);
			coinEffect.transform.parent = GameTopBannerView.GetInstance().transform;
			coinEffect.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1f);
			coinEffect.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 0.1f);
		}
		else if (_typeGJ != CUBE_PIG)
		{
			InvokeDestroyEffect();
		}
		// Enemy-like types go to their own notification. Any other type enters this block only
		// because HaveDestroyedByPower is true, and it reaches NotifyCubeDestroyed with false.
		if (typeGJ == CUBE_ENEMY_1 || HaveDestroyedByPower || typeGJ == CUBE_PIGGY_1 || typeGJ == CUBE_BALL || typeGJ == CUBE_BUG || typeGJ == CUBE_PIG || typeGJ == CUBE_SAILBOAT || typeGJ == CUBE_DODGE_DARTS || typeGJ == CUBE_DRIFTING_BOTTLE)
		{
			if (typeGJ == CUBE_BUG)
			{
				GameEngine.GetInstance().BugDestroyed = true;
				GameEngine.GetInstance().NotifyBugDestroyed(gridX, gridY, base.gameObject, _lastCOX, _lastCOY);
			}
			else if (typeGJ == CUBE_PIG)
			{
				GameEngine.GetInstance().NotifyEnemyDestroyed(gridX, gridY, base.gameObject, _lastCOX, _lastCOY);
			}
			else if (typeGJ == CUBE_ENEMY_1)
			{
				GameEngine.GetInstance().NotifyEnemyDestroyed(gridX, gridY, base.gameObject, _lastCOX, _lastCOY);
			}
			else if (typeGJ == CUBE_SAILBOAT || typeGJ == CUBE_DODGE_DARTS || typeGJ == CUBE_DRIFTING_BOTTLE)
			{
				GameEngine.GetInstance().NotifyEnemyDestroyed(gridX, gridY, base.gameObject, _lastCOX, _lastCOY);
			}
			else if (typeGJ == CUBE_PIGGY_1)
			{
				GameEngine.GetInstance().NotifyEnemyDestroyed(gridX, gridY, base.gameObject, _lastCOX, _lastCOY);
			}
			else if (typeGJ == CUBE_BALL)
			{
				GameEngine.GetInstance().NotifyBallDestroyed(gridX, gridY, base.gameObject, _lastCOX, _lastCOY);
			}
			else if (Selected || HaveDestroyedByPower)
			{
				GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, base.gameObject, _lastCOX, _lastCOY, false);
			}
			else
			{
				GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, base.gameObject, _lastCOX, _lastCOY, false);
			}
		}
		else if (HaveDestroyedByPower)
		{
			GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, base.gameObject, _lastCOX, _lastCOY, false);
		}
		else
		{
			// Only an ordinary cube that was not destroyed by a power reaches the call that passes
			// true.
			GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, base.gameObject, _lastCOX, _lastCOY, true);
		}
		if (_cubePowerObj != null)
		{
			// The power object is moved onto the power panel before Destroy runs, so it is not
			// destroyed along with this cube's children, and it flies on by itself.
			_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
			_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0f);
			CubePowerScript cubePowerScript = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
			cubePowerScript.FlyToRandomFruit();
		}
		// Destroy takes effect at the end of the frame, so base.transform can still be read below
		// to place the trapped bullet.
		UnityEngine.Object.Destroy(base.gameObject);
		GameObject randomTrappedTarget = GameEngine.GetInstance().GetRandomTrappedTarget(typeGJ);
		if (randomTrappedTarget != null)
		{
			GameObject trappedBullet = (GameObject)UnityEngine.Object.Instantiate(fruitTrappedBulletPrefab);
			trappedBullet.transform.parent = base.transform.parent;
			trappedBullet.transform.localScale = new Vector3(1f, 1f, 1f);
			trappedBullet.transform.localPosition = base.transform.localPosition;
			FruitTrappedBulletScript fruitTrappedBulletScript = trappedBullet.GetComponent(typeof(FruitTrappedBulletScript)) as FruitTrappedBulletScript;
			fruitTrappedBulletScript.FlyToFruit(randomTrappedTarget);
		}
		return true;
	}

	/// <summary>
	/// Only records the request and sets its frame counter to zero; nothing is gathered here.
	/// </summary>
	public void PendingDiamondGather()
	{
		_pendingDiamondGather = true;
		_pendingDiamondFrameIndex = 0;
	}

	/// <summary>
	/// Works only on type 64 cubes. It lowers the diamond count and raises FlyingGatherBulletNum by
	/// one for the bullet it spawns. The bullet gets the diamond sprite and is pointed at the first
	/// of gather slots 1 to 4 whose gather type is 64. If no slot matches, the bullet has no
	/// target. The cube is then reported destroyed with false and removed the same way as in
	/// NotifyDestroyed.
	/// </summary>
	public void DiamondGather()
	{
		if (_typeGJ != 64)
		{
			Debug.Log("GameCube  DiamondGather   type is not 100: type=" + _typeGJ);
			return;
		}
		GameEngine.GetInstance().CurrentDiamondNum--;
		GameObject bullet = (GameObject)UnityEngine.Object.Instantiate(GatherBulletPrefab);
		bullet.transform.parent = base.transform.parent.parent;
		bullet.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 0.1f);
		bullet.transform.localScale = new Vector3(1f, 1f, 1f);
		GameEngine.GetInstance().FlyingGatherBulletNum++;
		UISprite sprite = bullet.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
		sprite.spriteName = "CubeDiamondGather";
		sprite.depth = 50;
		if (StageManager.GetInstance().GetGatherType(1) == 64)
		{
			GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
			gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
			gatherBullet.cubeType = _typeGJ;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 64)
		{
			GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
			gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
			gatherBullet.cubeType = _typeGJ;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 64)
		{
			GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
			gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
			gatherBullet.cubeType = _typeGJ;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 64)
		{
			GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
			gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
			gatherBullet.cubeType = _typeGJ;
		}
		GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, base.gameObject, _lastCOX, _lastCOY, false);
		if (_cubePowerObj != null)
		{
			_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
			_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0f);
			CubePowerScript cubePowerScript = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
			cubePowerScript.FlyToRandomFruit();
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Always returns false. It spawns the sand effect over the cube, sized to one tile and 0.1 in
	/// front, only when destroying is false and the cube is neither a bug nor a mushroom. It then
	/// triggers the cube's attack and passes the effect to GameEngine.NotifyDestroying.
	/// </summary>
	private bool InvokeDestroyEffect(bool destroying = false)
	{
		GameObject effect = null;
		if (destroying)
		{
			return false;
		}
		if (IsBugCube() || IsMushroomCube())
		{
			return false;
		}
		effect = (GameObject)UnityEngine.Object.Instantiate(DestroyEffectSand);
		effect.transform.parent = base.transform.parent.parent;
		effect.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 0.1f);
		effect.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1f);
		InvokeCubeAttack();
		GameEngine.GetInstance().NotifyDestroying(gridX, gridY, effect);
		return false;
	}

	public void DisplaySuperPowerLightAnim()
	{
		// Placed as a sibling of the cube at the same local position, so it is not removed when
		// the cube is destroyed.
		GameObject lightEffect = (GameObject)UnityEngine.Object.Instantiate(superPowerLightPrefab);
		lightEffect.transform.parent = base.transform.parent;
		lightEffect.transform.localPosition = base.transform.localPosition;
	}

	/// <summary>
	/// Only types 1 to 6 have a disappear effect; other types return with nothing spawned. The
	/// effect is created without a parent, so its position is in world space and its scale is unit
	/// at the scene root.
	/// </summary>
	private void DisplayCubeDisappearAnim()
	{
		GameObject effect = null;
		switch (_typeGJ)
		{
		case 1:
			effect = (GameObject)UnityEngine.Object.Instantiate(DestroyEffectCube1);
			break;
		case 2:
			effect = (GameObject)UnityEngine.Object.Instantiate(DestroyEffectCube2);
			break;
		case 3:
			effect = (GameObject)UnityEngine.Object.Instantiate(DestroyEffectCube3);
			break;
		case 4:
			effect = (GameObject)UnityEngine.Object.Instantiate(DestroyEffectCube4);
			break;
		case 5:
			effect = (GameObject)UnityEngine.Object.Instantiate(DestroyEffectCube5);
			break;
		case 6:
			effect = (GameObject)UnityEngine.Object.Instantiate(DestroyEffectCube6);
			break;
		}
		if (null == effect)
		{
			return;
		}
		effect.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 0.1f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
	}
}
