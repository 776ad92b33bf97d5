/*
 * DestroyMe decides what a hit does to this cube. Special kinds are handed to their own handlers.
 * Trapped cubes stay and gain credit. Honey, cloud, spider and chain layers lose one level per
 * hit. A plain cube is marked pending destruction and then fires any power it carries through
 * InvokePower. ChangeToPowerCube sets the power flags that InvokePower later reads, so a power
 * given to a cube is spent when that cube is later destroyed. The remaining members expose grid
 * position, previous position and motion state, and spawn effects. HaveDestroyed, _pendingDestroy,
 * _delayFrames, _cubePowerObj and the match flags are the state these paths share.
 */
using UnityEngine;

public partial class GameCube : MonoBehaviour {

    /// <summary>
    /// delayFrames is stored in _delayFrames when destruction starts, and a repeat call while
    /// pending can only raise it. Passing invokePowerFlag false removes the cube without firing its
    /// power. The kind-specific handlers are tested before the HaveDestroyed check, so those kinds
    /// are always routed to their handler.
    /// </summary>
    public void DestroyMe(int delayFrames=0, bool invokePowerFlag=true)
    {
        // dbg is a local set to false, so the Debug.Log blocks below only run if this line is
        // edited.
        bool dbg=false;
        if(dbg){
            Debug.Log("DestroyMe ["+gridX+","+gridY+"] enter  delayFrames="+delayFrames);
        }
        
        // StopSniff runs before any early return, so it happens on every call, including calls
        // that leave the cube in place.
        StopSniff();

		// A power cube is left untouched while PowerFruitsLiveOneStepFlag is false.
		// ChangeToPowerCube clears that flag, so a cube that has just become a power cube survives
		// this call.
		if(IsPowerCube() && !PowerFruitsLiveOneStepFlag)
		{
			return;
		}
		
		// Each kind below delegates to its own handler and returns. Windmill cubes here and
		// diamond cubes further down return with no effect at all.
		if(IsEnemyCube())
		{
			DestroyMeEnemy();
			return;
		}
		
		if(IsPiggyCube())
		{
			DestroyMePiggy();
			return;
		}
		
		if(IsEggyCube())
		{
			DestroyMeEggy();
			return;
		}
		
		if(IsWindmillCube())
		{
			return;
		}
		
		if(IsUFOCube())
		{
			DestroyMeUFO();
			return;
		}
		
		if(IsBallCube())
		{
			DestroyMeBall();
			return;
		}
		
		if(IsSailBoatCube())
		{
			DestroyMeSailBoat(-1);
			return;
		}
		
		if(IsDartsCube())
		{
			DestroyMeDarts();
			return;
		}
		
        if(IsTwoLightCube())
        {
            DestroyMeTwoLight();
            return;
        }
        
        if(IsBugCube())
        {
            DestroyMeBug();
            return;
        }
        
        if(IsPigCube())
        {
            DestroyMePig(true);
            return;
        }
        
        if(IsMushroomCube()){
            DestroyMeMushroom();
            return;
        }
        
        if(IsFoamCube()){
            DestroyMeFoam();
            return;
        }
        
        if(IsFoamCubeFix()){
            DestroyMeFoamFix();
            return;
        }
        
		if(IsCloudWallCube()){
			DestroyMeCloudWall();
			return;
		}
		
		// An egg cube that is the current LastEggScript object is not removed. It sets
		// _eggGrowFlag and is reported through the trapped-cube notification at its previous
		// position. Any other egg cube falls through to the normal handling below.
		if(_typeGJ == (int)BlockStyle.CUBE_EGG 
           || _typeGJ == (int)BlockStyle.CUBE_EGG1 
           || _typeGJ == (int)BlockStyle.CUBE_EGG2 
           || _typeGJ == (int)BlockStyle.CUBE_EGG3)
        {
			if (dbg) {
				Debug.Log ("DestroyMe [" + gridX + "," + gridY + "]  egg cube");
			}
            if(LastEggScript != null){
                if(LastEggScript.gameObject == this.gameObject){
                    _eggGrowFlag = true;
                    GameEngine.GetInstance().NotifyTrappedCubeDestroyed(gridX, gridY, this, _lastCOX, _lastCOY);
                    return;
                }
            }
                
        }

		// Once one of the layer branches below has set HaveDestroyed, later calls return here and
		// make no change.
		if (HaveDestroyed) 
		{
				return;
		}
        
        // A trapped cube stays on the board and each hit adds one to TrappedCredit. If it was
        // selected, it is unselected, redrawn and reported. Any attached power object is handed
        // off and sent flying to a fruit. _cubePowerObj is nulled so the power object is released
        // only once.
        if(Trapped)
        {
            if(Selected){
                SetSelectedType(0);
                _selected=false;
                SetCubeType(_typeGJ, false);
                GameEngine.GetInstance().NotifyTrappedCubeDestroyed(gridX, gridY, this, _lastCOX, _lastCOY);
                
                if(_cubePowerObj!=null){
                    // Reparenting to _powerPanel detaches the power object from this cube. The z
                    // reset to 0 keeps its local x and y.
                    _cubePowerObj.transform.parent=GameEngine.GetInstance()._powerPanel.transform;
                    _cubePowerObj.transform.localPosition=new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0.0f);
                    CubePowerScript powerScript=(CubePowerScript)_cubePowerObj.GetComponent(typeof(CubePowerScript));
                    powerScript.FlyToRandomFruit();
                    _cubePowerObj=null;
                }
            }
            TrappedCredit+=1;
            return;
        }
        
        // A honey chain is removed in one hit and the engine is notified. A gather bullet is
        // spawned at the cube, slightly nearer in z, and flies to the top-banner gather slot that
        // collects CUBE_HONEY.
        if(IsChainHoney())
        {
            HaveDestroyed = true;

            DisableChain ();
            
            SetSelectedType(0);

            Selected = false;
            
            GameEngine.GetInstance ().NotifyCubeNChained (gridX, gridY, _typeGJ, gameObject);

            MusicManager.GetInstance().PlaySE(45, 100, 4);

            GameObject gatherBullet = (GameObject)GameObject.Instantiate (GatherBulletPrefab);
            gatherBullet.transform.parent = gameObject.transform.parent.parent;
            gatherBullet.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-0.1f);
            gatherBullet.name = "HoneyBullet";
            gatherBullet.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);

            // FlyingGatherBulletNum is raised by one for each gather bullet spawned here.
            GameEngine.GetInstance().FlyingGatherBulletNum += 1;
            
            UISprite sprite=((UISprite)(gatherBullet.transform.Find("s")).GetComponent(typeof(UISprite)));
            sprite.spriteName="CubeHoneyGather";
            sprite.depth=50;

            // Slots are checked in order from 1 to 4 and the first match wins. For example, if
            // slots 2 and 3 both gather honey, only slot 2 becomes the target.
            if (StageManager.GetInstance().GetGatherType(1) == (int)BlockStyle.CUBE_HONEY) {
                GatherBullet gather = (GatherBullet)gatherBullet.GetComponent(typeof(GatherBullet));
                gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
                gather.cubeType = (int)BlockStyle.CUBE_HONEY;
            } else if (StageManager.GetInstance().GetGatherType(2) == (int)BlockStyle.CUBE_HONEY) {
                GatherBullet gather = (GatherBullet)gatherBullet.GetComponent(typeof(GatherBullet));
                gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
                gather.cubeType = (int)BlockStyle.CUBE_HONEY;
            } else if (StageManager.GetInstance().GetGatherType(3) == (int)BlockStyle.CUBE_HONEY) {
                GatherBullet gather = (GatherBullet)gatherBullet.GetComponent(typeof(GatherBullet));
                gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
                gather.cubeType = (int)BlockStyle.CUBE_HONEY;
            } else if (StageManager.GetInstance().GetGatherType(4) == (int)BlockStyle.CUBE_HONEY) {
                GatherBullet gather = (GatherBullet)gatherBullet.GetComponent(typeof(GatherBullet));
                gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
                gather.cubeType = (int)BlockStyle.CUBE_HONEY;
            }


            // Both match flags are cleared before returning, as in the other completed layer
            // branches.
            MatchRowFlag = false;
            MatchColumFlag = false;

            return;
        }

        // Cloud1 is the last cloud layer. It disables the chain and notifies the engine. Cloud2
        // and Cloud3 only step down a level. Every cloud branch plays sound 45 and spawns
        // cloudDestroyPrefab.
        if(IsChainCloud1())
        {
            HaveDestroyed = true;

            DisableChain ();
            
            SetSelectedType(0);

            Selected = false;
            
            GameEngine.GetInstance ().NotifyCubeNChained (gridX, gridY, _typeGJ, gameObject);

            MusicManager.GetInstance().PlaySE(45, 100, 4);

            GameObject cloudDestroyObj = (GameObject)GameObject.Instantiate (cloudDestroyPrefab);
                // Unlike the chain and spider effects, the cloud effect stays a child of this
                // cube, so it moves with the cube and is destroyed along with it.
                cloudDestroyObj.transform.parent = transform;
            
            cloudDestroyObj.transform.localPosition = new Vector3(0f, 0f, -30f);
            cloudDestroyObj.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);

            MatchRowFlag = false;
            MatchColumFlag = false;

            return;
        }
        
        // Cloud2 drops to one layer through EnableChainCloud1 and does not call
        // NotifyCubeNChained. The engine only hears about the cloud when the last layer goes.
        if(IsChainCloud2()){

            HaveDestroyed = true;

            EnableChainCloud1 ();
            
            SetSelectedType(0);
            
            Selected = false;
            
            MusicManager.GetInstance().PlaySE(45, 100, 4);
            
            GameObject cloudDestroyObj = (GameObject)GameObject.Instantiate (cloudDestroyPrefab);
                cloudDestroyObj.transform.parent = transform;
            
            
            cloudDestroyObj.transform.localPosition = new Vector3(0f, 0f, -30f);
            cloudDestroyObj.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);

            MatchRowFlag = false;
            MatchColumFlag = false;
            
            return;
        }
        
        if(IsChainCloud3()){
            
            HaveDestroyed = true;
            
            EnableChainCloud2 ();
            
            SetSelectedType(0);
            
            Selected = false;
            
            MusicManager.GetInstance().PlaySE(45, 100, 4);
            
            GameObject cloudDestroyObj = (GameObject)GameObject.Instantiate (cloudDestroyPrefab);
                cloudDestroyObj.transform.parent = transform;
            
            
            cloudDestroyObj.transform.localPosition = new Vector3(0f, 0f, -30f);
            cloudDestroyObj.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);

            MatchRowFlag = false;
            MatchColumFlag = false;

            return;
        }
        
        
        // A spider net clears in a single hit, and any attached power object is released.
        if(IsChainSpiderNet()){

            HaveDestroyed = true;

            DisableChain ();
            
            SetSelectedType(0);

            Selected = false;
            
            GameEngine.GetInstance ().NotifyCubeNChained (gridX, gridY, _typeGJ, gameObject);
            
            GameObject spiderNetDestroyObj = (GameObject)GameObject.Instantiate (spiderNetDestroyPrefab);
                spiderNetDestroyObj.transform.parent = transform ;
            
            
            spiderNetDestroyObj.transform.localPosition = new Vector3(0f, 0f, -30f);
            spiderNetDestroyObj.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
            
            // The effect is placed relative to the cube first and then moved under the cube's
            // parent. Unity keeps its world position on reparenting, so the effect stays in place
            // but no longer depends on the cube.
            spiderNetDestroyObj.transform.parent = gameObject.transform.parent;
            
            if(_cubePowerObj!=null){
                _cubePowerObj.transform.parent=GameEngine.GetInstance()._powerPanel.transform;
                _cubePowerObj.transform.localPosition=new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0.0f);
                CubePowerScript powerScript=(CubePowerScript)_cubePowerObj.GetComponent(typeof(CubePowerScript));
                powerScript.FlyToRandomFruit();
                _cubePowerObj=null;
            }

            MatchRowFlag = false;
            MatchColumFlag = false;

            return;
        }


        // The spider takes SpiderMaxLife hits. Each hit adds one to SpiderLife, and the chain and
        // its front and back sprites are removed only once the count reaches the maximum. For
        // example, with a maximum of 3 the first two hits only set SpiderDestroyed.
        if(IsChainSpider()){

            // HaveDestroyed is set on every spider hit, partial ones included, so further calls
            // stop at the HaveDestroyed check.
            HaveDestroyed = true;

            SpiderLife +=1;
            if(SpiderLife>=SpiderMaxLife){
                DisableChain ();
                
                // Either chain sprite child may be absent, and a missing one is skipped.
                if(transform.Find("SpiderChainF") != null){
                    GameObject spiderChain=transform.Find("SpiderChainF").gameObject;
                    Object.Destroy(spiderChain);
                }
                
                if(transform.Find("SpiderChainB") != null){
                    GameObject spiderChain=transform.Find("SpiderChainB").gameObject;
                    Object.Destroy(spiderChain);
                }
                
                
                SetSelectedType(0);

                Selected = false;
                
                GameEngine.GetInstance().NotifyCubeNChained(gridX, gridY, _typeGJ, gameObject);
                
                GameObject spiderDestroyObj = (GameObject)GameObject.Instantiate (spiderDestroyPrefab);
                    spiderDestroyObj.transform.parent = transform;
                
                
                spiderDestroyObj.transform.localPosition = new Vector3(0f, 0f, -30f);
                spiderDestroyObj.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
                
                spiderDestroyObj.transform.parent = gameObject.transform.parent;
                
                if(_cubePowerObj!=null){
                    _cubePowerObj.transform.parent=GameEngine.GetInstance()._powerPanel.transform;
                    _cubePowerObj.transform.localPosition=new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0.0f);
                    CubePowerScript powerScript=(CubePowerScript)_cubePowerObj.GetComponent(typeof(CubePowerScript));
                    powerScript.FlyToRandomFruit();
                    _cubePowerObj=null;
                }

                MatchRowFlag = false;
                MatchColumFlag = false;
                
            }else{
                // A partial hit only marks SpiderDestroyed and leaves the chain and match flags as
                // they were.
                SpiderDestroyed = true;
            }
            
            
            return;
        }

        // Chain1 is the last level: the chain is disabled, the engine is notified and sound 16
        // plays. Chain2 to Chain5 each drop one level through the matching EnableChain call, with
        // the same effect and sound but no engine notification. For example, a Chain3 cube becomes
        // Chain2, then Chain1, then unchained, one level per call that reaches this point.
        if(IsChain1()){

            HaveDestroyed = true;

            DisableChain ();
            
			SetSelectedType(0);

			Selected = false;

			GameEngine.GetInstance().NotifyCubeNChained(gridX, gridY, _typeGJ, gameObject);

			GameObject chainDestroyObj = (GameObject)GameObject.Instantiate (chainDestroyPrefab);
			chainDestroyObj.transform.parent = transform;
			chainDestroyObj.transform.localPosition = new Vector3(0f, 0f, -30f);
			chainDestroyObj.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);

			chainDestroyObj.transform.parent = gameObject.transform.parent;

			MusicManager.GetInstance().PlaySE(16, 100, 2);
			
			if(_cubePowerObj!=null){
				_cubePowerObj.transform.parent=GameEngine.GetInstance()._powerPanel.transform;
				_cubePowerObj.transform.localPosition=new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0.0f);
				CubePowerScript powerScript=(CubePowerScript)_cubePowerObj.GetComponent(typeof(CubePowerScript));
				powerScript.FlyToRandomFruit();
				_cubePowerObj=null;
			}

			MatchRowFlag = false;
			MatchColumFlag = false;
			
			return;
        }

        if(IsChain2()){

            HaveDestroyed = true;

            EnableChain1 ();
            
            SetSelectedType(0);

            Selected = false;

            GameObject chainDestroyObj = (GameObject)GameObject.Instantiate (chainDestroyPrefab);
            chainDestroyObj.transform.parent = transform;
            chainDestroyObj.transform.localPosition = new Vector3(0f, 0f, -30f);
            chainDestroyObj.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
            
            chainDestroyObj.transform.parent = gameObject.transform.parent;

            MusicManager.GetInstance().PlaySE(16, 100, 2);
            
            // The power object is released on the first level hit. After that _cubePowerObj is
            // null, so lower levels skip this block.
            if(_cubePowerObj!=null){
                _cubePowerObj.transform.parent=GameEngine.GetInstance()._powerPanel.transform;
                _cubePowerObj.transform.localPosition=new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0.0f);
                CubePowerScript powerScript=(CubePowerScript)_cubePowerObj.GetComponent(typeof(CubePowerScript));
                powerScript.FlyToRandomFruit();
                _cubePowerObj=null;
            }

            MatchRowFlag = false;
            MatchColumFlag = false;
            
            return;
        }

        if(IsChain3()){

            HaveDestroyed = true;

            EnableChain2 ();
            
            SetSelectedType(0);

            Selected = false;

            GameObject chainDestroyObj = (GameObject)GameObject.Instantiate (chainDestroyPrefab);
            chainDestroyObj.transform.parent = transform;
            chainDestroyObj.transform.localPosition = new Vector3(0f, 0f, -30f);
            chainDestroyObj.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
            
            chainDestroyObj.transform.parent = gameObject.transform.parent;

            MusicManager.GetInstance().PlaySE(16, 100, 2);
            
            if(_cubePowerObj!=null){
                _cubePowerObj.transform.parent=GameEngine.GetInstance()._powerPanel.transform;
                _cubePowerObj.transform.localPosition=new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0.0f);
                CubePowerScript powerScript=(CubePowerScript)_cubePowerObj.GetComponent(typeof(CubePowerScript));
                powerScript.FlyToRandomFruit();
                _cubePowerObj=null;
            }

            MatchRowFlag = false;
            MatchColumFlag = false;
            
            return;
        }
        
        if(IsChain4()){

            HaveDestroyed = true;

            EnableChain3 ();
            
            SetSelectedType(0);

            Selected = false;

            GameObject chainDestroyObj = (GameObject)GameObject.Instantiate (chainDestroyPrefab);
            chainDestroyObj.transform.parent = transform;
            chainDestroyObj.transform.localPosition = new Vector3(0f, 0f, -30f);
            chainDestroyObj.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
            
            chainDestroyObj.transform.parent = gameObject.transform.parent;

            MusicManager.GetInstance().PlaySE(16, 100, 2);
            
            if(_cubePowerObj!=null){
                _cubePowerObj.transform.parent=GameEngine.GetInstance()._powerPanel.transform;
                _cubePowerObj.transform.localPosition=new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0.0f);
                CubePowerScript powerScript=(CubePowerScript)_cubePowerObj.GetComponent(typeof(CubePowerScript));
                powerScript.FlyToRandomFruit();
                _cubePowerObj=null;
            }

            MatchRowFlag = false;
            MatchColumFlag = false;
            
            return;
        }

        if(IsChain5()){

            HaveDestroyed = true;

            EnableChain4 ();
            
            SetSelectedType(0);

            Selected = false;

            GameObject chainDestroyObj = (GameObject)GameObject.Instantiate (chainDestroyPrefab);
            chainDestroyObj.transform.parent = transform;
            chainDestroyObj.transform.localPosition = new Vector3(0f, 0f, -30f);
            chainDestroyObj.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
            
            chainDestroyObj.transform.parent = gameObject.transform.parent;

            MusicManager.GetInstance().PlaySE(16, 100, 2);
            
            if(_cubePowerObj!=null){
                _cubePowerObj.transform.parent=GameEngine.GetInstance()._powerPanel.transform;
                _cubePowerObj.transform.localPosition=new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0.0f);
                CubePowerScript powerScript=(CubePowerScript)_cubePowerObj.GetComponent(typeof(CubePowerScript));
                powerScript.FlyToRandomFruit();
                _cubePowerObj=null;
            }

            MatchRowFlag = false;
            MatchColumFlag = false;
            
            return;
        }

        // Diamond cubes ignore ordinary destruction.
        if(IsDiamondCube())
        {
            return;
        }
                 
        
        // If destruction is already pending, only the delay is updated. For example, pending with
        // 2 and called with 5 becomes 5, while a later call with 1 leaves 5. Returning here also
        // means InvokePower is not reached a second time.
        if(_pendingDestroy){
            if(delayFrames>_delayFrames){
                _delayFrames=delayFrames;
            }
            return;
        }
        
        if(dbg){
            Debug.Log("DestroyMe ["+gridX+","+gridY+"]  _pendingDestroy set true");
        }
        
        // Starting destruction marks the cube selected, redraws it in its selected style, and
        // remembers its local position. The pending frame counter restarts at zero.
        _delayFrames=delayFrames;
        
        _selected=true;
        
        SetCubeTypeSelected(_typeGJ);
    
        _pendingDestroy=true;
        lastPosition=this.transform.localPosition;    
        _pendingDestroyFrameCount=0;

        SniffDestroyJump();
        
        // InvokePower runs after _pendingDestroy is set, so a DestroyMe call on this cube made
        // during that process returns at the pending check.
        if(invokePowerFlag){
            InvokePower();
        }
    }
    
    
    /// <summary>
    /// FallClear sets _moving, so IsMoving reports true afterwards.
    /// </summary>
    public void FallClear()
    {   
        _fallingClear=true;
        _moving=true;
    }  

    /// <summary>
    /// GetLastX and GetPrevX both return _lastCOX, the previous column, while GetCOX returns the
    /// current gridX.
    /// </summary>
    public int GetLastX(){return _lastCOX;}
    
    public int GetLastY(){return _lastCOY;}
    
    public int GetCOX(){return gridX;}
    
    public int GetCOY(){return gridY;}
    
    /// <summary>
    /// IsMoving is also true during a colour-type change. IsFalling covers a fall that is still
    /// only pending.
    /// </summary>
    public bool IsMoving(){return _moving || _colorTypeChanging;}
    
    public bool IsDestroying(){return _pendingDestroy;}

    public bool IsFalling(){return _falling || _pendingFall;}
    
    public int GetPrevX(){return _lastCOX;}
    
    public int GetPrevY(){return _lastCOY;}
    
    /// <summary>
    /// The power properties are plain accessors. Setting one true arms InvokePower without
    /// ChangeToPowerCube's checks, engine notification or sprite change.
    /// </summary>
    public bool PowerDestroyThisType{
        set{
            this._powerDestroyThisType=value;
        }
        get{
            return this._powerDestroyThisType;
        }
    }
    
    public bool PowerDestroyCross{
        set{
            this._powerDestroyCross=value;
        }
        get{
            return this._powerDestroyCross;
        }
    }
    
    public bool PowerDestroyColum{
        set{
            this._powerDestroyColum=value;
        }
        get{
            return this._powerDestroyColum;
        }
    }
    
    public bool PowerDestroyRow{
        set{
            this._powerDestroyRow=value;
        }
        get{
            return this._powerDestroyRow;
        }
    }
    
    public bool PowerBomb{
        set{
            this._powerBomb=value;
        }
        get{
            return this._powerBomb;
        }
    }

	public bool PowerBomb5{
		set{
			this._powerBomb5=value;
		}
		get{
			return this._powerBomb5;
		}
	}


	/// <summary>
	/// The star effect is not parented, so it stays at the cube's world position, 0.1 nearer in z,
	/// independent of the cube.
	/// </summary>
	public void DisplayCubeStarsEffect()
	{
		GameObject effect = GameObject.Instantiate (eggGrowStarPrefab);

		effect.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-0.1f);

		effect.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
	}
	
	/// <summary>
	/// The ice storm effect is parented to the cube, so it follows the cube.
	/// </summary>
	public void PlayIceStormEffect(){
		GameObject effect = GameObject.Instantiate (iceStormPrefab);
		effect.transform.parent = gameObject.transform;
		effect.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-0.1f);
		effect.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
	}
    
    /// <summary>
    /// TestInvokeBombPower repeats the bomb branch of InvokePower without checking or clearing
    /// _powerBomb, so every call triggers the bomb again.
    /// </summary>
    public void TestInvokeBombPower()
    {
        GameEngine.GetInstance().InvokePowerGemEx(_lastCOX, _lastCOY, 1, this, -1);
        
        //添加爆炸聚集星
        GameObject effect = GameObject.Instantiate (bombPowerStarBurstPrefab);
        effect.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-0.1f);
        effect.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);

        //添加水花效果
        effect = GameObject.Instantiate (bombSplashPrefab);
        // The splash sits under the cube's parent at the cube's local position, so it stays in
        // place if the cube moves or goes.
        effect.transform.parent = gameObject.transform.parent;
        effect.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
        effect.name = "powerTag";
        effect.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);

        BombPowerScript bpScript = (BombPowerScript)effect.GetComponent(typeof(BombPowerScript));
        bpScript.TargetMatrix = 3;

    }
    
    /// <summary>
    /// Each flag is tested independently, so a cube holding several powers fires all of them in a
    /// fixed order. The order is bomb (1), bomb5 (6), column (3), cross (4), row (2), this-type (5)
    /// and all (7), where each number is the third argument to InvokePowerGemEx. The previous cell
    /// _lastCOX, _lastCOY is used as the origin.
    /// </summary>
    public void InvokePower()
    {
        if(_powerBomb)
        {
            // The flag is cleared before InvokePowerGemEx runs, so a nested InvokePower on this
            // cube during that call does not fire the bomb again.
            _powerBomb=false;
            GameEngine.GetInstance().InvokePowerGemEx(_lastCOX, _lastCOY, 1, this, -1);
            
            //添加爆炸聚集星
            GameObject effect = GameObject.Instantiate (bombPowerStarBurstPrefab);
            effect.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-0.1f);
            effect.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);

            //添加水花效果
            effect = GameObject.Instantiate (bombSplashPrefab);
            effect.transform.parent = gameObject.transform.parent;
            effect.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
            effect.name = "powerTag";
            effect.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
            

            BombPowerScript bpScript = (BombPowerScript)effect.GetComponent(typeof(BombPowerScript));
            // TargetMatrix is 3 for the plain bomb and 5 in the bomb5 branch below.
            bpScript.TargetMatrix = 3;

        }
     

	// Bomb5 also launches a random bullet through BirthABomb5BulletRandom, from the current grid
	// cell and world position, before the area power fires.
	if(_powerBomb5)
	{
		GameEngine.GetInstance().BirthABomb5BulletRandom(gridX, gridY, transform.position);

		_powerBomb5=false;
		GameEngine.GetInstance().InvokePowerGemEx(_lastCOX, _lastCOY, 6, this, -1);
            
		Debug.Log("++++++++++++++++++++++++++++++++++");


		GameObject effect = GameObject.Instantiate (bombPowerStarBurstPrefab);
		effect.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-0.1f);
		effect.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);

		//添加水花效果
		effect = GameObject.Instantiate (bombSplashPrefab);
		effect.transform.parent = gameObject.transform.parent;
		effect.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
		effect.name = "powerTag";
		effect.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);


		BombPowerScript bpScript = (BombPowerScript)effect.GetComponent(typeof(BombPowerScript));
		bpScript.TargetMatrix = 5;
	}
	


        if(_powerDestroyColum)
        {
            _powerDestroyColum=false;
            GameEngine.GetInstance().InvokePowerGemEx(_lastCOX, _lastCOY, 3, this, -1);
        }
        
        if(_powerDestroyCross)
        {
            _powerDestroyCross=false;
            GameEngine.GetInstance().InvokePowerGemEx(_lastCOX, _lastCOY, 4, this, -1);
        }
        
        if(_powerDestroyRow)
        {
            _powerDestroyRow=false;
            GameEngine.GetInstance().InvokePowerGemEx(_lastCOX, _lastCOY, 2, this, -1);
        }
        
        // The this-type power also launches a random super-block bullet before InvokePowerGemEx.
        if(_powerDestroyThisType)
        {
            GameEngine.GetInstance().BirthASuperBlockBulletRandom(gridX, gridY, transform.position);
            _powerDestroyThisType=false;
            GameEngine.GetInstance().InvokePowerGemEx(_lastCOX, _lastCOY, 5, this, -1);
        }
        
        if(_powerDestroyAll)
        {
            _powerDestroyThisType=false;
            GameEngine.GetInstance().InvokePowerGemEx(_lastCOX, _lastCOY, 7, this, -1);
        }
    }
    
    
    /// <summary>
    /// This reports the this-type flag, which is false once InvokePower has fired it.
    /// </summary>
    public bool IsPowerSuperBomb(){ return _powerDestroyThisType;}
    
    /// <summary>
    /// Setting true calls InvokeCubeAttack and hides the background sprite with alpha 0.
    /// ChangeToPowerCube sets that alpha back to 1. Setting false only stores the value.
    /// </summary>
    public bool PowerToBeFlag{
        set{
            this._powerToBeFlag=value;
            
            if(this._powerToBeFlag){
                InvokeCubeAttack();
                
                if(_cubeBackgroundSprite != null){
                    _cubeBackgroundSprite.alpha=0.0f;
                }
            }
            
        }
        get{
            return this._powerToBeFlag;
        }
    }
    

    /// <summary>
    /// The type is rewritten first, so both the redraw and the engine notification see
    /// CUBE_WHITEJEWEL.
    /// </summary>
    public void ChangeToWhiteJewel()
    {
        _typeGJ=(int)BlockStyle.CUBE_WHITEJEWEL;
        
        SetCubeType(_typeGJ, false);
        
        GameEngine.GetInstance().NotifyCubeTypeChanged(gridX, gridY, _typeGJ, this);
    }
    
    /// <summary>
    /// Chained or masked cubes, and any _typeGJ above 7, are destroyed by power instead of being
    /// converted. Trapped and egg cubes are left alone.
    /// </summary>
    public void ChangeToPowerCube(int type)
    {   
        if(IsChained() || IsMusked() || _typeGJ>7){
            DestroyMeByPower(false);
            return;
        }
        
        if(Trapped){
            return;
        }
        
        if(IsEggCube()){
            return;
        }

        // A pending destruction is cancelled before the existing-power check. A cube that is
        // refused a new power still loses its pending destroy: for example, a Row cube asked to
        // become a Bomb stays a Row cube that is no longer pending.
        if(_pendingDestroy)
        {
            _pendingDestroy=false;
        }

        // Type7 is the only type that can overwrite a cube that already holds a bomb, bomb5, row,
        // column or this-type power.
        if(type != (int)PowerCubeType.Type7){
            if(_powerBomb || _powerBomb5 ||_powerDestroyRow || _powerDestroyColum || _powerDestroyThisType){
                return;
            }
        }

		HideOutputNum();
        
        // This Find has no null check, so the cube must have a Background child or the next line
        // throws.
        Transform background=transform.Find("Background");
		GameObject targetObject=background.gameObject;
        
        UISprite tpowerCubeSprite=(UISprite)targetObject.GetComponent(typeof(UISprite));
        
        // _cubeBackgroundSprite is filled on first use. It has to be non-null before the Type7
        // case and the alpha change at the end.
        if(_cubeBackgroundSprite == null){
            _cubeBackgroundSprite=(UISprite)transform.Find("Background").GetComponent(typeof(UISprite));
        }
        
        // Paired enum values share a branch. Cross sets nothing. Type7 passes false as the last
        // notify argument and shows the FruitSuper sprite, while the other types pass true. Cross
        // and default still run the code after the switch.
        switch((PowerCubeType)type){
        case PowerCubeType.Bomb:
        case PowerCubeType.BombX:
            _powerBomb=true;
            
            GameEngine.GetInstance().NotifyCubeChangeToPowerCube(gridX, gridY, this, gridX, gridY, true);
            _powerFlag=true;
            break;

        case PowerCubeType.Type6:
        case PowerCubeType.BombXX:
				_powerBomb5=true;

				GameEngine.GetInstance().NotifyCubeChangeToPowerCube(gridX, gridY, this, gridX, gridY, true);
				_powerFlag=true;
			break;

        case PowerCubeType.Row:
        case PowerCubeType.RowX:
            _powerDestroyRow=true;
            
            GameEngine.GetInstance().NotifyCubeChangeToPowerCube(gridX, gridY, this, gridX, gridY, true);
            _powerFlag=true;
            break;

        case PowerCubeType.Colum:
        case PowerCubeType.ColumX:
            _powerDestroyColum=true;
            
            GameEngine.GetInstance().NotifyCubeChangeToPowerCube(gridX, gridY, this, gridX, gridY, true);
            _powerFlag=true;
            break;

        case PowerCubeType.Cross:
            break;

        case PowerCubeType.SameBlock:
        case PowerCubeType.SuperBlock:
            _powerDestroyThisType=true;
            
            GameEngine.GetInstance().NotifyCubeChangeToPowerCube(gridX, gridY, this, gridX, gridY, true);
            _powerFlag=true;
            
            // On stage 5 the engine is also told where the super block sits.
            if( UserManager.GetInstance().Stage == 5 ){
                GameEngine.GetInstance().NotifySuperPowerBlockPos(gridX, gridY);
            }
            
            break;

        case PowerCubeType.Type7:
            _powerDestroyAll=true;
            
            GameEngine.GetInstance().NotifyCubeChangeToPowerCube(gridX, gridY, this, gridX, gridY, false);
            
            _cubeBackgroundSprite.spriteName="FruitSuper";
            
            _powerFlag=true;
            break;

        default:
            break;
        }
        
        // Clearing this flag makes DestroyMe return early for this cube while IsPowerCube holds,
        // until the flag is set again.
        PowerFruitsLiveOneStepFlag=false;
        
        // The redraw keeps the same _typeGJ. Alpha 1 undoes the hiding done by PowerToBeFlag.
        SetCubeType(_typeGJ, false);
        _cubeBackgroundSprite.alpha=1.0f;
    }
    
}
