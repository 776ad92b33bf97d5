/*
 * Manages the covers drawn over a game cube, its bomb countdown label, and its removal when hit by
 * a power effect. Each Enable method reuses a child sprite named "Chain" or builds one from
 * FruitChainPrefab, scaled to one tile. It then sets the sprite and stores an integer code in
 * chainType, which the Is queries read back. DisableChain removes the cover children and resets
 * chainType to 0. DestroyMeByPower sets HaveDestroyedByPower, so repeat calls return at once, then
 * hands the cube to the first matching special-cube handler, and destroys plain fruit only as a
 * last resort.
 */
using Facebook.Unity;
using UnityEngine;
using System;

public partial class GameCube: MonoBehaviour
{
	/// <summary>
	/// Gives the cube the code-4 wood cover. Calling it on a cube that already has a "Chain" child
	/// only swaps that child's sprite, so there is at most one such cover object per cube.
	/// </summary>
	public void EnableChain4()
	{
		UISprite sprite;
		if (transform.Find ("Chain") == null) {	
			GameObject go;
			go = Instantiate (FruitChainPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (0, 0, 0);
			// Scaling the sprite by tileWidth and tileHeight makes the unit-sized prefab fill
			// exactly one tile.
			go.transform.localScale = new Vector3 (GameEngine.GetInstance ().tileWidth, GameEngine.GetInstance ().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent (typeof(UISprite)) as UISprite;	
		} else {
			sprite = transform.Find ("Chain").GetComponent (typeof(UISprite)) as UISprite;
		}
		// The integer overload of Random.Range excludes its upper bound, so the index falls in 1
		// to 5. It is only picked while still negative, so a value chosen once is kept on later
		// calls.
		if (_cubeRandomIndex < 0) {
			_cubeRandomIndex = UnityEngine.Random.Range (1, 6);
		}
		sprite.spriteName = "CubeWoodChain4";
		chainType = 4;
	}

	/// <summary>
	/// Same steps as EnableChain4, with the code-5 sprite and chainType 5.
	/// </summary>
	public void EnableChain5()
	{
		UISprite sprite;
		if (transform.Find ("Chain") == null) {	
			GameObject go;
			go = Instantiate (FruitChainPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (0, 0, 0);
			go.transform.localScale = new Vector3 (GameEngine.GetInstance ().tileWidth, GameEngine.GetInstance ().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent (typeof(UISprite)) as UISprite;	

		} else {
			sprite = transform.Find ("Chain").GetComponent (typeof(UISprite)) as UISprite;
		}
		if (_cubeRandomIndex < 0) {
			_cubeRandomIndex = UnityEngine.Random.Range (1, 6);
		}
		sprite.spriteName = "CubeWoodChain5";
		chainType = 5;
	}

	/// <summary>
	/// Honey cover, code 6. Unlike the wood covers it leaves _cubeRandomIndex alone.
	/// </summary>
	public void EnableChainHoney()
	{
		UISprite sprite;
		if (transform.Find ("Chain") == null) {	
			GameObject go;
			go = Instantiate (FruitChainPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (0, 0, 0);
			go.transform.localScale = new Vector3 (GameEngine.GetInstance ().tileWidth, GameEngine.GetInstance ().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent (typeof(UISprite)) as UISprite;	

		} else {
			sprite = transform.Find ("Chain").GetComponent (typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CubeHoney";
		chainType = 6;
	}

	/// <summary>
	/// Removes both spider life bar objects made by EnableChainSpider, then shows the net sprite
	/// with code 12. Unlike EnableChainSpiderNet, it has no IsChained guard and no grow tween,
	/// because a spider cube is already chained.
	/// </summary>
	public void ChangeChainFromSpiderToSpiderNet()
	{
		UISprite sprite;
		if (transform.Find ("SpiderChainF") != null) {	
			Destroy (transform.Find ("SpiderChainF").gameObject);
		}

		if (transform.Find ("SpiderChainB") != null) {	
			Destroy (transform.Find ("SpiderChainB").gameObject);
		}

		if (transform.Find ("Chain") == null) {	
			GameObject go;
			go = Instantiate (FruitChainPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (0, 0, 0);
			go.transform.localScale = new Vector3 (GameEngine.GetInstance ().tileWidth, GameEngine.GetInstance ().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent (typeof(UISprite)) as UISprite;	
		} else {
			sprite = transform.Find ("Chain").GetComponent (typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CubeSpiderNet";
		chainType = 12;
	}

	/// <summary>
	/// DisableChain runs first, so any earlier cover and both cloud children are cleared. It also
	/// resets chainType to 0 and refreshes the top banner before the spider code is set at the end.
	/// </summary>
	public void EnableChainSpider(int currentLife)
	{
		DisableChain ();

		UISprite sprite;
		if (transform.Find ("Chain") == null) {	
			
			GameObject go;
			go = Instantiate (FruitChainPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (0, 0, 0);
			go.transform.localScale = new Vector3 (GameEngine.GetInstance ().tileWidth, GameEngine.GetInstance ().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent (typeof(UISprite)) as UISprite;	
		

			// Max life grows by one per hundred stages through integer division, so stage 250
			// gives 5 + 2 = 7. It and the life bar are set only when no "Chain" child exists,
			// which DisableChain above has just made so.
			SpiderMaxLife = 5+UserManager.GetInstance().Stage/100;
			SpiderLife = currentLife;

			//init bar
			int yOffset = 30;
			int barWidth = 60;
			int barHeight = 6;
			// The background reuses the cover prefab's UISprite but switches it to the Filled
			// type. The names SpiderChainB and SpiderChainF are what
			// ChangeChainFromSpiderToSpiderNet looks up to destroy them.
			go = Instantiate(FruitChainPrefab) as GameObject;	
			go.transform.parent = this.transform;
			go.name = "SpiderChainB";
			_spiderLifeBarBg = go.GetComponent (typeof(UISprite)) as UISprite;	
			_spiderLifeBarBg.type = UISprite.Type.Filled;
			_spiderLifeBarBg.spriteName = "CubeBear_Bg";
			_spiderLifeBarBg.depth = 16;
			_spiderLifeBarBg.transform.localScale = new Vector3(barWidth, barHeight, 1);
			_spiderLifeBarBg.transform.localPosition = new Vector3(0, yOffset, 0);

			go = Instantiate (SliderSpritePrefab) as GameObject;	
			go.transform.parent = this.transform;
			go.name = "SpiderChainF";
			_spiderLifeBarFg = go.GetComponent (typeof(UISprite)) as UISprite;	
			_spiderLifeBarFg.spriteName = "CubeBear_Fg_1";
			_spiderLifeBarFg.depth = 17;
			_spiderLifeBarFg.transform.localScale = new Vector3(barWidth, barHeight, 1);
			_spiderLifeBarFg.transform.localPosition = new Vector3(0, yOffset, 0);
			// A fillAmount of 1.0 shows the bar as full, whatever currentLife is.
			_spiderLifeBarFg.fillAmount = 1.0f;
		} else {
			sprite = transform.Find ("Chain").GetComponent (typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CubeSpider1";
		chainType = CHAIN_SPIDER;
	}

	void SpiderNetTweenComplete()
	{
	}

	/// <summary>
	/// Returns without any change when chainType holds any cover code, so the net never replaces an
	/// existing cover.
	/// </summary>
	public void EnableChainSpiderNet()
	{
		if (IsChained ()) {
			return;
		}

		UISprite sprite;
		if (transform.Find ("Chain") == null) {	
			GameObject go;
			go = Instantiate (FruitChainPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (0, 0, 0);				
			// A newly made net starts at zero scale and grows with an elastic ease over 0.5
			// seconds to one tile. A reused "Chain" keeps its scale and just takes the net sprite.
			go.transform.localScale = new Vector3 (0, 0, 0);
			// "islocal" makes the tween drive localScale, matching the tile-sized localScale that
			// the other covers set directly.
			iTween.ScaleTo(go,iTween.Hash("scale", new Vector3 ( (GameEngine.GetInstance ().tileWidth), (GameEngine.GetInstance ().tileHeight), 1),  
				"time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic,
				"onComplete", "SpiderNetTweenComplete", "onCompleteTarget", this.gameObject) );
			go.name = "Chain";
			sprite = go.GetComponent (typeof(UISprite)) as UISprite;	
		} else {
			sprite = transform.Find ("Chain").GetComponent (typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CubeSpiderNet";
		chainType = 12;
	}

	/// <summary>
	/// Cloud covers use two children. "Chain" holds the level-specific top sprite and "Chain2" the
	/// shared bottom at depth 14. Levels 1 to 3 map to codes 7, 8 and 9. Going from Cloud3 to
	/// Cloud2 reuses both children and only renames the top sprite.
	/// </summary>
	public void EnableChainCloud1()
	{
		UISprite sprite;
		GameObject go;
		if (transform.Find ("Chain") == null) {	
			go = Instantiate (FruitChainPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (0, 0, 0);
			go.transform.localScale = new Vector3 (GameEngine.GetInstance ().tileWidth, GameEngine.GetInstance ().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent (typeof(UISprite)) as UISprite;	
		} else {
			sprite = transform.Find ("Chain").GetComponent (typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CloudChain1";

		if (transform.Find ("Chain2") == null) {	
			go = Instantiate (FruitChainPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (0, 0, 0);
			go.transform.localScale = new Vector3 (GameEngine.GetInstance ().tileWidth, GameEngine.GetInstance ().tileHeight, 1);
			go.name = "Chain2";
			sprite = go.GetComponent (typeof(UISprite)) as UISprite;	
		} else {
			sprite = transform.Find ("Chain2").GetComponent (typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CloudChainBottom";
		// Depth 14 is applied on every call, whether "Chain2" was just made or reused.
		sprite.depth = 14;
		chainType = 7;
	}

	public void EnableChainCloud2()
	{
		UISprite sprite;
		GameObject go;
		if (transform.Find ("Chain") == null) {	
			go = Instantiate (FruitChainPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (0, 0, 0);
			go.transform.localScale = new Vector3 (GameEngine.GetInstance ().tileWidth, GameEngine.GetInstance ().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent (typeof(UISprite)) as UISprite;	
		} else {
			sprite = transform.Find ("Chain").GetComponent (typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CloudChain2";

		// Identical to EnableChainCloud1 apart from the "CloudChain2" top sprite and chainType 8.
		if (transform.Find ("Chain2") == null) {	
			go = Instantiate (FruitChainPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (0, 0, 0);
			go.transform.localScale = new Vector3 (GameEngine.GetInstance ().tileWidth, GameEngine.GetInstance ().tileHeight, 1);
			go.name = "Chain2";
			sprite = go.GetComponent (typeof(UISprite)) as UISprite;	
		} else {
			sprite = transform.Find ("Chain2").GetComponent (typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CloudChainBottom";
		sprite.depth = 14;
		chainType = 8;
	}

	public void EnableChainCloud3()
	{
		UISprite sprite;
		GameObject go;
		if (transform.Find ("Chain") == null) {	
			go = Instantiate (FruitChainPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (0, 0, 0);
			go.transform.localScale = new Vector3 (GameEngine.GetInstance ().tileWidth, GameEngine.GetInstance ().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent (typeof(UISprite)) as UISprite;	
		} else {
			sprite = transform.Find ("Chain").GetComponent (typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CloudChain3";

		// Identical to EnableChainCloud1 apart from the "CloudChain3" top sprite and chainType 9.
		if (transform.Find ("Chain2") == null) {	
			go = Instantiate (FruitChainPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (0, 0, 0);
			go.transform.localScale = new Vector3 (GameEngine.GetInstance ().tileWidth, GameEngine.GetInstance ().tileHeight, 1);
			go.name = "Chain2";
			sprite = go.GetComponent (typeof(UISprite)) as UISprite;	
		} else {
			sprite = transform.Find ("Chain2").GetComponent (typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CloudChainBottom";
		sprite.depth = 14;
		chainType = 9;
	}

	/// <summary>
	/// Safe to call on an uncovered cube: both lookups miss, and only the reset to 0 and the banner
	/// update happen.
	/// </summary>
	public void DisableChain()
	{
		GameObject go;

		if (transform.Find ("Chain") == null) {	
		} else {
			go = transform.Find ("Chain").gameObject;
			// Taken off the cube at once, so a cover applied in the same frame makes its own
			// Chain instead of reusing this one, which Destroy removes at the end of the frame.
			go.transform.parent = null;
			Destroy (go);

		}

		if (transform.Find ("Chain2") == null) {	
		} else {
			go = transform.Find ("Chain2").gameObject;
			Destroy (go);

		}
		// chainType drops to 0 at once, while the Chain2 object stays in the hierarchy until the
		// end of the frame.
		chainType = 0;
		// topbanner
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}

	/// <summary>
	/// Lock cover, code 10. The sprite's local rotation is saved in origRotation after the sprite
	/// is set. A reused "Chain" contributes whatever rotation it currently has.
	/// </summary>
	public void EnableChainLock()
	{
		UISprite sprite;
		if (transform.Find ("Chain") == null) {	
			GameObject go;
			go = Instantiate (FruitChainPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (0, 0, 0);
			go.transform.localScale = new Vector3 (GameEngine.GetInstance ().tileWidth, GameEngine.GetInstance ().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent (typeof(UISprite)) as UISprite;	
		} else {
			sprite = transform.Find ("Chain").GetComponent (typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "ChainLock";
		origRotation = sprite.transform.localRotation;
		chainType = 10;
	}

	public bool IsChain1()
	{
		if (chainType == 1)
			return true;
		else
			return false;
	}

	public bool IsChain2()
	{
		if (chainType == 2)
			return true;
		else
			return false;
	}

	public bool IsChain3()
	{
		if (chainType == 3)
			return true;
		else
			return false;
	}

	public bool IsChain4()
	{
		if (chainType == 4)
			return true;
		else
			return false;
	}

	public bool IsChain5()
	{
		if (chainType == 5)
			return true;
		else
			return false;
	}

	public bool IsChainHoney()
	{
		if (chainType == 6)
			return true;
		else
			return false;
	}

	public bool IsChainSpider()
	{
		if (chainType == CHAIN_SPIDER)
			return true;
		else
			return false;
	}

	public bool IsChainSpiderNet()
	{
		if (chainType == 12)
			return true;
		else
			return false;
	}

	/// <summary>
	/// True only for the three cloud levels, codes 7, 8 and 9.
	/// </summary>
	public bool IsCloudChained()
	{
		if ((chainType == 7) || (chainType == 8) || (chainType == 9)) {
			return true;
		} else {
			return false;
		}
	}

	public bool IsChainCloud1()
	{
		if (chainType == 7)
			return true;
		else
			return false;
	}

	public bool IsChainCloud2()
	{
		if (chainType == 8)
			return true;
		else
			return false;
	}

	public bool IsChainCloud3()
	{
		if (chainType == 9)
			return true;
		else
			return false;
	}

	/// <summary>
	/// Covers codes 1 to 5 only. Honey, cloud, lock and spider covers all return false here.
	/// </summary>
	public bool IsChainedSingle()
	{
		if ((chainType == 2) || (chainType == 1) || (chainType == 3) || (chainType == 4) || (chainType == 5)){
			return true;
		}
		return false;
	}

	/// <summary>
	/// True for codes 1 to 10, CHAIN_SPIDER and 12. After DisableChain sets 0 it is false, which is
	/// also what lets EnableChainSpiderNet proceed.
	/// </summary>
	public bool IsChained()
	{
		if ((chainType == 2) || (chainType == 1) || (chainType == 3) || (chainType == 4) || (chainType == 5) || (chainType == 6) ||
			(chainType == 7) || (chainType == 8) || (chainType == 9) || 
			(chainType == 10) || (chainType == CHAIN_SPIDER) || (chainType == 12)){
			return true;
		}
		return false;
	}

	public int GetBombCounter()
	{
		return _bombCounter;
	}

	/// <summary>
	/// Reuses or creates a "bombCounter" label at (-3, -14), scale 20 and depth 150, then stores
	/// the count and shows it.
	/// </summary>
	public void SetBombCounter(int count)
	{
		if (transform.Find ("bombCounter") != null) {	
			_bombCounterLabel = transform.Find ("bombCounter").GetComponent (typeof(UILabel)) as UILabel;
		} else {
			GameObject go;
			go = Instantiate (bombCounterLabelPrefab)  as GameObject;	
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3 (-3, -14, 0);
			go.transform.localScale = new Vector3 (20, 20, 1);
			go.name = "bombCounter";
			_bombCounterLabel = go.GetComponent (typeof(UILabel)) as UILabel;	
			_bombCounterLabel.depth = 150;


			// The colour is set only when the label is created. It is green for CUBE_BOMB, white
			// for CUBE_BOMB_2, yellow for CUBE_BOMB_3 and orange for CUBE_BOMB_5. Any other type
			// keeps the prefab colour, and a reused label keeps its current colour.
			switch(_typeGJ)
			{
				case CUBE_BOMB:
					_bombCounterLabel.color = new Color(0, 1f, 0);
					break;
				case CUBE_BOMB_2:
					_bombCounterLabel.color = new Color(1f, 1f, 1f);
					break;
				case CUBE_BOMB_3:
					_bombCounterLabel.color = new Color(1f, 1f, 0);
					break;
				case CUBE_BOMB_5:
					_bombCounterLabel.color = new Color(1f, 0.5f, 0);
					break;
			}
		}

		_bombCounter = count;
		_bombCounterLabel.text = count.ToString ();
	}

	/// <summary>
	/// Clearing _bombCounterLabel turns later UpdateBombCounter calls into no-ops, even though
	/// _bombCounter keeps its last value.
	/// </summary>
	public void DisableBomb()
	{
		if (transform.Find ("bombCounter") != null) {	
			Destroy (transform.Find ("bombCounter").gameObject);
		}
		_bombCounterLabel = null;
	}

	/// <summary>
	/// Lowers the count by one and raises the down flag while clearing the up flag. The label text
	/// is not rewritten here, so a count of 3 becomes 2 while the label still reads 3.
	/// </summary>
	public void UpdateBombCounter()
	{
		if (_bombCounterLabel == null) {
			return;
		}

		_bombCounter--;
		_bombLabelDownFlag = true;
		_bombLabelUpFlag = false;
	}

	public bool IsChainLock()
	{
		if (chainType == 10)
			return true;
		else
			return false;
	}

	public void DestroyMeIm()
	{
		if (this.gameObject != null) {
			Destroy (this.gameObject);
		}
	}

	/// <summary>
	/// Only clears _trappedFill. Trapped and TrappedCredit are not touched.
	/// </summary>
	public void TrappedRefill()
	{
		_trappedFill = false;
	}

	public bool HaveDestroyed
	{
		get{ return haveDestroyed;}
		set{ haveDestroyed = value;}
	}

	public bool HaveDestroyedByPower
	{
		get{ return haveDestroyedByPower;}
		set{ haveDestroyedByPower = value;}
	}

	public bool PowerFruitsLiveOneStepFlag
	{
		get{ return powerFruitsLiveOneStepFlag;}
		set{ powerFruitsLiveOneStepFlag = value;}
	}

	public bool IsKeyCube()
	{
		return _typeGJ == 867;
	}

	public void ShowDestroyStarParticle()
	{
	}

	// 处理各种被其他cube非消除性的破坏情况：比如来自power bomb 猪、蛋、僵尸等等
	public void DestroyMeByPower(bool normalMatchFlag = false)
	{
		// The checks run in a set order. A cube already destroying returns first. Otherwise
		// HaveDestroyedByPower is set before any handler runs, so a second or re-entrant power hit
		// returns at the guard above.
		if (IsDestroying ()) {
			return;
		}

		if (HaveDestroyedByPower) {
			return;
		}
		{
			HaveDestroyedByPower = true;
		}

		if(IsEnemyCube())
		{
			DestroyMeEnemy();
			return;
		}

		if (IsPiggyCube ()) {
			DestroyMePiggy ();
			return;
		}

		if (IsEggyCube ()) {
			DestroyMeEggy ();
			return;
		}

		// A windmill only gets the flag set. It is not destroyed here.
		if (IsWindmillCube ()) {
			return;
		}

		// ufo
		if (IsUFOCube ()) {
			DestroyMeUFO ();
			return;
		}

		if (IsBallCube ()) {
			DestroyMeBall ();
			return;
		}

		if (IsSailBoatCube ()) {
			DestroyMeSailBoat (-1);
			return;
		}

		if (IsDartsCube ()) {
			DestroyMeDarts ();
			return;
		}

		if (IsTwoLightCube()) {
			DestroyMeTwoLight ();
			return;
		}

		if (IsBugCube ()) {
			DestroyMeBug ();
			return;
		}

		if(IsPigCube())
		{
			DestroyMePig(true);
			return;
		}

		if (IsMushroomCube ()) {
			DestroyMeMushroom ();
			return;
		}

		if (IsFoamCube ()) {
			DestroyMeFoam ();
			return;
		}

		if (IsFoamCubeFix ()) {
			DestroyMeFoamFix ();
			return;
		}

		// cloud wall
		if(IsCloudWallCube())
		{
			DestroyMeCloudWall();
			return;
		}

		// pumpkin
		if (IsPumpkinCube ()) {
			DestroyMePumpkin ();
			return;
		}

		// honey
		if (IsHoneyPotCube ()) {
			DestroyMeHoneyPot();
			return;
		}

		if (IsCandyBoxCube()) {
			DestroyMeCandyBox();
			return;
		}

		if (IsMusked ()) {
			DestroyMeMusk ();
			return;
		}

		if (IsCandyPotCube()) {
			DestroyMeCandyPot();
			return;
		}

		// DriftingBottle
		if (IsDriftingBottleCube ()) {
			DestroyMeDriftingBottle (-1);
			return;
		}

		if (IsFireCube ()) {
			DestroyMeFire ();
			return;
		}

		if (IsHatCube()) {
			DestroyMeHat ();
			return;
		}

		if (IsFlowerCube ()) {
			DestroyMeFlower();
			return;
		}

		if (IsIceHeartCube ()) {
			DestroyMeIceHeart ();
			return;
		}

		if(IsAXCube())
		{
			DestroyMeAx(-1);
			return;
		}

		if (IsWasherCube ()) {
			DestroyMeWasher ();
			return;
		}

		if (IsEggyPotCube ()) {
			DestroyMeEggyPot ();
			return;
		}

		// normalMatchFlag is only forwarded to the bowling, pan and bear handlers. Every other
		// handler ignores it.
		if (IsBowlingCubeAll ()) {
			DestroyMeBowling (normalMatchFlag);
			return;
		}

		if(IsPanCubeAll ()) {
			DestroyMePan (normalMatchFlag);
			return;
		}

		if (IsBearCubeAll ()) {
			DestroyMeBear (normalMatchFlag);
			return;
		}

		if(IsBallSpotCube()) {
			DestroyMeBallSpot ();
			return;
		}

		if (IsCrossBowCube ()) {
			DestroyMeCrossBow ();
			return;
		}

		if (IsCarriageCube ()) {
			DestroyMeCarriage (-1);
			return;
		}

		if (IsSnowMonsterCube ()) {
			DestroyMeSnowMonster ();
			return;
		}

		if (IsSpreadIceSourceCube ()) {
			DestroyMeSpreadIceSource ();
			return;
		}

		if (IsSoapCube ()) {
			DestroyMeSoap ();
			return;
		}

		// egg
		if (IsEggCube ()) {
			DestroyMeEgg ();
			return;
		}

		// The trapped credit is added before the type test below, so a trapped cube of any type
		// reaching this point gains 5.
		if (Trapped) {
			TrappedCredit += 5;
		}			

		// normal fruit
		if (_typeGJ < 10 ||
			(_typeGJ == 64)) {	
			DestroyMe (0, true);
		}
	}

	/// <summary>
	/// Returns when the cube is not a pig or when CheckChainDestroy returns true. For other pig
	/// types only pigDestroyFlag is set. A CUBE_PIG is also destroyed at once, and, when gatherFlag
	/// is set, spawns one pig bullet from its grid cell and world position.
	/// </summary>
	public void DestroyMePig(bool gatherFlag = true)
	{
		if(!IsPigCube())
			return;

		if (CheckChainDestroy ()) {
			return;
		}

		pigDestroyFlag = true;

		if (_typeGJ == CUBE_PIG) {
			DestroyMeNoDelay ();
			if (gatherFlag) {
				GameEngine.GetInstance ().BirthPigBulletRandom (gridX, gridY, this.transform.position, 1, _typeGJ);
			}
			return;
		}
	}

	/// <summary>
	/// _destroying is set before the effect starts and the destruction is reported, in that order.
	/// </summary>
	public void DestroyMeNoDelay()
	{
		_destroying = true;
		InvokeDestroyEffect (true);
		NotifyDestroyed (false);
	}

	/// <summary>
	/// A second call while a destroy is pending still runs StopSniff, then returns. The first call
	/// resets the pending frame counter to 0, starts the effect and drops focus. score and flyIndex
	/// are not read.
	/// </summary>
	public void DestroyMeExt(int score, int flyIndex)
	{	
		StopSniff ();
		if (_pendingDestroy) {
			return;
		}
		_pendingDestroy = true;
		_pendingDestroyFrameCount = 0;
		InvokeDestroyEffect (true);
		Focus = false;
	}

	/// <summary>
	/// Does nothing for a non-power cube. Otherwise each set power flag is cleared in turn and
	/// writes its PowerType, so the last one checked wins. For example, with both _powerBomb and
	/// PowerDestroyRow set, PowerType ends as 2 and both flags are cleared.
	/// </summary>
	public void FruitPowerFlyToRandomFruit()
	{
		if (!IsPowerCube ()) {
			return;
		}
		// The object is placed at the cube's centre first. Assigning transform.parent keeps the
		// world position, so after moving to the power panel it starts where the cube is, with z
		// then forced to 0.
		GameObject go = Instantiate (cubePowerPrefab)  as GameObject;
		go.transform.parent = this.transform;
		go.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		go.transform.localPosition = new Vector3 (0, 0, 0);

		go.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
		go.transform.localPosition = new Vector3 (go.transform.localPosition.x, go.transform.localPosition.y, 0);
		CubePowerScript script = go.GetComponent (typeof(CubePowerScript)) as CubePowerScript;
		if (_powerBomb) {
			script.PowerType = 1;
			_powerBomb = false;
		}
		if (_powerBomb5) {
			script.PowerType = 6;
			_powerBomb5 = false;
		}
		if (PowerDestroyRow)
		{
			script.PowerType = 2;
			PowerDestroyRow = false;
		}
		if (_powerDestroyColum)
		{
			script.PowerType = 3;
			_powerDestroyColum = false;
		}
		if (_powerDestroyThisType)
		{
			script.PowerType = 5;
			_powerDestroyThisType = false;
		}
		script.FlyToRandomFruit ();
	}

	/// <summary>
	/// Skips any destroy effect. It raises the engine's current-frame flag, reports the grid cell
	/// and _lastCOX and _lastCOY, then destroys the cube object outright. A non-key cube is left
	/// untouched.
	/// </summary>
	public void DestroyMeKey()
	{
		if (IsKeyCube () == false) {
			return;
		}
		GameEngine.GetInstance ().DestroyCubeCurrentFrameFlag = true;
		GameEngine.GetInstance().NotifyCubeDestroyed (gridX, gridY, this.gameObject, _lastCOX, _lastCOY, false);
		Destroy (this.gameObject);
	}
}
