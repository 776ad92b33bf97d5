/*
 * Starts and tracks a cube's motions on the board by setting flags, targets and a speed factor
 * that per-frame movement code reads. Every start method except StartFall and StartMoveVolution's
 * extra state follows the same shape: stop sniffing, mark _moving, reset _speedFactor to
 * SPEED_FACTOR_STEP. Grid moves go through gridX/gridY and are reported to GameEngine with the
 * previous coordinates kept in _lastXTemp/_lastYTemp, so each report carries both old and new
 * cells. MoveSpeed picks a fraction of the engine's base speed from whichever motion flag is set.
 */
using UnityEngine;
using System;


public partial class GameCube : MonoBehaviour{
	
	/// <summary>
	/// Does nothing while _powerFlag is set. In stage mode 12 or gather-pig stages, a pig cube not
	/// yet marked destroyed spawns a gather bullet aimed at the top banner's second fruit target
	/// plus a skull effect, then returns. Other cubes fall through, and only stage mode 3 spawns a
	/// normal bullet and plays the disappear animation.
	/// </summary>
	void InvokeCubeAttack(){
		GameObject skull = null;
		if(_powerFlag)return;
		if(_typeGJ == CUBE_PIG){
			Debug.Log("InvokeCubeAttack   a pig???");
		}
		if(StageManager.GetInstance().StageMode == 12 || StageManager.GetInstance().IsGatherPig()){
			if(_typeGJ == CUBE_PIG && !pigDestroyFlag){
				skull = GameObject.Instantiate(GatherBulletPrefab) as GameObject;
				// The bullet sits two parents up, 0.1 in front in world z. The skull below stays
				// under the cube's own parent, 10 in front in local z.
				skull.transform.parent = transform.parent.parent;
				skull.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z-0.1f);
				skull.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				UISprite sprite = skull.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
				sprite.spriteName = "CubePig";
				sprite.depth=50;
				
				GatherBullet gatherBullet = skull.GetComponent(typeof(GatherBullet)) as GatherBullet;
				gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
				
				gatherBullet.cubeType = _typeGJ;

				skull = GameObject.Instantiate(skullDeathPrefab) as GameObject;
				skull.transform.parent = transform.parent;
				skull.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				skull.transform.localPosition = transform.localPosition;
				skull.transform.localPosition = new Vector3(skull.transform.localPosition.x ,skull.transform.localPosition.y,skull.transform.localPosition.z-10f);
				return;
			}
		}
		if(StageManager.GetInstance().StageMode != 3)return;
		GameEngine.GetInstance().BirthANormalCubeBulletRandom(gridX, gridY, transform.position,_typeGJ);
		DisplayCubeDisappearAnim();
	}
	
	/// <summary>
	/// Places the cube directly and starts motion at the base speed step.
	/// </summary>
	public void SetOriginalPosition(Vector3 v){
		transform.localPosition = v;
		_moving = true;
		_speedFactor = SPEED_FACTOR_STEP;
	}
	
	/// <summary>
	/// The engine is notified only once both stored coordinates are non-negative. For example,
	/// going from (3,2) to (2,2) reports old (3,2) and new (2,2), then stores (2,2) for the next
	/// move.
	/// </summary>
	public void SetGameCoordinate(int x, int y){
		gridX = x;
		gridY = y;
		if(_lastXTemp >= 0 && _lastYTemp >= 0){
			GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, this.gameObject, _typeGJ, gridX, gridY);
		}
		_lastXTemp = gridX;
		_lastYTemp = gridY;
	}
	
	
	/// <summary>
	/// The drag flag makes MoveSpeed return 0.52 of the base speed.
	/// </summary>
	public void StartMoveSwitch(){
		StopSniff();
		_moving = true;
		_speedFactor = SPEED_FACTOR_STEP;


		_fruitsDragFlag = true;
	}
	public void StartMoveSlow(){
		StopSniff();
		_moving = true;
		_speedFactor = SPEED_FACTOR_STEP;
		// The slow-move flag gives 0.25 of the base speed.
		_fruitsMoveFlag = true;
	}
	
	public void PendingSlideTo(int slideX, int slideY){
		_pendingSlide = true;
		// The frame index restarts at 0 so the pending slide counts its delay from this call.
		_pendingSlideFrameIndex = 0;
		_pendingSlideX = slideX;
		_pendingSlideY = slideY;
	}
	
	public void StartMove(float fast = 1.0f){
		StopSniff();
		_moving = true;
		_speedFactor = SPEED_FACTOR_STEP*fast;
	}
	public void StartMoveVolution(int direction,Vector3 p1,Vector3 p2){
		StopSniff();
		_moving = true;
		_arrowMovingDirection = direction;
		_volutionMovingFlag = true;
		_volutionHalfFlag = true;
		volutionP1 = p1;
		volutionP2 = p2;
		_speedFactor = SPEED_FACTOR_STEP;
	}
	
	public void StartMoveArrow(int direction, float fast = 1.0f){
		fast = 0.3f;
		StopSniff();
		_moving = true;
		// Direction codes follow the inline comments: 1 left, 2 right, 3 up, 4 down.
		_arrowMovingDirection = direction;
		_arrowMovingHalfFlag = true;
		_speedFactor = SPEED_FACTOR_STEP*fast;

		// An engine-wide count of cubes currently in arrow motion.
		GameEngine.GetInstance().CubeArrowMovingNum++;

		// The midpoint is half a tile from the current local position. For example, with tileWidth
		// 80 at x 100, direction 1 gives x 60.
		if(_arrowMovingDirection == 1){//左
			_arrowMovingHalfPos = new Vector3(transform.localPosition.x - GameEngine.GetInstance().tileWidth / 2.0f, transform.localPosition.y, transform.localPosition.z);
		}else if(_arrowMovingDirection == 2){//右
			_arrowMovingHalfPos = new Vector3(transform.localPosition.x + GameEngine.GetInstance().tileWidth / 2.0f, transform.localPosition.y, transform.localPosition.z);
		}else if(_arrowMovingDirection == 3){//上
			_arrowMovingHalfPos = new Vector3(transform.localPosition.x, transform.localPosition.y + GameEngine.GetInstance().tileHeight / 2.0f, transform.localPosition.z);
		}else if(_arrowMovingDirection == 4){//下
			_arrowMovingHalfPos = new Vector3(transform.localPosition.x, transform.localPosition.y - GameEngine.GetInstance().tileHeight / 2.0f, transform.localPosition.z);
		}
		
	}
	
	public bool IsColorChanging(){
		return _colorTypeChanging;
	}
	
	public void ChangeToRandomType(){
		// Types numbered above the engine's cube type count are left as they are.
		if(_typeGJ > GameEngine.GetInstance()._cubeTypeCount){
			return;
		}
		
		_colorTypeChanging = true;
		_colorTypeChangingDownFlag = true;
		
		_colorTypeChangedFlag = false;
		
		GameEngine.GetInstance().CubeColorChangingNum ++;
		GameEngine.GetInstance().CubeColorTypeChangingNum ++;
	}
	
	public bool IsReinitFlying(){
		return _reinitFlying;
	}
	
	public void StartReinitFly(){
		StopSniff();
		_reinitFlying = true;
		_reinitFlyFrameIndex = 0;
		// Random.Range with ints excludes the upper bound, so each axis gets -1, 0 or 1, and both
		// can be 0.
		_reinitFlyDirectionX = UnityEngine.Random.Range(-1, 2);
		_reinitFlyDirectionY = UnityEngine.Random.Range(-1, 2);
	}
	
	public void StartFall(){
		_moving = true;
		_falling = true;
		_speedFactor = SPEED_FACTOR_STEP;
		// The fall is reported from _lastCOX/_lastCOY, not from gridX/gridY.
		GameEngine.GetInstance().NotifyFalling(_lastCOX, _lastCOY, this.gameObject);
	}
	
	public float MoveSpeed{
		get{
			// The flags are checked in order: drag 0.52, slow 0.25, volution 0.75, arrow 0.15,
			// otherwise base. For example, base 10 while dragging gives 5.2.
			if(_fruitsDragFlag){
				return GameEngine.GetInstance().GetCubeMoveSpeed()*0.52f;
			}else if(_fruitsMoveFlag){
				return GameEngine.GetInstance().GetCubeMoveSpeed()*0.25f;
			}
			if(_volutionMovingFlag){
				return GameEngine.GetInstance().GetCubeMoveSpeed()*0.75f;
			}
			if(_arrowMovingDirection > 0){
				return GameEngine.GetInstance().GetCubeMoveSpeed()*0.15f;
			}else if(GameEngine.GetInstance().Splashing){
				return GameEngine.GetInstance().GetCubeMoveSpeed();
			}
			return GameEngine.GetInstance().GetCubeMoveSpeed();
		}
	}
	
	/// <summary>
	/// Lowers gridX by n in all three cases. A cube being destroyed only updates its coordinates. A
	/// cube already falling restarts its fall. Otherwise the cube gets the fall speed and waits as
	/// a pending fall from frame 0. For example, n 2 at gridX 5 reports moving to 3.
	/// </summary>
	public void FallNLevel(int n){
		if(_pendingDestroy || _destroying){
			gridX -= n;
			GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, this.gameObject, _typeGJ, gridX, gridY);
			_lastXTemp = gridX;
			_lastYTemp = gridY;
		}else if(_falling){
			gridX -= n;
			StartFall();
			GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, this.gameObject, _typeGJ, gridX, gridY);
			_lastXTemp = gridX;
			_lastYTemp = gridY;
		}else{
			_moveSpeed = GameEngine.GetInstance().GetCubeFallSpeed();
			gridX -= n;
			_pendingFall = true;
			_pendingFallFrameCount = 0;
			StopSniff();
			GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, this.gameObject, _typeGJ, gridX, gridY);
			_lastXTemp = gridX;
			_lastYTemp = gridY;
		}
	}
	
	/// <summary>
	/// Same as FallNLevel with n fixed at 1.
	/// </summary>
	public void FallOneLevel(){
		if(_pendingDestroy || _destroying){
			gridX --;
			GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, this.gameObject, _typeGJ, gridX, gridY);
			_lastXTemp = gridX;
			_lastYTemp = gridY;
		}else if(_falling){
			gridX --;
			StartFall();
			GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, this.gameObject, _typeGJ, gridX, gridY);
			_lastXTemp = gridX;
			_lastYTemp = gridY;
		}else{
			_moveSpeed = GameEngine.GetInstance().GetCubeFallSpeed();
			gridX --;
			_pendingFall = true;
			_pendingFallFrameCount = 0;
			StopSniff();
			GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, this.gameObject, _typeGJ, gridX, gridY);
			_lastXTemp = gridX;
			_lastYTemp = gridY;
		}
	}
	
	public int GetCubeType(){
		return _typeGJ;
	}
	
	public void SetCubeTypeSelected(int type){
	
	}
}
