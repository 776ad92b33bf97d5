/*
 * Decides how a GameCube reacts when a power or match reaches it. DestroyMeBySuperPower tests the
 * cube's kind in a fixed order and hands off to a kind-specific routine. Otherwise it peels one
 * layer off a chain, cloud, spider or spider-net cover, credits a trapped cube, or queues an
 * ordinary cube for destruction and fires its power. Layered kinds (mushroom, foam, cloud wall,
 * musk) drop one level per hit and tell GameEngine only when the last level goes. Bomb kinds turn
 * into an empty cube with a cover, or into a mushroom. The routines share GameCube state such as
 * _typeGJ, _cubePowerObj and _pendingDestroy.
 */
using UnityEngine;

public partial class GameCube : MonoBehaviour
{
	/// <summary>
	/// The first test that holds wins and the method returns, so a cube that satisfies two
	/// predicates goes only to the earlier handler. Chain covers are tested only after every body
	/// kind above them, and those kinds reach their cover through their own handler.
	/// normalMatchFlag is passed only to the bowling, pan and bear handlers.
	/// </summary>
	public void DestroyMeBySuperPower(bool normalMatchFlag = false)
	{
		// Runs before any branch, so every cube that reaches this method stops sniffing, including
		// a windmill that is otherwise left unchanged.
		StopSniff();
		if (IsEnemyCube())
		{
			DestroyMeEnemy();
			return;
		}

		if (IsPiggyCube())
		{
			DestroyMePiggy();
			return;
		}
		
		if (IsEggyCube())
		{
			DestroyMeEggy();
			return;
		}
		
		if (IsWindmillCube())
		{
			// A windmill is left as it is; a super power changes nothing here except the StopSniff
			// call above.
			return;
		}
		
		if (IsUFOCube())
		{
			DestroyMeUFO();
			return;
		}
		
		if (IsBallCube())
		{
			DestroyMeBall();
			return;
		}
		
		if (IsSailBoatCube())
		{
			DestroyMeSailBoat(-1);
			return;
		}
		
		
		if (IsDartsCube())
		{
			DestroyMeDarts();
			return;
		}
		
		if (IsTwoLightCube())
		{
			DestroyMeTwoLight();
			return;
		}
		
		if (IsBugCube())
		{
			DestroyMeBug();
			return;
		}
		
		if (IsPigCube())
		{
			DestroyMePig(true);
			return;
		}
		
		if (IsMushroomCube())
		{
			DestroyMeMushroom();
			return;
		}

		if (IsFoamCube ())
		{
			DestroyMeFoam();
			return;
		}

		if (IsFoamCubeFix ())
		{
			DestroyMeFoamFix();
			return;
		}



		
		if (IsCloudWallCube())
		{
			DestroyMeCloudWall();
			return;
		}


		
		if (IsPumpkinCube())
		{
			DestroyMePumpkin();
			return;
		}
		
		
		if (IsHoneyPotCube())
		{
			DestroyMeHoneyPot();
			return;
		}
		
		if (IsCandyBoxCube())
		{
			DestroyMeCandyBox();
			return;
		}
		
		if (IsMusked())
		{
			DestroyMeMusk();
			return;
		}

		
		if (IsCandyPotCube())
		{
			DestroyMeCandyPot();
			return;
		}
		
		if (IsDriftingBottleCube())
		{
			DestroyMeDriftingBottle(-1);
			return;
		}
		
		if (IsFireCube())
		{
			DestroyMeFire();
			return;
		}
		
		if (IsHatCube())
		{
			DestroyMeHat();
			return;
		}
		
		if (IsFlowerCube())
		{
			DestroyMeFlower();
			return;
		}
		
		if (IsIceHeartCube())
		{
			DestroyMeIceHeart();
			return;
		}
		
		if (IsAXCube())
		{
			DestroyMeAx(-1);
			return;
		}
		
		if (IsWasherCube())
		{
			DestroyMeWasher();
			return;
		}
		
		if (IsEggyPotCube())
		{
			DestroyMeEggyPot();
			return;
		}
		
		if (IsBowlingCubeAll())
		{
			// With normalMatchFlag false, DestroyMeBowling adds two levels for this hit instead of
			// one.
			DestroyMeBowling(normalMatchFlag);
			return;
		}
		
		if (IsPanCubeAll())
		{
			DestroyMePan(normalMatchFlag);
			return;
		}
		
		if (IsBearCubeAll())
		{
			DestroyMeBear(normalMatchFlag);
			return;
		}
		
		if (IsBallSpotCube())
		{
			DestroyMeBallSpot();
			return;
		}
		
		if (IsCrossBowCube())
		{
			DestroyMeCrossBow();
			return;
		}
		
		if (IsCarriageCube())
		{
			DestroyMeCarriage(-1);
			return;
		}
		
		if (IsSnowMonsterCube())
		{
			DestroyMeSnowMonster();
			return;
		}
		
		if (IsSpreadIceSourceCube())
		{
			DestroyMeSpreadIceSource();
			return;
		}
		
		
		if (IsSoapCube())
		{
			DestroyMeSoap();
			return;
		}
		
		if (IsEggCube())
		{
			DestroyMeEgg();
			return;
		}
		
		
		// A honey chain is removed in a single hit, unlike the leveled chains further down, and it
		// sends a gather bullet to the banner.
		if (IsChainHoney())
		{
			HaveDestroyed = true;
			DisableChain();
			SetSelectedType(CubeSelectedType.NULL);
			Selected = false;
			// GameEngine is told about the removed cover before the bullet is spawned.
			GameEngine.GetInstance().NotifyCubeNChained(gridX, gridY, _typeGJ, gameObject);
			
			MusicManager.GetInstance().PlaySE(45 , 100, 4);
			
			GameObject bullet = Instantiate(GatherBulletPrefab) as GameObject;
			// Parented two levels up, so the bullet is not a child of this cube and is not
			// destroyed along with it.
			bullet.transform.parent = transform.parent.parent;
			// A z just 0.1 lower than the cube's places the bullet in front of it at the same x
			// and y.
			bullet.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f);
			bullet.name = "HoneyBullet";
			bullet.transform.localScale = new Vector3(1, 1, 1);
			
			GameEngine.GetInstance().FlyingGatherBulletNum++;
			
			
			
			UISprite sprite = bullet.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
			sprite.spriteName = "CubeHoneyGather";
			sprite.depth = 50;
			// Slots 1 to 4 are checked in order, and the first slot whose gather type is chain
			// honey becomes the target. If none matches, targetTransform and cubeType are not set
			// here.
			if (StageManager.GetInstance().GetGatherType(1) == GameDefine.TYPE_GJ_CHAIN_HONEY)
			{
				GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
				gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
				gatherBullet.cubeType = GameDefine.TYPE_GJ_CHAIN_HONEY;
			}
			else if (StageManager.GetInstance().GetGatherType(2) == GameDefine.TYPE_GJ_CHAIN_HONEY)
			{
				GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
				gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
				gatherBullet.cubeType = GameDefine.TYPE_GJ_CHAIN_HONEY;
			}
			else if (StageManager.GetInstance().GetGatherType(3) == GameDefine.TYPE_GJ_CHAIN_HONEY)
			{
				GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
				gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
				gatherBullet.cubeType = GameDefine.TYPE_GJ_CHAIN_HONEY;
			}
			else if (StageManager.GetInstance().GetGatherType(4) == GameDefine.TYPE_GJ_CHAIN_HONEY)
			{
				GatherBullet gatherBullet = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
				gatherBullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
				gatherBullet.cubeType = GameDefine.TYPE_GJ_CHAIN_HONEY;
			}
			
			
			MatchRowFlag = false;
			MatchColumFlag = false;
			return;
		}
		
		// Cloud level 1 is the last layer: it clears the cover and notifies GameEngine. Levels 2
		// and 3 below only step down one level, so a level-3 cloud needs three hits (3→2, 2→1,
		// 1→removed).
		if (IsChainCloud1())
		{
			HaveDestroyed = true;
			DisableChain();
			SetSelectedType(CubeSelectedType.NULL);
			Selected = false;
			GameEngine.GetInstance().NotifyCubeNChained(gridX, gridY, _typeGJ, gameObject);
			
			MusicManager.GetInstance().PlaySE(45 , 100, 4);
			
			GameObject destroyObj = Instantiate(cloudDestroyPrefab) as GameObject;
			// The effect is a child of the cube itself, so it moves and is destroyed together with
			// the cube.
			destroyObj.transform.parent = transform;
			destroyObj.transform.localPosition = new Vector3(0, 0, -30);
			destroyObj.transform.localScale = new Vector3(1, 1, 1);
			
			MatchRowFlag = false;
			MatchColumFlag = false;
			return;
		}
		
		if (IsChainCloud2())
		{
			// Stepping down neither sets HaveDestroyed nor notifies GameEngine, because the cover
			// is still present.
			EnableChainCloud1();
			SetSelectedType(CubeSelectedType.NULL);
			Selected = false;
			MusicManager.GetInstance().PlaySE(45 , 100, 4);
			
			GameObject destroyObj = Instantiate(cloudDestroyPrefab) as GameObject;
			destroyObj.transform.parent = transform;
			destroyObj.transform.localPosition = new Vector3(0, 0, -30);
			destroyObj.transform.localScale = new Vector3(1, 1, 1);
			return;
		}
		
		if (IsChainCloud3())
		{
			EnableChainCloud2();
			SetSelectedType(CubeSelectedType.NULL);
			Selected = false;
			MusicManager.GetInstance().PlaySE(45 , 100, 4);
			GameObject destroyObj = Instantiate(cloudDestroyPrefab) as GameObject;
			destroyObj.transform.parent = transform;
			destroyObj.transform.localPosition = new Vector3(0, 0, -30);
			destroyObj.transform.localScale = new Vector3(1, 1, 1);
			return;
		}
		
		// A spider net is removed in one hit. Any power object the cube carries is released to fly
		// away.
		if (IsChainSpiderNet())
		{
			HaveDestroyed = true;
			DisableChain();
			SetSelectedType(CubeSelectedType.NULL);
			Selected = false;
			GameEngine.GetInstance().NotifyCubeNChained(gridX, gridY, _typeGJ, gameObject);
			
			GameObject destroyObj = Instantiate(spiderNetDestroyPrefab) as GameObject;
			destroyObj.transform.parent = transform;
			destroyObj.transform.localPosition = new Vector3(0, 0, -30);
			destroyObj.transform.localScale = new Vector3(1, 1, 1);
			// The effect is first placed relative to the cube, then reparented. Setting
			// transform.parent keeps the world position, so the effect stays on the cube's spot
			// but no longer belongs to the cube.
			destroyObj.transform.parent = transform.parent;
			
			// Hands the carried power object to the power panel, flattens its z to 0 and sends it
			// to a random fruit. The field is cleared so the same object is never handed off
			// twice. The other cover and trapped branches repeat this block.
			if(_cubePowerObj!=null){
				_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
				_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
				CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
				script.FlyToRandomFruit();
				_cubePowerObj = null;
			}
			
			MatchRowFlag = false;
			MatchColumFlag = false;
			return;
		}
		
		if (IsChainSpider())
		{
			// Set on every spider hit, including the ones that leave the spider in place.
			HaveDestroyed = true;
			// Each hit adds one to SpiderLife. The chain and both spider chain children are
			// removed only once SpiderLife reaches SpiderMaxLife. For example, with a max of 3,
			// the first two hits only set SpiderDestroyed.
			SpiderLife++;
			if(SpiderLife >= SpiderMaxLife){
				DisableChain();
				// Each child may already be missing, so each is looked up and destroyed only if it
				// exists.
				if(transform.Find("SpiderChainF") != null){
					Destroy(transform.Find("SpiderChainF").gameObject);
				}
				if(transform.Find("SpiderChainB") != null){
					Destroy(transform.Find("SpiderChainB").gameObject);
				}
				SetSelectedType(CubeSelectedType.NULL);
				Selected = false;
				GameEngine.GetInstance().NotifyCubeNChained(gridX, gridY, _typeGJ, gameObject);
			
				GameObject destroyObj = Instantiate(spiderDestroyPrefab) as GameObject;
				destroyObj.transform.parent = transform;
				destroyObj.transform.localPosition = new Vector3(0, 0, -30);
				destroyObj.transform.localScale = new Vector3(1, 1, 1);
				destroyObj.transform.parent = transform.parent;
				
				if(_cubePowerObj!=null){
					_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
					_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
					CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
					script.FlyToRandomFruit();
					_cubePowerObj = null;
				}
				
				MatchRowFlag = false;
				MatchColumFlag = false;
			}else{
				// Marks a hit that did not finish the spider; the cover and its children remain.
				SpiderDestroyed = true;
			}
			return;
		}
		
		
		// Chain1 is the final chain level and the only one that clears the cover and notifies
		// GameEngine. Chain2 to Chain5 each step down one level, so Chain5 takes five hits. Every
		// level still plays the effect and sound and releases any power object.
		if (IsChain1())
		{
			HaveDestroyed = true;
			DisableChain();
			SetSelectedType(CubeSelectedType.NULL);
			Selected = false;
			GameEngine.GetInstance().NotifyCubeNChained(gridX, gridY, _typeGJ, gameObject);
			GameObject destroyObj = Instantiate(chainDestroyPrefab) as GameObject;
			destroyObj.transform.parent = transform;
			destroyObj.transform.localPosition = new Vector3(0, 0, -30);
			destroyObj.transform.localScale = new Vector3(1, 1, 1);
			destroyObj.transform.parent = transform.parent;

			MusicManager.GetInstance().PlaySE(16 , 100, 2);

			if(_cubePowerObj!=null){
				_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
				_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
				CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
				script.FlyToRandomFruit();
				_cubePowerObj = null;
			}

			MatchRowFlag = false;
			MatchColumFlag = false;
			return;
		}
		
		if (IsChain2())
		{
			// Only lowers the chain to level 1. HaveDestroyed is not set and no notification is
			// sent.
			EnableChain1();
			SetSelectedType(CubeSelectedType.NULL);
			Selected = false;
			GameObject destroyObj = Instantiate(chainDestroyPrefab) as GameObject;
			destroyObj.transform.parent = transform;
			destroyObj.transform.localPosition = new Vector3(0, 0, -30);
			destroyObj.transform.localScale = new Vector3(1, 1, 1);
			// The effect is placed relative to the cube, then moved under the cube's parent while
			// keeping its world position, so it outlives the cube.
			destroyObj.transform.parent = transform.parent;

			MusicManager.GetInstance().PlaySE(16 , 100, 2);
			
			if(_cubePowerObj!=null){
				_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
				_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
				CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
				script.FlyToRandomFruit();
				_cubePowerObj = null;
			}
			return;
		}
		
		if (IsChain3())
		{
			EnableChain2();
			SetSelectedType(CubeSelectedType.NULL);
			Selected = false;
			
			
			GameObject destroyObj = Instantiate(chainDestroyPrefab) as GameObject;
			destroyObj.transform.parent = transform;
			destroyObj.transform.localPosition = new Vector3(0, 0, -30);
			destroyObj.transform.localScale = new Vector3(1, 1, 1);
			destroyObj.transform.parent = transform.parent;

			MusicManager.GetInstance().PlaySE(16 , 100, 2);
			
			if(_cubePowerObj!=null){
				_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
				_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
				CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
				script.FlyToRandomFruit();
				_cubePowerObj = null;
			}
			return;
		}
		
		if (IsChain4())
		{
			EnableChain3();
			SetSelectedType(CubeSelectedType.NULL);
			Selected = false;			
			
			GameObject destroyObj = Instantiate(chainDestroyPrefab) as GameObject;
			destroyObj.transform.parent = transform;
			destroyObj.transform.localPosition = new Vector3(0, 0, -30);
			destroyObj.transform.localScale = new Vector3(1, 1, 1);
			destroyObj.transform.parent = transform.parent;

			MusicManager.GetInstance().PlaySE(16 , 100, 2);
			
			if(_cubePowerObj!=null){
				_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
				_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
				CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
				script.FlyToRandomFruit();
				_cubePowerObj = null;
			}
			return;
		}
		
		if (IsChain5())
		{
			EnableChain4();
			SetSelectedType(CubeSelectedType.NULL);
			Selected = false;
			
			GameObject destroyObj = Instantiate(chainDestroyPrefab) as GameObject;
			destroyObj.transform.parent = transform;
			destroyObj.transform.localPosition = new Vector3(0, 0, -30);
			destroyObj.transform.localScale = new Vector3(1, 1, 1);
			destroyObj.transform.parent = transform.parent;

			MusicManager.GetInstance().PlaySE(16 , 100, 2);
			
			if(_cubePowerObj!=null){
				_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
				_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
				CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
				script.FlyToRandomFruit();
				_cubePowerObj = null;
			}
			return;
		}
		
		// A trapped cube is never queued for destruction here. Each hit adds 6 to TrappedCredit,
		// so two hits add 12. Only a selected trapped cube is also restored and reported.
		if (Trapped)
		{
			if (Selected)
			{
				SetSelectedType(CubeSelectedType.NULL);
				_selected = false;
				// Reapplies the current type through SetCubeType rather than SetCubeTypeSelected,
				// after the selected state has been cleared.
				SetCubeType(_typeGJ);
				GameEngine.GetInstance().NotifyTrappedCubeDestroyed(gridX, gridY, this, _lastCOX, _lastCOY);
				if(_cubePowerObj!=null){
					_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
					_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
					CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
					script.FlyToRandomFruit();
					_cubePowerObj = null;
				}
			}
			TrappedCredit += 6;
			return;
		}


		// Guards against re-entry: once an ordinary cube is queued, later hits return here, so
		// InvokePower runs at most once for each queued destruction.
		if (_pendingDestroy)
		{
			return;
		}

		// The frame counters are reset together with the pending flag, so the destruction timing
		// starts fresh from this hit.
		_delayFrames = 0;

		_selected = true;
		SetCubeTypeSelected(_typeGJ);

		_pendingDestroy = true;

		// Captures the cube's position at the moment it is queued, before SniffDestroyJump runs.
		lastPosition = transform.localPosition;

		_pendingDestroyFrameCount = 0;

		SniffDestroyJump();

		// Called last, after the cube is already marked selected and pending.
		InvokePower();
	}
	
	/// <summary>
	/// Clears HaveDestroyedByPower and always waits one frame more than asked. The default 0
	/// becomes DestroyMe(1, true), and 2 becomes DestroyMe(3, true).
	/// </summary>
	public void DestroyMeNormal(int delayFrames = 0)
	{
		if (HaveDestroyedByPower)
		{
			HaveDestroyedByPower = false;
		}
		//delay one more frame
		delayFrames++;
		DestroyMe(delayFrames, true);
	}
	
	/// <summary>
	/// The effect goes under the cube's parent at the cube's local x and y, with z 30 lower, so it
	/// is not destroyed with the cube.
	/// </summary>
	private void PlayBombEffect()
	{
		GameObject bombEffectObj = Instantiate(bombEffectPrefab) as GameObject;
		bombEffectObj.transform.parent = transform.parent;
		bombEffectObj.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - 30);
		bombEffectObj.transform.localScale = new Vector3(1, 1, 1);
	}
	
	/// <summary>
	/// Unlike the bomb effect, this one is a child of the cube, 10 units in front of it.
	/// </summary>
	private void PlayMuskDestroyEffect()
	{
		GameObject destroyObj = Instantiate(muskDestroyPrefab) as GameObject;
		destroyObj.transform.parent = transform;
		destroyObj.transform.localPosition = new Vector3(0, 0, -10);
		destroyObj.transform.localScale = new Vector3(1, 1, 1);
	}

	/// <summary>
	/// Does nothing unless the cube is a bomb, and, when checkChain is true, nothing if
	/// CheckChainDestroy reports true. Each bomb kind plays the effect, reports the blast, and
	/// disables the bomb before its type changes.
	/// </summary>
	public void DestroyMeBomb(bool checkChain = true)
	{
		if (!IsBombCube())
		{
			return;
		}

		if (checkChain && CheckChainDestroy())
		{
			return;
		}

		int level;
		if (_typeGJ == GameDefine.TYPE_GJ_BOMB)
		{
			PlayBombEffect();
			GameEngine.GetInstance().NotifyBombAt(gridX, gridY, _typeGJ, this);
			DisableBomb();
			SetCubeType(GameDefine.TYPE_GJ_EMPTY);
			// The report is sent after SetCubeType, so it carries the empty type.
			GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(gridX, gridY, _typeGJ, this);
		}
		else if (_typeGJ == GameDefine.TYPE_GJ_CHAIN_BOMB)
		{
			PlayBombEffect();
			GameEngine.GetInstance().NotifyBombAt(gridX, gridY, _typeGJ, this);
			DisableBomb();
			SetCubeType(GameDefine.TYPE_GJ_EMPTY);
			// Random.Range with int arguments excludes the upper bound, so level is 1 here and
			// EnableChain1 runs.
			level = Random.Range(1, 2);
			switch (level)
			{
				case 1:	EnableChain1();	break;
				case 2:	EnableChain2();	break;
				case 3:	EnableChain3();	break;
				case 4:	EnableChain4();	break;
				case 5:	EnableChain5();	break;
			}
			// The empty cube now carries a chain cover when GameEngine is told its type changed.
			GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(gridX, gridY, _typeGJ, this);
		}
		else if(_typeGJ == GameDefine.TYPE_GJ_CHAIN_CLOUD_BOMB){
			PlayBombEffect();
			GameEngine.GetInstance().NotifyBombAt(gridX, gridY, _typeGJ, this);
			DisableBomb();
			SetCubeType(GameDefine.TYPE_GJ_EMPTY);
			// Same rule as above: the range yields 1, so EnableChainCloud1 runs.
			level = Random.Range(1, 2);
			switch (level)
			{
				case 1:	EnableChainCloud1();	break;
				case 2:	EnableChainCloud2();	break;
				case 3:	EnableChainCloud3();	break;
			}
			GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(gridX, gridY, _typeGJ, this);
		}
		else if (_typeGJ == CUBE_BOMB_5)
		{
			PlayBombEffect();
			GameEngine.GetInstance().NotifyBombAt(gridX, gridY, _typeGJ, this);
			DisableBomb();
			level = Random.Range(1, 2);
			switch (level)
			{
				case 1:	SetCubeType(GameDefine.TYPE_GJ_MUSHROOM1);		OutputNum = 1;	break;
				case 2:	SetCubeType(GameDefine.TYPE_GJ_MUSHROOM2);		OutputNum = 1;	break;
				case 3:	SetCubeType(GameDefine.TYPE_GJ_MUSHROOM3);		OutputNum = 1;	break;
				case 4:	SetCubeType(GameDefine.TYPE_GJ_MUSHROOM4);		OutputNum = 1;	break;
				case 5:	SetCubeType(GameDefine.TYPE_GJ_MUSHROOM5);		OutputNum = 1;	break;
			}
			GameEngine.GetInstance().NotifyCubeChangeToMushroom(gridX, gridY, gameObject);
		}

	}

	/// <summary>
	/// Lowers the mushroom one level per hit: 5→4→3→2→1, and level 1 is removed. The downgrade
	/// effect and sound play on every hit, the last one included.
	/// </summary>
	public void DestroyMeMushroom()
	{
		if (!IsMushroomCube())
		{
			return;
		}

		if (CheckChainDestroy())
		{
			return;
		}
		
		GameEngine.GetInstance().PlayMushroomDowngradeEffect1(transform.position);
		MusicManager.GetInstance().PlaySE(21 , 100, 2);
		if (IsMushroom5())
		{
			SetCubeType(GameDefine.TYPE_GJ_MUSHROOM4);
		}
		else if (IsMushroom4())
		{
			SetCubeType(GameDefine.TYPE_GJ_MUSHROOM3);
		}
		else if (IsMushroom3())
		{
			SetCubeType(GameDefine.TYPE_GJ_MUSHROOM2);
		}
		else if (IsMushroom2())
		{
			SetCubeType(GameDefine.TYPE_GJ_MUSHROOM1);
		}
		else if (IsMushroom1())
		{
			GameEngine.GetInstance().NotifyMushroomDestroyed(gridX, gridY, gameObject, _lastCOX, _lastCOY);
			// Unity defers Destroy until later in the frame, so the banner update right after it
			// runs in the same frame.
			Destroy(gameObject);
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
	}

	/// <summary>
	/// Foam levels 2 to 6 step down one level per hit, and level 1 removes the cube. Whether the
	/// stage gathers foam then decides between a bullet and a plain effect.
	/// </summary>
	public void DestroyMeFoam()
	{
		if (!IsFoamCube())
		{
			return;
		}

		if (CheckChainDestroy())
		{
			return;
		}

		MusicManager.GetInstance().PlaySE(45 , 100, 4);

		if (IsFoamCubeLevel6() || IsFoamCubeLevel5() || IsFoamCubeLevel4() || IsFoamCubeLevel3() || IsFoamCubeLevel2())
		{
			
			// Lowers the level by subtracting one from the type id, so the next lower level's id
			// must be exactly one less.
			SetCubeType(_typeGJ - 1);

			// These are separate ifs tested after the type change. Whichever IsFoamCube1 to
			// IsFoamCube6 holds picks the variant 1 to 6 passed to the effect.
			if (IsFoamCube1())
			{
				GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 1);

			}

			if (IsFoamCube2())
			{
				GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 2);
			}
			
			if (IsFoamCube3())
			{
				GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 3);

			}
			
			if (IsFoamCube4())
			{
				GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 4);

			}
			
			if (IsFoamCube5())
			{
				GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 5);
			}
			
			if (IsFoamCube6())
			{
				GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 6);
			}
		}
		else if (IsFoamCubeLevel1())
		{
			GameEngine.GetInstance().NotifyMushroomDestroyed(gridX, gridY, gameObject, _lastCOX, _lastCOY);
			// Destroy is deferred by Unity, so the checks below can still read the type and
			// transform.position of this cube.
			Destroy(gameObject);
			if (IsFoamCube1())
			{
				// In a foam-gathering stage a bullet is born at the cube's position in place of
				// the effect. IsFoamCubeNormal uses variant 0.
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(gridX, gridY, transform.position, 1);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 1);
				}
			}
			else if (IsFoamCube2())
			{
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(gridX, gridY, transform.position, 2);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 2);
				}
			}
			else if (IsFoamCube3())
			{
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(gridX, gridY, transform.position, 3);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 3);
				}
			}
			else if (IsFoamCube4())
			{
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(gridX, gridY, transform.position, 4);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 4);
				}
			}
			else if (IsFoamCube5())
			{
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(gridX, gridY, transform.position, 5);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 5);
				}
			}
			else if (IsFoamCube6())
			{
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(gridX, gridY, transform.position, 6);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 6);
				}
			}
			else if (IsFoamCubeNormal())
			{
				if (StageManager.GetInstance().IsGatherFoam())
				{
					GameEngine.GetInstance().BirthAFoamBulletRandom(gridX, gridY, transform.position, 0);
				}
				else
				{
					GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 0);
				}
			}
		}
	}

	/// <summary>
	/// Fixed foam has two levels. Fix_2 becomes TYPE_GJ_MUSHROOM_FIX_MIX1 with a downgrade effect,
	/// and Fix_1 is removed, leaving a bullet or an effect depending on the stage.
	/// </summary>
	public void DestroyMeFoamFix()
	{
		if (!IsFoamCubeFix())
		{
			return;
		}
		if (CheckChainDestroy())
		{
			return;
		}

		if (IsFoamCube_Fix_2 ())
		{
			SetCubeType(GameDefine.TYPE_GJ_MUSHROOM_FIX_MIX1);
			GameEngine.GetInstance().PlayFoamFixDowngradeEffect(transform.position);
		}
		else if (IsFoamCube_Fix_1 ())
		{
			GameEngine.GetInstance().NotifyMushroomDestroyed(gridX, gridY, gameObject, _lastCOX, _lastCOY);
			Destroy(gameObject);

			if (StageManager.GetInstance().IsGatherFoamFix())
			{
				GameEngine.GetInstance().BirthAFoamFixBulletRandom(gridX, gridY, transform.position);
			}
			else
			{
				GameEngine.GetInstance().PlayFoamFixDestroyEffect(transform.position);
			}


		}
	}

	/// <summary>
	/// There is no chain check. Each hit raises _washerLevel, and passing 3 wraps it to 1 and
	/// births mud. Starting at 1, the hits go 2, 3, then 4→1 with mud, so every third hit makes
	/// mud.
	/// </summary>
	public void DestroyMeWasher()
	{
		if (!IsWasherCube())
		{
			return;
		}
		
		_washerLevel++;
		
		if (_washerLevel > 3)
		{
			_washerLevel = 1;
			
			GameEngine.GetInstance().BirthMudRandom(gridX, gridY);
		}
	}
	
	/// <summary>
	/// A bowling block spans a 2x2 area. The top, right and top-right parts forward the hit to the
	/// anchor cell at the lower gridX and gridY. The anchor takes one level per hit, or two when
	/// normalMatchFlag is false.
	/// </summary>
	public void DestroyMeBowling(bool normalMatchFlag)
	{
		if (IsBowlingTopCube())
		{
			GameEngine.GetInstance().GrowBowlingWithTarget(gridX - 1, gridY);
			return;
		}
		
		if (IsBowlingRightCube())
		{
			GameEngine.GetInstance().GrowBowlingWithTarget(gridX, gridY - 1);
			return;
		}
		
		if (IsBowlingTopRightCube())
		{
			GameEngine.GetInstance().GrowBowlingWithTarget(gridX - 1, gridY - 1);
			return;
		}
		
		if (!IsBowlingCube())
		{
			return;
		}
		
		_bowlingLevel++;
		
		if (_bowlingLevel <= 10)
		{
			// Levels 1 to 10 map to sprite indexes 0 to 9. Past 10 no drop effect plays, which
			// keeps the index inside the array.
			GameEngine.GetInstance().PlayBowlingBallDropEffect(_bowlingBallSprites[_bowlingLevel - 1].transform.position);
		}
		
		if (!normalMatchFlag)
		{
			// Example: at level 9 a power hit goes to 10, with a drop at sprite 9, then to 11 with
			// no drop, and the block breaks below.
			_bowlingLevel++;
			
			if (_bowlingLevel <= 10)
			{
				GameEngine.GetInstance().PlayBowlingBallDropEffect(_bowlingBallSprites[_bowlingLevel - 1].transform.position);
			}
		}
		
		// Restarts the shake from its first frame on every hit.
		_bowlingFrameIndex = 0;
		_bowlingShakeFlag = true;
		_bowlingShakeGap = 2f;
		
		// On breaking, the break effect plays at the last sprite, index 9. The anchor is then
		// reported and destroyed, and the other three cells at +1 x, +1 y and +1 x +1 y are
		// destroyed right away.
		if (_bowlingLevel > 10)
		{
			GameEngine.GetInstance().PlayBowlingBreakEffect(_bowlingBallSprites[9].transform.position);
			
			GameEngine.GetInstance().BirthABowlingRandom(gridX, gridY, transform.position);
			GameEngine.GetInstance().NotifyCubeDestroyed(gridX, gridY, gameObject, _lastCOX, _lastCOY);
			
			Destroy(gameObject);
			
			GameEngine.GetInstance().DestroyCubeIm(gridX + 1, gridY);
			GameEngine.GetInstance().DestroyCubeIm(gridX, gridY + 1);
			GameEngine.GetInstance().DestroyCubeIm(gridX + 1, gridY + 1);
		}
	}
	
	/// <summary>
	/// Cloud wall steps down 3→2→1, and level 1 is removed. The cloud effect and sound play on
	/// every hit, not only the last.
	/// </summary>
	public void DestroyMeCloudWall()
	{
		if (!IsCloudWallCube())
		{
			return;
		}

		if (CheckChainDestroy())
		{
			return;
		}
		GameObject destroyObj = Instantiate(cloudDestroyPrefab) as GameObject;
		destroyObj.transform.parent = transform;
		destroyObj.transform.localPosition = new Vector3(0, 0, -30);
		destroyObj.transform.localScale = new Vector3(1, 1, 1);
		destroyObj.transform.parent = transform.parent;
		
		MusicManager.GetInstance().PlaySE(45 , 100, 4);

		if (IsCloudWall3())
		{
			SetCubeType(GameDefine.TYPE_GJ_CLOUD_WALL2);
		}
		else if (IsCloudWall2())
		{
			SetCubeType(GameDefine.TYPE_GJ_CLOUD_WALL1);
		}
		else if (IsCloudWall1())
		{
			GameEngine.GetInstance().NotifyMushroomDestroyed(gridX, gridY, gameObject, _lastCOX, _lastCOY);
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Spread ice over the musk takes priority: a hit removes only the ice, notifies GameEngine and
	/// returns, leaving the musk level unchanged. Otherwise musk steps down 3→2→1, and level 1 is
	/// cleared.
	/// </summary>
	public void DestroyMeMusk()
	{
		if (!IsMusked())
		{
			return;
		}
		if (CheckChainDestroy())
		{
			return;
		}
		if (IsMuskSpreadIce())
		{
			MusicManager.GetInstance().PlaySE(52 , 100, 4);
			GameEngine.GetInstance().PlaySpreadIceBreakEffect(transform.position);
			DisableMuskSpreadIce();
			GameEngine.GetInstance().NotifyCubeNMusked(gridX, gridY, this);
			return;
		}
		
		PlayMuskDestroyEffect();
		
		MusicManager.GetInstance().PlaySE(45 , 100, 4);

		if (IsMusk3())
		{
			EnableMusk2();
		}
		else if (IsMusk2())
		{
			EnableMusk1();
		}
		else if (IsMusk1())
		{
			DisableMusk();
			// GameEngine and the banner are updated only when the musk is fully gone, not when it
			// merely steps down.
			GameEngine.GetInstance().NotifyCubeNMusked(gridX, gridY, this);
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
		else if (IsDMusk())
		{
			// DMusk drops straight to Musk1, so a single further hit then clears it.
			EnableMusk1();
		}
	}

}
