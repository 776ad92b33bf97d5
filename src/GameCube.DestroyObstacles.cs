/*
 * Handles what happens when a cube holding an obstacle is hit. Each DestroyMe method first checks
 * that the cube is of its kind, and most then return early when CheckChainDestroy reports true.
 * Then it advances a level counter or steps the cube type through a fixed sequence, reporting each
 * change through GameEngine.NotifyCubeTypeChanged. On the last stage it calls NotifyCubeDestroyed
 * before Unity's Destroy, spawns whatever the obstacle releases, and for 2x2 obstacles also clears
 * the other three cells. Stages that don't remove the cube often refresh the top banner's targets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameCube : MonoBehaviour {

	/// <summary>
	/// A pan covers a 2x2 block whose base cell has the lowest gridX and gridY. A hit on any of the
	/// other three parts is passed to the base's coordinates, and only the base keeps the level
	/// count. _panLevel runs from 1 to 7, and the pan breaks on the seventh hit.
	/// </summary>
	public void DestroyMePan(bool normalMatchFlag){

		if(IsPanTopCube()){
			GameEngine.GetInstance().GrowPanWithTarget(gridX-1, gridY, PanBaseCube.GetPanOfCubeType());
		}else if(IsPanRightCube()){
			GameEngine.GetInstance().GrowPanWithTarget(gridX, gridY-1, PanBaseCube.GetPanOfCubeType());
		}else if(IsPanTopRightCube()){
			GameEngine.GetInstance().GrowPanWithTarget(gridX-1, gridY-1, PanBaseCube.GetPanOfCubeType());
		}else if(IsPanCube()){
			
			// Each hit raises the level by one, whatever normalMatchFlag says.
			_panLevel++;

			if(_panLevel<=6){
				// The sprite index counts down as the level rises: level 1 uses _panSprites[6] and
				// level 6 uses _panSprites[1]. Index 0 is kept for the break at level 7.
				GameEngine.GetInstance().PlayPanDropEffect(_panSprites[7-_panLevel].transform.position, _panLevel - 1);
			}
			
			// Restarts the shake animation on every hit, including the breaking one.
			_panFrameIndex = 0;
			_panShakeFlag = true;
			_panShakeGap =2f;
			
			if(_panLevel>6){
				GameEngine.GetInstance().PlayPanBreakEffect(_panSprites[0].transform.position);
				GameEngine.GetInstance().PlayPanDropEffect(_panSprites[0].transform.position, _panLevel - 1);
				
				GameEngine.GetInstance().BirthAPanRandom(gridX, gridY, transform.position);
				// The engine is told before Destroy is called. Destroy only takes effect at the
				// end of the frame, so gridX, gridY and transform stay readable for the calls that
				// follow.
				GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, gameObject, _lastCOX, _lastCOY, false);
				Destroy(gameObject);
				// Clears the three cells the base covers, at offsets (+1,0), (0,+1) and (+1,+1).
				GameEngine.GetInstance().DestroyCubeIm(gridX + 1, gridY);
				GameEngine.GetInstance().DestroyCubeIm(gridX, gridY + 1);
				GameEngine.GetInstance().DestroyCubeIm(gridX + 1, gridY + 1);
			}
			
		}
		
	}


	/// <summary>
	/// Same 2x2 layout and forwarding as the pan, but the bear counts down. A normal match costs
	/// one level and one attack count; any other hit costs two of each.
	/// </summary>
	public void DestroyMeBear(bool normalMatchFlag){

		if(IsBearTopCube()){
			GameEngine.GetInstance().GrowBearWithTarget(gridX-1, gridY);
		}else if(IsBearRightCube()){
			GameEngine.GetInstance().GrowBearWithTarget(gridX, gridY-1);
		}else if(IsBearTopRightCube()){
			GameEngine.GetInstance().GrowBearWithTarget(gridX-1, gridY-1);
		}else if(IsBearCube()){
			
			_bearFrameIndex = 0;
			_bearShakeFlag = true;
			_bearShakeGap = 2f;
			
			GameEngine.GetInstance().PlayBearDropEffect(transform.position);
			
			_bearAttackCounter--;
			_bearLevel--;
			if(!normalMatchFlag){
				_bearLevel--;
				_bearAttackCounter--;
			}
			
			// For example, with _bearAttackCounter at 0, a non-normal hit takes it to -2. That
			// triggers one attack and resets the counter to 3, so the next attack needs four more
			// single hits.
			if(_bearAttackCounter<0){
				GameEngine.GetInstance().InvokeBearAttack(gridX, gridY);
				_bearAttackCounter = 3;
			}			
						
			// The bear is removed only once the level goes below zero, so a bear at level 0 still
			// survives one more hit.
			if(_bearLevel<0){
				GameEngine.GetInstance().BirthABearRandom(gridX, gridY, transform.position);
				GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, gameObject, _lastCOX, _lastCOY, false);
				Destroy(gameObject);
				GameEngine.GetInstance().DestroyCubeIm(gridX + 1, gridY);
				GameEngine.GetInstance().DestroyCubeIm(gridX, gridY + 1);
				GameEngine.GetInstance().DestroyCubeIm(gridX + 1, gridY + 1);
			}
			
		}
	}



	/// <summary>
	/// Each hit raises _eggyPotLevel, and once it passes 4 the coroutine releases eggies. Hits that
	/// arrive while the level is above 4 start further coroutines, because nothing here blocks
	/// them.
	/// </summary>
	public void DestroyMeEggyPot()
	{		
		if(!IsEggyPotCube()){
			return;
		}
		
		_eggyPotLevel++;
		if(_eggyPotLevel>4){
			StartCoroutine("MakeEggyCo");
		}
	}
	
	/// <summary>
	/// The loop runs for i = 4, 3 and 2, one step every 0.1 s. It sets the level to 3, 2 and then 1
	/// and grows one eggy each step, so three eggies appear in total and the pot ends at level 1.
	/// </summary>
	IEnumerator MakeEggyCo(){

		GameEngine.GetInstance().StartPowerLastForSeconds(0.3f);

		for(int i=4; i > 1; i--){
			yield return new WaitForSeconds(0.1f);
			_eggyPotLevel = i - 1;
			GameEngine.GetInstance().GrowOneEggyRandom(gridX, gridY);
		}
		
	}
	
	
	/// <summary>
	/// Flips between types 951 and 952 on each hit. Entering 952 starts the flower rotation, and
	/// returning to 951 fires one bullet, so every second hit shoots.
	/// </summary>
	public void DestroyMeCrossBow(){		
		if(!IsCrossBowCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}
		
		// ChangeCubeType runs before the notify so that the engine receives the new _typeGJ.
		if(_typeGJ == 951){
			ChangeCubeType(952);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			StartFlowerRotate();
		}else if(_typeGJ == 952){
			ChangeCubeType(951);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			
			GameEngine.GetInstance().BirthCrossBowBulletRandom(gridX, gridY, 1);
		}	
	}
	
	/// <summary>
	/// Steps down from 958 to 957 to 956, and removes the cube on the hit that finds it at 956. Any
	/// other type only refreshes the banner.
	/// </summary>
	public void DestroyMeIceHeart(){
		bool dbg = false;
		if(dbg){
			Debug.Log("DestroyMeIceHeart  enter");
		}
		if(!IsIceHeartCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}
		
		// A cube that already has _destroying set ignores further hits.
		if(_destroying){
			if (dbg) {
				Debug.Log ("DestroyMeIceHeart  _destroying");
			}
			return;
		}
		
		if(_typeGJ == 958){
			ChangeCubeType(957);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			GameEngine.GetInstance().PlayFlowerDowngradeEffect(transform.position);
			
			// Both stepping stages reset LiveLives to 0, set HaveDestroyedByPower and raise the
			// engine's IceHeartDestroyed flag. The final stage raises that flag too.
			LiveLives = 0;
			HaveDestroyedByPower = true;
			
			GameEngine.GetInstance().IceHeartDestroyed = true;
		}else if(_typeGJ == 957){
			ChangeCubeType(956);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			GameEngine.GetInstance().PlayFlowerDowngradeEffect(transform.position);
			
			LiveLives = 0;
			HaveDestroyedByPower = true;
			
			GameEngine.GetInstance().IceHeartDestroyed = true;
		}else if(_typeGJ == 956){
			GameEngine.GetInstance().PlayFlowerDowngradeEffect(transform.position);
			// The cube is removed before the bullet is spawned from its cell and position.
			DestroyMeNoDelay();
			GameEngine.GetInstance().BirthAIceHeartBulletRandom(gridX, gridY, transform.position);
			GameEngine.GetInstance().IceHeartDestroyed = true;
		}else{
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
		
	}



	/// <summary>
	/// Cycles through 963, 964 and 965 and back to 963. The snow monster attacks only on the wrap
	/// from 965, so every third hit.
	/// </summary>
	public void DestroyMeSnowMonster(){	
		if(!IsSnowMonsterCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}
		
		if(_typeGJ == 963){
			ChangeCubeType(964);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			GameEngine.GetInstance().PlaySnowEffect(transform.position);
		}else if(_typeGJ == 964){
			ChangeCubeType(965);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			GameEngine.GetInstance().PlaySnowEffect(transform.position);
		}else if(_typeGJ == 965){
			ChangeCubeType(963);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			GameEngine.GetInstance().PlaySnowMonsterAttack();
			GameEngine.GetInstance().PlaySnowEffect(transform.position);
		}else{
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
		
	}
	/// <summary>
	/// Fires one carriage bullet and then ignores all later hits, because HaveDestroyed stays true
	/// after the first one.
	/// </summary>
	public void DestroyMeCarriage(int direction=-1){		
		if(!IsCarriageCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}
		
		if(HaveDestroyed){
			return;
		}
		HaveDestroyed = true;
		
		// Any negative direction, the default included, is replaced by Random.Range(1,5). The int
		// overload excludes its upper bound, so the result is 1 to 4.
		if(direction<0){
			direction = Random.Range(1,5);
		}
		
		GameEngine.GetInstance().BirthCarriageBulletRandom(gridX, gridY, direction);
	}
	
	
	/// <summary>
	/// The setter also shows the bubble object while the level is 2 or more and hides it below
	/// that. A null bubble object is skipped.
	/// </summary>
	public int SpreadIceSourceLevel{
		get{
			return _spreadIceSourceLevel;
		}
		set {
			_spreadIceSourceLevel = value;
			if(_spreadIceSourceBubbleObj!=null){
				if(_spreadIceSourceLevel >= 2){
					_spreadIceSourceBubbleObj.SetActive(true);
				}else{
					_spreadIceSourceBubbleObj.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Setting the level through the property rather than the field means the bubble is hidden as
	/// well.
	/// </summary>
	public void DestroyMeSpreadIceSource() {
		SpreadIceSourceLevel = 0;
	}



	/// <summary>
	/// Works like the eggy pot, but the coroutine starts on the hit that takes the level past 3, so
	/// on the fourth hit.
	/// </summary>
	public void DestroyMeBallSpot()
	{
		if(!IsBallSpotCube()){
			return;
		}
		
		_ballSpotLevel++;
		if(_ballSpotLevel>3){
			StartCoroutine("MakeBallCo");
		}
	}
	
	/// <summary>
	/// Three steps 0.1 s apart set the level to 3, 2 and then 1, growing one ball each time.
	/// </summary>
	IEnumerator MakeBallCo(){
		
		GameEngine.GetInstance().StartPowerLastForSeconds(0.3f);
		
		for(int i=4; i > 1; i--){
			yield return new WaitForSeconds(0.1f);
			_ballSpotLevel = i - 1;
			GameEngine.GetInstance().GrowOneBallRandom(gridX, gridY);
		}
		
	}

	
	/// <summary>
	/// A soap cube is never removed or changed here. Every hit that gets past the chain check
	/// spreads mud around its cell.
	/// </summary>
	public void DestroyMeSoap(){		
		if(!IsSoapCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}

		GameEngine.GetInstance().BirthMudAround(gridX, gridY);
	}
	
	/// <summary>
	/// Cycles through 934, 935, 936 and 937 and back to 934. Fire grows around the cell only on the
	/// wrap, so every fourth hit.
	/// </summary>
	public void DestroyMeFire(){		
		if(!IsFireCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}

		if(_typeGJ == 934){
			ChangeCubeType(935);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
		}else if(_typeGJ == 935){
			ChangeCubeType(936);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
		}else if(_typeGJ == 936){
			ChangeCubeType(937);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
		}else if(_typeGJ == 937){
			ChangeCubeType(934);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			GameEngine.GetInstance().GrowFireAround(gridX, gridY);
		}else{
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
		
	}
		
	/// <summary>
	/// Takes two downgrades, from CUBE_FLOWER_1 to 2 and from 2 to 3. The third hit removes the
	/// flower and sends a gather bullet toward the banner.
	/// </summary>
	public void DestroyMeFlower(){		
		if(!IsFlowerCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}

		if(_typeGJ == CUBE_FLOWER_1){
			ChangeCubeType(CUBE_FLOWER_2);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			GameEngine.GetInstance().PlayFlowerDowngradeEffect(transform.position);
		}else if(_typeGJ == CUBE_FLOWER_2){
			ChangeCubeType(CUBE_FLOWER_3);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			GameEngine.GetInstance().PlayFlowerDowngradeEffect(transform.position);
		}else if(_typeGJ == CUBE_FLOWER_3){
            GameObject fly = Instantiate(GatherBulletPrefab) as GameObject;
            // The bullet is parented to the cube's grandparent, so it lives on after this cube is
            // destroyed. Its z is 0.01 lower than the cube's.
            fly.transform.parent = transform.parent.parent;
            fly.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.01f);
            fly.transform.localScale = new Vector3(1f, 1f, 1f);
            // Counts the bullet as in flight on the engine. This happens before any target is
            // chosen.
            GameEngine.GetInstance().FlyingGatherBulletNum = GameEngine.GetInstance().FlyingGatherBulletNum + 1;

            UISprite sprite = fly.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "cubeFlower3";
            sprite.depth = 50;
            GatherBullet gather;
 			// Gather slots 1 to 4 are checked in order, and the bullet aims at the banner fruit of
 			// the first slot whose gather type is 38. cubeType records the flower's current type.
 			if (StageManager.GetInstance().GetGatherType(1) == 38)
            {
                gather = fly.GetComponent(typeof(GatherBullet)) as GatherBullet;
                gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
                gather.cubeType = _typeGJ;
            }
            else if (StageManager.GetInstance().GetGatherType(2) == 38)
            {
                gather = fly.GetComponent(typeof(GatherBullet)) as GatherBullet;
                gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
                gather.cubeType = _typeGJ;
            }
            else if (StageManager.GetInstance().GetGatherType(3) == 38)
            {
                gather = fly.GetComponent(typeof(GatherBullet)) as GatherBullet;
                gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
                gather.cubeType = _typeGJ;                
            }
            else if (StageManager.GetInstance().GetGatherType(4) == 38)
            {
                gather = fly.GetComponent(typeof(GatherBullet)) as GatherBullet;
                gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
                gather.cubeType = _typeGJ;   
            }
			// Removal is reported only after the bullet has been set up, while _typeGJ still holds
			// CUBE_FLOWER_3.
			GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, gameObject, _lastCOX, _lastCOY, false);
			Destroy(gameObject);   
		}else{
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
	}


	/// <summary>
	/// Cycles from CUBE_HONEY_POT_1 to 2 to 3 and back to 1, with a jump animation on each hit.
	/// Honey grows only on the wrap, so every third hit.
	/// </summary>
	public void DestroyMeHoneyPot(){		
		if(!IsHoneyPotCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}

		if(_typeGJ == CUBE_HONEY_POT_1){
			ChangeCubeType(CUBE_HONEY_POT_2);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			SniffSelectJump();
		}else if(_typeGJ == CUBE_HONEY_POT_2){
			ChangeCubeType(CUBE_HONEY_POT_3);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			SniffSelectJump();
		}else if(_typeGJ == CUBE_HONEY_POT_3){
			ChangeCubeType(CUBE_HONEY_POT_1);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			SniffSelectJump();

			GameEngine.GetInstance().GrowHoneyRandom(gridX, gridY);
		}else{
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
		
	}



	/// <summary>
	/// Cycles through 717, 718, 719 and 720 and back to 717. On the wrap it births candies with the
	/// argument 3 and a random last argument of 1 to 6, since Random.Range(1,7) excludes 7.
	/// </summary>
	public void DestroyMeCandyBox(){		
		if(!IsCandyBoxCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}

		if(_typeGJ == 717){
			ChangeCubeType(718);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			SniffSelectJump();
		}else if(_typeGJ == 718){
			ChangeCubeType(719);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			SniffSelectJump();
		}else if(_typeGJ == 719){
			ChangeCubeType(720);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			SniffSelectJump();
		}else if(_typeGJ == 720){
			ChangeCubeType(717);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			SniffSelectJump();

			GameEngine.GetInstance().BirthCandyRandom(gridX, gridY, transform.position, 3, Random.Range(1, 7));
		}
		
	}


	/// <summary>
	/// For levels 1 to 3 the type is raised by one, so each variant's level types must be
	/// consecutive integers. A level-4 pot is reported destroyed, releases candies and plays its
	/// break effect with its variant number from 1 to 6, and is then removed.
	/// </summary>
	public void DestroyMeCandyPot(){		
		if(!IsCandyPotCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}
		
		if(IsCandyPotCubeLevel1() || IsCandyPotCubeLevel2() || IsCandyPotCubeLevel3()){
			ChangeCubeType(_typeGJ+1);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			SniffSelectJump();
		}else if(IsCandyPotCubeLevel4()){
			GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, gameObject, _lastCOX, _lastCOY, false);
			if(IsCandyPotCube1()){
				GameEngine.GetInstance().BirthCandyRandom(gridX, gridY, transform.position, 3, 1);
				GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 1);
			}
			if(IsCandyPotCube2()){
				GameEngine.GetInstance().BirthCandyRandom(gridX, gridY, transform.position, 3, 2);
				GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 2);
			}
			if(IsCandyPotCube3()){
				GameEngine.GetInstance().BirthCandyRandom(gridX, gridY, transform.position, 3, 3);
				GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 3);
			}
			if(IsCandyPotCube4()){
				GameEngine.GetInstance().BirthCandyRandom(gridX, gridY, transform.position, 3, 4);
				GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 4);
			}
			if(IsCandyPotCube5()){
				GameEngine.GetInstance().BirthCandyRandom(gridX, gridY, transform.position, 3, 5);
				GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 5);
			}
			if(IsCandyPotCube6()){
				GameEngine.GetInstance().BirthCandyRandom(gridX, gridY, transform.position, 3, 6);
				GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 6);
			}			
			Destroy(gameObject);
		}else{
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
		
	}
	
	/// <summary>
	/// The first hit fixes the bottle's colour type, the second advances it, and the third breaks
	/// it. cType values 32 to 35 are folded into 4 before anything else.
	/// </summary>
	public void DestroyMeDriftingBottle(int cType=-1){ 	
		if(!IsDriftingBottleCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}
		
		if(cType==32 || cType ==33 || cType==34 || cType==35){
			cType = 4;
		}
		
		if(_driftingBottleLevel==1){			
			_driftingBottleLevel=2;
			// A cType of 0 or less, the default -1 included, or one above the stage's
			// CubeTypeCount, is replaced by a random type from 1 to CubeTypeCount inclusive.
			if(cType<=0 || cType>StageManager.GetInstance().CubeTypeCount){
				cType = Random.Range(1, StageManager.GetInstance().CubeTypeCount+1);
			}
			_driftingBottleType = cType;
			
			// _typeGJ is passed back unchanged, so this call refreshes the cube with the new level
			// and _driftingBottleType.
			SetCubeType(_typeGJ, false);
			GameEngine.GetInstance().PlayDriftingBottleDowngradeEffect(transform.position, _driftingBottleType);
			
			MusicManager.GetInstance().PlaySE(56, 100, 4);
			
		}else if(_driftingBottleLevel==2){			
			// The cube is refreshed once before the level rises and once after it.
			SetCubeType(_typeGJ, false);
			
			_driftingBottleLevel++;
			SetCubeType(_typeGJ, false);
			GameEngine.GetInstance().PlayDriftingBottleDowngradeEffect(transform.position, _driftingBottleType);
			
			MusicManager.GetInstance().PlaySE(56, 100, 4);
			
		}else if(_driftingBottleLevel==3){
			// The cube is removed before the bullet is spawned. The bullet gets _typeGJ as read
			// after removal.
			DestroyMeNoDelay();
			
			GameEngine.GetInstance().BirthDriftingBottleBulletRandom(gridX, gridY, transform.position, 1, _typeGJ);
			GameEngine.GetInstance().PlayDriftingBottleBreakEffect(transform.position);
			
			MusicManager.GetInstance().PlaySE(52, 100, 4);
			
		}
		
	}
	
	/// <summary>
	/// Level 0 ignores hits, level 1 moves to 2, and level 2 removes the cube.
	/// </summary>
	public void DestroyMeTwoLight(){
		if(!IsTwoLightCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}
		
		if(CubeLightLevel == 0){
			return;
		}else if(CubeLightLevel == 1){
			CubeLightLevel += 1;
			SetCubeType(_typeGJ, false);
		}else if(CubeLightLevel == 2){
			GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, gameObject, _lastCOX, _lastCOY, false);
			// A bullet is spawned only when the stage gathers two-light cubes. Otherwise just the
			// plain break effect plays.
			if(StageManager.GetInstance().IsGatherTwoLight())
			{
				GameEngine.GetInstance().BirthTwoLightBullet(gridX, gridY, transform.position, 1);
				GameEngine.GetInstance().PlayTwoLightBreakEffect(transform.position, 1);
			}
			else
			{
				GameEngine.GetInstance().PlayTwoLightBreakEffect(transform.position);
			}
			
			Destroy(gameObject);
		}
	}
	
	
	/// <summary>
	/// Each of six sections lights once, when hit by its own cType: 6, 1, 3, 5, 4 (or 32 to 35) and
	/// 2. A repeated cType changes nothing.
	/// </summary>
	public void DestroyMeWindmill(int cType){
		if(!IsWindmillCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}
		
		if(cType == 6 && !_windmillSec1Flag){
			_windmillSec1Flag = true; 
			 _windmillSec1.alpha = 1f;
			 _windmillRotateSpeed = WINDMILL_ROTATE_MAX_SPEED;
		}
		
		if(cType == 1 && !_windmillSec2Flag){
			_windmillSec2Flag = true; 
			 _windmillSec2.alpha = 1f;
			 _windmillRotateSpeed = WINDMILL_ROTATE_MAX_SPEED;
		}
		
		if(cType == 3 && !_windmillSec3Flag){
			_windmillSec3Flag = true;
			 _windmillSec3.alpha = 3f;
			 _windmillRotateSpeed = WINDMILL_ROTATE_MAX_SPEED;
		}
		
		if(cType == 5 && !_windmillSec4Flag){
			_windmillSec4Flag = true;
			 _windmillSec4.alpha = 4f;
			 _windmillRotateSpeed = WINDMILL_ROTATE_MAX_SPEED;
		}
		
		if((cType == 4 || cType == 32 || cType == 33 || cType == 34 || cType == 35) && !_windmillSec5Flag){
			_windmillSec5Flag = true;
			
			_windmillSec5_1.alpha=1f;
			_windmillSec5_2.alpha=1f;
			
			 _windmillRotateSpeed = WINDMILL_ROTATE_MAX_SPEED;
		}
		
		if(cType == 2 && !_windmillSec6Flag){
			_windmillSec6Flag = true; 
			 _windmillSec6.alpha = 1f;
			 _windmillRotateSpeed = WINDMILL_ROTATE_MAX_SPEED;
		}
		
		// Once all six flags are set, the windmill is reported, releases six items through
		// BirthAWindmillRandom and is removed. Until then each hit only refreshes the banner.
		if(_windmillSec1Flag && _windmillSec2Flag && _windmillSec3Flag && _windmillSec4Flag && _windmillSec5Flag && _windmillSec6Flag){
			GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, gameObject, _lastCOX, _lastCOY, false);
			GameEngine.GetInstance().BirthAWindmillRandom(gridX, gridY, transform.position, 6);
			Destroy(gameObject);
		}else{
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
	}
	
	/// <summary>
	/// Never changes or removes the hat. Each hit births a hat for every variant check that passes:
	/// variants 1 to 6 use their own number and the normal hat uses 0. The banner is always
	/// refreshed at the end.
	/// </summary>
	public void DestroyMeHat(){	
		if(!IsHatCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}

		if(IsHatCube1()){
			GameEngine.GetInstance().BirthAHatRandom(gridX, gridY, transform.position, 1);
		}
		
		if(IsHatCube2()){
			GameEngine.GetInstance().BirthAHatRandom(gridX, gridY, transform.position, 2);
		}
		
		if(IsHatCube3()){
			GameEngine.GetInstance().BirthAHatRandom(gridX, gridY, transform.position, 3);
		}
		
		if(IsHatCube4()){
			GameEngine.GetInstance().BirthAHatRandom(gridX, gridY, transform.position, 4);
		}
		
		if(IsHatCube5()){
			GameEngine.GetInstance().BirthAHatRandom(gridX, gridY, transform.position, 5);
		}
		
		if(IsHatCube6()){
			GameEngine.GetInstance().BirthAHatRandom(gridX, gridY, transform.position, 6);
		}
		
		if(IsHatCubeNormal()){
			GameEngine.GetInstance().BirthAHatRandom(gridX, gridY, transform.position, 0);
		}
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}	

	/// <summary>
	/// Plays a sound and removes the pig on any hit that gets past the chain check.
	/// </summary>
	void DestroyMePig()
	{		
		if(!IsPigCube()){
			return;
		}
		
		if(CheckChainDestroy()){
			return;
		}	
		
		MusicManager.GetInstance().PlaySE(21, 100, 2);
		DestroyMeNoDelay();
	}
	
	
	void DestroyMeWhiteMine(){
		
		// The guard flag is set before the type check, so even a cube that isn't a white mine is
		// marked. After that, any later call returns at once.
		if(HaveDestroyedByPower){
			return;
		}
		HaveDestroyedByPower = true;
		
		if(!IsWhiteMineCube()){
			return;
		}

		// Stage 1 becomes 932 and stage 2 becomes 933. Stage 3 releases white jewels at this cell
		// and then returns to 931, so the mine is never removed here.
		if(IsWhiteMineCube1()){
			ChangeCubeType(932);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			SniffSelectJump();
			GameEngine.GetInstance().PlayMudDowngradeEffect(transform.position);
			MusicManager.GetInstance().PlaySE(21, 100, 2);
		}else if(IsWhiteMineCube2()){
			ChangeCubeType(933);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			SniffSelectJump();
			GameEngine.GetInstance().PlayMudDowngradeEffect(transform.position);
			MusicManager.GetInstance().PlaySE(21, 100, 2);
		}else if(IsWhiteMineCube3()){
			Debug.Log("GameCube  white mine generate white jewels");
			GameEngine.GetInstance().NotifyWhiteJewelsAt(gridX, gridY);
			ChangeCubeType(931);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			SniffSelectJump();
			GameEngine.GetInstance().PlayMudDowngradeEffect(transform.position);

			MusicManager.GetInstance().PlaySE(21, 100, 2);
		}
		
	}

	/// <summary>
	/// Cycles from CUBE_PUMPKIN_1 to 2 to 3 to 4 and back to 1. The first three hits play a snow
	/// effect, and the wrap grows a pumpkin nearby instead. The sound plays on every hit.
	/// </summary>
	public void DestroyMePumpkin(){
		if(!IsPumpkinCube()){
			return;
		}
		
		if(CheckChainDestroy())
		{
			return;
		}

		if(_typeGJ == CUBE_PUMPKIN_1){
			ChangeCubeType(CUBE_PUMPKIN_2);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			GameEngine.GetInstance().PlaySnowEffect(transform.position);
			MusicManager.GetInstance().PlaySE(20, 100, 3);
		}else if(_typeGJ == CUBE_PUMPKIN_2){
			ChangeCubeType(CUBE_PUMPKIN_3);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			GameEngine.GetInstance().PlaySnowEffect(transform.position);
			MusicManager.GetInstance().PlaySE(20, 100, 3);
		}else if(_typeGJ == CUBE_PUMPKIN_3){
			ChangeCubeType(CUBE_PUMPKIN_4);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
			GameEngine.GetInstance().PlaySnowEffect(transform.position);
			MusicManager.GetInstance().PlaySE(20, 100, 3);
		}else if(_typeGJ == CUBE_PUMPKIN_4){
			ChangeCubeType(CUBE_PUMPKIN_1);
			GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);

			GameEngine.GetInstance().GrowPumpkinRandom(gridX, gridY);
			MusicManager.GetInstance().PlaySE(20, 100, 3);
		}else{
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}

	}

	/// <summary>
	/// Plain access to _eggBulletNum. The setter stores any value without a check.
	/// </summary>
	public int EggBulletNum {
		  
		get { return _eggBulletNum;}
		
		set { 
			_eggBulletNum = value;
		}
	}
	
}
