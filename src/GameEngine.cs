using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
    public void ShowLoseDialog()
    {
		_pendingCheckFruitsMoveFlag = false;
		_gamePlaying = false;
    }
    private IEnumerator ShowVictoryDialogCo ()
    {
        _victoryDialogAniming = true;
		float panelOffsetX = _powerPanel.transform.localPosition.x - 320.0f;
		float panelOffsetY = _powerPanel.transform.localPosition.y - 360.0f;
		MusicManager.GetInstance().PlaySE(15, VIEW_WINDOW_MOVE_INIT_SPEED, 1);
		GameObject victoryAnimObj = Instantiate(victoryAnimPrefab) as GameObject;
		victoryAnimObj.transform.parent = _powerPanel.transform;
		victoryAnimObj.transform.localScale = new Vector3(FRAME_ARROW_ALPHA_STEP, FRAME_ARROW_ALPHA_STEP, 1.0f);
		victoryAnimObj.transform.localPosition = new Vector3(0.0f - panelOffsetX, MAX_DRAG_OFF - panelOffsetY, -10.0f);
		yield return new WaitForSeconds(FRAME_ARROW_ALPHA_MIN);
		yield return new WaitForSeconds(2.8f);
		_victoryDialogAniming = false;
		if(StageManager.HighestStage < UserManager.GetInstance().Stage)
		{
			if(UserManager.GetInstance().Stage == 5)
			{
				#if UNITY_IOS
				TapjoyUnity.Tapjoy.ActionComplete("TAPJOY_ACTION_ID_STAGE_5");
				#elif UNITY_ANDROID
				TapjoyUnity.Tapjoy.ActionComplete("TAPJOY_ACTION_ID_STAGE_5");
				#endif
			}
			else if(UserManager.GetInstance().Stage == 10)
			{
				#if UNITY_IOS
				TapjoyUnity.Tapjoy.ActionComplete("TAPJOY_ACTION_ID_STAGE_10");
				#elif UNITY_ANDROID
				TapjoyUnity.Tapjoy.ActionComplete("TAPJOY_ACTION_ID_STAGE_10");
				#endif
			}
			else if(UserManager.GetInstance().Stage == 20)
			{
				#if UNITY_IOS
				TapjoyUnity.Tapjoy.ActionComplete("TAPJOY_ACTION_ID_STAGE_20");
				#elif UNITY_ANDROID
				TapjoyUnity.Tapjoy.ActionComplete("TAPJOY_ACTION_ID_STAGE_20");
				#endif
			}
		}

		GameView.GetInstance().StageVictory();
		UserRewardManager.GetInstance().FinishALevel();
    }
	
	public bool DestroyCubeCurrentFrameFlag{
		get {
			return this.destroyCubeCurrentFrameFlag;
		}
		set {
			this.destroyCubeCurrentFrameFlag = value;
		}
	}
	
	public int SplashBulletNum{
		get {
			return this.splashBulletNum;
		}
		set {
			this.splashBulletNum = value;
		}
	}
	
	private bool HaveSplashBulletFlying(){
		return (SplashBulletNum>0);
	}
	
	public bool SplashingCubes{
		get {
			if(!this._splashTime){
				return false;
			}
			if(HavePowerSplashing()){
				return true;
			}
			return false;
		}
	}
	
	public bool TrapBulletFlying{
		get {
			if(this._gamePanel.transform.Find("cubeTrappedBullet(Clone)")!=null){
				return true;
			}
			return false;
		}
	}
	
	public bool Splashing{
		get {
			return this._splashTime;
		}
	}

	public void CheckPowerFruitFlyAgain (int r)
	{
	}
	
	public GameObject GetARandomFruitForBeans(out int xCo, out int yCo){
		GameCube cube;
		bool foundOrNot = false;
		int gjGetCount = 0;
		xCo = yCo = 0;
		while(gjGetCount<1000){
			gjGetCount++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow,Mathf.Min(row,_currentWindowStartRow+10));
			yCo = UnityEngine.Random.Range(0,colum);
			if(_cubeDataGJ[xCo,yCo]==null){
				continue;
			}
			cube = _cubeDataGJ[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
            if (cube.IsNonNormalTargetCube())
            {
				continue;
			}			
			foundOrNot = true;break;
		}
		if(!foundOrNot){
			foreach(GameObject go in allCubes){
				cube = go.GetComponent(typeof(GameCube)) as GameCube;
                if (cube.IsNonNormalTargetCube())
                {
					continue;
				}
				xCo = cube.GetCOX();
				yCo = cube.GetCOY();
				return go;
			}
			return null;
		}
		else {
			if(UserManager.GetInstance().Stage==3&&stage3PowerFlag){
				xCo=1;
				yCo=3;
			}
			return _cubeDataGJ[xCo,yCo];
		}
	}
	
	public bool ChangeARandomCubeToSpreadIce(){
		GameCube cube;
		bool foundOrNot = false;
		int gjGetCount = 0;
		int xCo = 0;
		int yCo = 0;
		while(gjGetCount<1000){
			gjGetCount++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow,Mathf.Min(row,_currentWindowStartRow+10));
			yCo = UnityEngine.Random.Range(0,colum);
			if(_cubeDataGJ[xCo,yCo]==null){
				continue;
			}
			cube = _cubeDataGJ[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
            if (cube.IsNonNormalTargetCube())
            {
				continue;
			}
			cube.EnableMuskSpreadIce();
			foundOrNot = true;break;
		}
		if(foundOrNot){
			NotifyPendingCheckIfCanSwitch();
		}
		return foundOrNot;
	}
	
	public GameObject GetARandomFruitForDarts(out int xCo, out int yCo){
		GameCube cube;
		ArrayList arrayList = new ArrayList();
		
		foreach(GameObject go in allCubes){
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsNonNormalTargetCube()){
				continue;
			}
			if(cube.DartsTargetted)
				continue;
			if(StageManager.GetInstance().BackgroundGolden(cube.GetCOX(),cube.GetCOY()))
				continue;
			arrayList.Add(go as object);
		}
		
		int index;
		if(arrayList.Count>0){
			index = UnityEngine.Random.Range(0, arrayList.Count);
			GameObject go = arrayList[index] as GameObject;
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			xCo = cube.GetCOX();
			yCo = cube.GetCOY();
			return go;
		}
		
		bool foundOrNot = false;
		int gjGetCount = 0;
		xCo = yCo = 0;
		while(gjGetCount<1000){
			gjGetCount++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow,Mathf.Min(row,_currentWindowStartRow+10));
			yCo = UnityEngine.Random.Range(0,colum);
			if(_cubeDataGJ[xCo,yCo]==null){
				continue;
			}
			cube = _cubeDataGJ[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
            if (cube.IsNonNormalTargetCube())
            {
				continue;
			}
			if(cube.DartsTargetted)
				continue;
			foundOrNot = true;break;
		}
		if(!foundOrNot){
			foreach(GameObject go in allCubes){
				cube = go.GetComponent(typeof(GameCube)) as GameCube;
				if(cube.IsNonNormalTargetCube()){
					continue;
				}
				if(cube.DartsTargetted)
					continue;
				xCo = cube.GetCOX();
				yCo = cube.GetCOY();
				return go;
			}
			return null;
		}
		else{
			if(UserManager.GetInstance().Stage==3&&stage3PowerFlag){
				xCo=1;
				yCo=3;
			}
			return _cubeDataGJ[xCo,yCo];
		}
	}
	
	public GameObject GetARandomFruitForCrossBow(out int xCo, out int yCo){
		GameCube cube;
		ArrayList arrayList = new ArrayList();
		
		foreach(GameObject go in allCubes){
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsNonNormalTargetCube()){
				continue;
			}
			if(cube.CrossBowTargetted)
				continue;
			if(StageManager.GetInstance().BackgroundGolden(cube.GetCOX(),cube.GetCOY()))
				continue;
			arrayList.Add(go as object);
		}
		
		int index;
		if(arrayList.Count>0){
			index = UnityEngine.Random.Range(0, arrayList.Count);
			GameObject go = arrayList[index] as GameObject;
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			xCo = cube.GetCOX();
			yCo = cube.GetCOY();
			return go;
		}
		
		bool foundOrNot = false;
		int gjGetCount = 0;
		xCo = yCo = 0;
		while(gjGetCount<1000){
			gjGetCount++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow,Mathf.Min(row,_currentWindowStartRow+10));
			yCo = UnityEngine.Random.Range(0,colum);
			if(_cubeDataGJ[xCo,yCo]==null){
				continue;
			}
			cube = _cubeDataGJ[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
            if (cube.IsNonNormalTargetCube())
            {
				continue;
			}
			if(cube.CrossBowTargetted)
				continue;
			foundOrNot = true;break;
		}
		if(!foundOrNot){
			foreach(GameObject go in allCubes){
				cube = go.GetComponent(typeof(GameCube)) as GameCube;
				if(cube.IsNonNormalTargetCube()){
					continue;
				}
				if(cube.CrossBowTargetted)
					continue;
				xCo = cube.GetCOX();
				yCo = cube.GetCOY();
				return go;
			}
			return null;
		}
		else{
			if(UserManager.GetInstance().Stage==3&&stage3PowerFlag){
				xCo=1;
				yCo=3;
			}
			return _cubeDataGJ[xCo,yCo];
		}
	}
	
	public GameObject GetARandomFruitForFire(out int xCo, out int yCo){
		GameCube cube;
		ArrayList arrayList = new ArrayList();
		
		foreach(GameObject go in allCubes){
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsNonNormalTargetCube()){
				continue;
			}
			if(cube.FireTargetted)
				continue;
			if(StageManager.GetInstance().BackgroundGolden(cube.GetCOX(),cube.GetCOY()))
				continue;
			arrayList.Add(go as object);
		}
		
		int index;
		if(arrayList.Count>0){
			index = UnityEngine.Random.Range(0, arrayList.Count);
			GameObject go = arrayList[index] as GameObject;
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			xCo = cube.GetCOX();
			yCo = cube.GetCOY();
			return go;
		}
		
		bool foundOrNot = false;
		int gjGetCount = 0;
		xCo = yCo = 0;
		while(gjGetCount<1000){
			gjGetCount++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow,Mathf.Min(row,_currentWindowStartRow+10));
			yCo = UnityEngine.Random.Range(0,colum);
			if(_cubeDataGJ[xCo,yCo]==null){
				continue;
			}
			cube = _cubeDataGJ[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
            if (cube.IsNonNormalTargetCube())
            {
				continue;
			}
			if(cube.FireTargetted)
				continue;
			foundOrNot = true;break;
		}
		if(!foundOrNot){
			foreach(GameObject go in allCubes){
				cube = go.GetComponent(typeof(GameCube)) as GameCube;
				if(cube.IsNonNormalTargetCube()){
					continue;
				}
				if(cube.FireTargetted)
					continue;
				xCo = cube.GetCOX();
				yCo = cube.GetCOY();
				return go;
			}
			return null;
		}
		else{
			if(UserManager.GetInstance().Stage==3&&stage3PowerFlag){
				xCo=1;
				yCo=3;
			}
			return _cubeDataGJ[xCo,yCo];
		}
	}
	
	public GameObject GetARandomFruitForBall(out int xCo, out int yCo){
		GameCube cube;
		bool foundOrNot = false;
		int gjGetCount = 0;
		xCo = yCo = 0;
		while(gjGetCount<1000){
			gjGetCount++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow,Mathf.Min(row,_currentWindowStartRow+10));
			yCo = UnityEngine.Random.Range(0,colum);
			if(_cubeDataGJ[xCo,yCo]==null){
				continue;
			}
			cube = _cubeDataGJ[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
            if (cube.IsNonNormalTargetCube())
            {
				continue;
			}
			foundOrNot = true;break;
		}
		if(!foundOrNot){
			foreach(GameObject go in allCubes){
				cube = go.GetComponent(typeof(GameCube)) as GameCube;
                if (cube.IsNonNormalTargetCube())
                {
					continue;
				}
				xCo = cube.GetCOX();
				yCo = cube.GetCOY();
				return go;
			}
			return null;
		}
		else {
			if(UserManager.GetInstance().Stage==3&&stage3PowerFlag){
				xCo=1;
				yCo=3;
			}
			return _cubeDataGJ[xCo,yCo];
		}
	}
	public GameObject GetARandomFruitForEggy(out int xCo, out int yCo){
		GameCube cube;
		bool foundOrNot = false;
		int gjGetCount = 0;
		xCo = yCo = 0;
		while(gjGetCount<1000){
			gjGetCount++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow,Mathf.Min(row,_currentWindowStartRow+10));
			yCo = UnityEngine.Random.Range(0,colum);
			if(_cubeDataGJ[xCo,yCo]==null){
				continue;
			}
			cube = _cubeDataGJ[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsNonNormalTargetCube()){
				continue;
			}
			foundOrNot = true;break;
		}
		if(!foundOrNot){
			foreach(GameObject go in allCubes){
				cube = go.GetComponent(typeof(GameCube)) as GameCube;
				if(cube.IsNonNormalTargetCube()){
					continue;
				}
				xCo = cube.GetCOX();
				yCo = cube.GetCOY();
				return go;
			}
			return null;
		}
		else {
			return _cubeDataGJ[xCo,yCo];
		}
	}
	
	public GameObject GetARandomBlockForMud(out int xCo, out int yCo){
		GameCube cube;
		bool foundOrNot = false;
		int gjGetCount = 0;
		xCo = yCo = 0;
		while(gjGetCount<1000){
			gjGetCount++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow,Mathf.Min(row,_currentWindowStartRow+10));
			yCo = UnityEngine.Random.Range(0,colum);
			if(StageManager.GetInstance().BackgroundMudAll(xCo,yCo)||StageManager.GetInstance().BackgroundWallSingle(xCo,yCo)){
				continue;
			}
			if(_cubeDataGJ[xCo,yCo]==null){
				continue;
			}
			cube = _cubeDataGJ[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsNonMudTargetCube()){
				continue;
			}
			foundOrNot = true;break;
		}
		if(!foundOrNot){
			foreach(GameObject go in allCubes){
				cube = go.GetComponent(typeof(GameCube)) as GameCube;
				if(cube.IsNonMudTargetCube()){
					continue;
				}
				if(StageManager.GetInstance().BackgroundMudAll(cube.GetCOX(),cube.GetCOY())||StageManager.GetInstance().BackgroundWallSingle(cube.GetCOX(),cube.GetCOY())){
					continue;
				}
				xCo = cube.GetCOX();
				yCo = cube.GetCOY();
				return this._backgroundBlockObjsGJ[xCo, yCo];
			}
			return null;
		}
		else 
			return this._backgroundBlockObjsGJ[xCo, yCo];
	}
	
	public GameObject GetARandomFruitForHoney(out int xCo, out int yCo){
		GameCube cube;
		bool foundOrNot = false;
		int gjGetCount = 0;
		xCo = yCo = 0;
		while(gjGetCount<1000){
			gjGetCount++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow,Mathf.Min(row,_currentWindowStartRow+10));
			yCo = UnityEngine.Random.Range(0,colum);
			if(_cubeDataGJ[xCo,yCo]==null){
				continue;
			}
			cube = _cubeDataGJ[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsNonNormalTargetCube()){
				continue;
			}
			foundOrNot = true;break;
		}
		if(!foundOrNot){
			foreach(GameObject go in allCubes){
				cube = go.GetComponent(typeof(GameCube)) as GameCube;
				if(cube.IsNonNormalTargetCube()){
					continue;
				}
				xCo = cube.GetCOX();
				yCo = cube.GetCOY();
				return go;
			}
			return null;
		}
		else {
			if(UserManager.GetInstance().Stage==3&&stage3PowerFlag){
				xCo=1;
				yCo=3;
			}
			return _cubeDataGJ[xCo,yCo];
		}
	}
	
	public GameObject GetARandomFruitForBoss(out int xCo, out int yCo){
		GameCube cube;
		bool foundOrNot = false;
		int gjGetCount = 0;
		xCo = yCo = 0;
		while(gjGetCount<1000){
			gjGetCount++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow,Mathf.Min(row,_currentWindowStartRow+10));
			yCo = UnityEngine.Random.Range(0,colum);
			if(_cubeDataGJ[xCo,yCo]==null){
				continue;
			}
			cube = _cubeDataGJ[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsNonBossTargetCube()){
				continue;
			}
			foundOrNot = true;break;
		}
		if(!foundOrNot){
			foreach(GameObject go in allCubes){
				cube = go.GetComponent(typeof(GameCube)) as GameCube;
				if(cube.IsNonBossTargetCube()){
					continue;
				}
				xCo = cube.GetCOX();
				yCo = cube.GetCOY();
				return go;
			}
			return null;
		}
		else {
			if(UserManager.GetInstance().Stage==3&&stage3PowerFlag){
				xCo=1;
				yCo=3;
			}
			return _cubeDataGJ[xCo,yCo];
		}
	}
	
	public GameObject GetARandomFruitForPumpkin(out int xCo, out int yCo){
		GameCube cube;
		bool foundOrNot = false;
		int gjGetCount = 0;
		xCo = yCo = 0;
		while(gjGetCount<1000){
			gjGetCount++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow,Mathf.Min(row,_currentWindowStartRow+10));
			yCo = UnityEngine.Random.Range(0,colum);
			if(_cubeDataGJ[xCo,yCo]==null){
				continue;
			}
			cube = _cubeDataGJ[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsNonNormalTargetCube()){
				continue;
			}
			foundOrNot = true;break;
		}
		if(!foundOrNot){
			foreach(GameObject go in allCubes){
				cube = go.GetComponent(typeof(GameCube)) as GameCube;
				if(cube.IsNonNormalTargetCube()){
					continue;
				}
				xCo = cube.GetCOX();
				yCo = cube.GetCOY();
				return go;
			}
			return null;
		}
		else {
			if(UserManager.GetInstance().Stage==3&&stage3PowerFlag){
				xCo=1;
				yCo=3;
			}
			return _cubeDataGJ[xCo,yCo];
		}
	}
	
	public GameObject GetARandomFruitForPig(out int xCo, out int yCo){
		GameCube cube;
		bool foundOrNot = false;
		int gjGetCount = 0;
		xCo = yCo = 0;
		while(gjGetCount<1000){
			gjGetCount++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow,Mathf.Min(row,_currentWindowStartRow+10));
			yCo = UnityEngine.Random.Range(0,colum);
			if(_cubeDataGJ[xCo,yCo]==null){
				continue;
			}
			cube = _cubeDataGJ[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsNonPigTargetCube()){
				continue;
			}
			foundOrNot = true;break;
		}
		if(!foundOrNot){
			foreach(GameObject go in allCubes){
				cube = go.GetComponent(typeof(GameCube)) as GameCube;
				if(cube.IsNonPigTargetCube()){
					continue;
				}
				xCo = cube.GetCOX();
				yCo = cube.GetCOY();
				return go;
			}
			return null;
		}
		else {
			return _cubeDataGJ[xCo,yCo];
		}
	}
	
	public GameObject GetARandomJewelForWhite(out int xCo, out int yCo, out GameCube targetCube){
		GameCube cube;
		bool foundOrNot = false;
		int gjGetCount = 0;
		xCo = yCo = 0;
		targetCube = null;
		while(gjGetCount<1000){
			gjGetCount++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow,Mathf.Min(row,_currentWindowStartRow+10));
			yCo = UnityEngine.Random.Range(0,colum);
			if(_cubeDataGJ[xCo,yCo]==null){
				continue;
			}
			cube = _cubeDataGJ[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
            if (!cube.IsNonNormalTargetCube())
            {
				continue;
			}
			foundOrNot = true;targetCube = cube;break;
		}
		if(!foundOrNot){
			foreach(GameObject go in allCubes){
				cube = go.GetComponent(typeof(GameCube)) as GameCube;
                if (!cube.IsNonNormalTargetCube())
                {
					continue;
				}
				xCo = cube.GetCOX();
				yCo = cube.GetCOY();
				targetCube = cube;
				return go;
			}
			return null;
		}
		else {
			return _cubeDataGJ[xCo,yCo];
		}
	}
	
	public int GetCurrentChainedNum(){
		int total = 0;
		GameCube cube;
		foreach(GameObject go in this.allCubes){
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsChained()){
				total++;
			}
		}
		return total;
	}
	
	public int GetCurrentMushroomNum(){
		int total = 0;
		GameCube cube;
		foreach(GameObject go in this.allCubes){
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsMushroomCube()){
				total++;
			}
		}
		return total;
	}
	
	public int GetCurrentEnemyNum(){
		int total = 0;
		GameCube cube;
		foreach(GameObject go in this.allCubes){
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsEnemyCube()){
				total++;
			}
		}
		return total;
	}
	
	public int GetCurrentFlowerNum(){
		int total = 0;
		GameCube cube;
		foreach(GameObject go in this.allCubes){
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsFlowerCube()){
				total++;
			}
		}
		return total;
	}
	
	public int GetCurrentIceHeartNum(){
		int total = 0;
		GameCube cube;
		foreach(GameObject go in this.allCubes){
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsIceHeartCube()){
				total++;
			}
		}
		return total;
	}
	
	public int GetCurrentHoleNum(){
		int total = 0;
		GameCube cube;
		foreach(GameObject go in this.allCubes){
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsBlackHole() && cube.BlackHoleSize>0){
				total++;
			}
		}
		return total;
	}
	
	public int GetCurrentChainLockNum(){
		int total = 0;
		GameCube cube;
		foreach(GameObject go in this.allCubes){
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if(cube.IsChainLock()){
				total++;
			}
		}
		return total;
	}

	public GameObject GetARandomFruit (out int xCo, out int yCo)
	{
		GameCube cube;
		bool foundOrNot = false;
		int gjGetCount = 0;
		xCo = yCo = 0;
		while (gjGetCount < 1000) {
			gjGetCount++;
			xCo = UnityEngine.Random.Range (_currentWindowStartRow, Mathf.Min (row, _currentWindowStartRow + 10));
			yCo = UnityEngine.Random.Range (0, colum);
			if (_cubeDataGJ [xCo, yCo] == null) {
				continue;
			}
			cube = _cubeDataGJ [xCo, yCo].GetComponent (typeof(GameCube)) as GameCube;
			if (cube.IsNonNormalTargetCube ()) {
				continue;
			}
			foundOrNot = true;
			break;
		}
		if (!foundOrNot) {
			foreach (GameObject go in allCubes) {
				cube = go.GetComponent (typeof(GameCube)) as GameCube;
				if (cube.IsNonNormalTargetCube ()) {
					continue;
				}
				xCo = cube.GetCOX ();
				yCo = cube.GetCOY ();
				return go;
			}
			return null;
		}
		else {
			return _cubeDataGJ [xCo, yCo];
		}
	}
}
