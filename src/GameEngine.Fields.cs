using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's board data, panels, prefabs, constants and the counters other scripts raise and
/// lower while their effects run.
/// </summary>
public partial class GameEngine : MonoBehaviour
{
	// Game states. GAME_STATE_INIT lasts from Start until the board has been built and settled.
	public const int GAME_STATE_INIT = 0;
	private const int GAME_STATE_PLAYING = 1;
	private const int GAME_STATE_VICTORY = 2;
	private const int GAME_STATE_LOSE = 3;

	// Lowest alpha of the blinking frame arrow; the victory sequence also waits this long before
	// its own 2.8 s.
	public const float FRAME_ARROW_ALPHA_MIN = 0.2f;
	// Alpha step of the frame arrow per frame; the victory animation is shown at this scale.
	public const float FRAME_ARROW_ALPHA_STEP = 1.0f;
	// How far (in panel units) a finger may drag a cube before the drag counts as a swipe; also
	// the victory animation's height above the board centre.
	public const float MAX_DRAG_OFF = 60.0f;
	// Starting speed of the view window slide, in panel units per second (it speeds up as it
	// goes); the victory sound is played at this volume.
	public const int VIEW_WINDOW_MOVE_INIT_SPEED = 100;

	// Frames a pending check waits before it runs, so that cubes reported in the same frame are
	// all in place first.
	private const int PENDING_CHECK_FRAMES = 3;
	// Seconds without a move before the hint is shown.
	private const float HINT_DELAY_SECONDS = 5.0f;

	// Panels: cubes, flying power effects, background blocks and background tiles.
	public UIPanel _gamePanel;
	public UIPanel _powerPanel;
	public UIPanel _backgroundPanel;
	public UIPanel _backgroundTilePanel;

	// Size of one cell in panel units.
	public float tileWidth = 80f;
	public float tileHeight = 80f;

	// Number of ordinary cube colours of the stage (types 1.._cubeTypeCount).
	public int _cubeTypeCount = 5;

	// Rows the view window shows (at most 10).
	public int actualRow = 10;

	// Board data, indexed [row, column]; row 0 is the bottom row.
	// _dataGJ holds the type of the cube that owns each cell (0 = none), _cubeDataGJ its object,
	// cubesScriptReflection its script and cubesTypeReflection its type again, for quick scans.
	public int[,] _dataGJ;
	public GameObject[,] _cubeDataGJ;
	public GameCube[,] cubesScriptReflection;
	public int[,] cubesTypeReflection;
	public List<GameObject> allCubes = new List<GameObject>();

	// Background layers, indexed like the board.
	public GameObject[,] _backgroundBlockGJ;
	public GameObject[,] _backgroundBlockObjsGJ;
	public UISprite[,] _backgroundTileBlockSpriteGJ;
	public GameObject[,] _backgroundFrameBorderBottomGJ;
	public GameObject[,] _backgroundFrameBorderRightGJ;
	public bool[,] _backgroundFrameBorderBottomDestroyFlagGJ;
	public bool[,] _backgroundFrameBorderRightDestroyFlagGJ;
	public GameObject[,] _backgroundFrameSandGJ;

	// Prefabs.
	public GameObject cubePrefab;
	public GameObject cubeBackgroundPrefab;
	public GameObject ballBulletPrefab;
	public GameObject eggyBulletPrefab;
	public GameObject fireBulletPrefab;
	public GameObject fireBurstPrefab;
	public GameObject mudBulletPrefab;
	public GameObject piggyBulletPrefab;
	public GameObject pumpkinBulletPrefab;
	public GameObject snowMonsterBulletPrefab;
	public GameObject gameTextPrefab;
	public GameObject victoryAnimPrefab;
	public GameObject victorySpritePrefab;
	public GameObject volutionCirclePrefab;
	public GameObject superPowerPrefab;
	public GameObject cubePowerGenBulletPrefab;

	// View window.
	public int _currentWindowStartRow;
	private Vector3 _originalPosition;
	private bool _viewWindowSlipping;
	private float viewWindowSpeed;

	// Game state.
	private int _gameState = GAME_STATE_INIT;
	private bool _gamePlaying;
	private bool gameInitFinished;
	private bool _victoryDialogAniming;
	private bool _gamePause;
	private bool _gameReiniting;
	private bool _losePending;
	private bool _victoryPending;
	private System.DateTime lastMatchTime = System.DateTime.Now;

	// Pending checks, run a few frames after they are asked for.
	private bool _pendingCheckIfCanSwitch;
	private int _pendingCheckFrameIndex;
	private bool _pendingCheckEmpty;
	private int _pendingCheckEmptyFrameIndex;
	private bool _pendingCheckFruitsMoveFlag;
	private bool _pendingCheckDisappear;
	private int _pendingCheckDisappearFrameIndex;

	// Hint.
	private bool _hintValid;
	private int hintX;
	private int hintY;
	private int hintDirection;
	private bool _hintShown;

	// Match and cascade.
	private int matchCombo;
	private bool destroyingCubesFlag;
	private bool destroyCubeCurrentFrameFlag;
	private int _destroyingNum;

	// Power splash.
	private bool _splashTime;
	private float _splashEndTime;
	private int _powerFlyNum;
	private int splashBulletNum;
	private int flyingBossBullet;
	private bool stage3PowerFlag;

	// Swap in progress: the two cells and whether the swap is being undone.
	private bool _swapping;
	private bool _swapBack;
	private int _swapX1, _swapY1, _swapX2, _swapY2;
	private GameCube _swapCube1, _swapCube2;

	// Press, click selection and booster aim.
	private bool _cubePressed;
	private int _pressX = -1, _pressY = -1;
	private bool _clickReleased;
	private int _selectedX = -1, _selectedY = -1;
	private bool _chuiMode;
	private int _chuiX = -1, _chuiY = -1;

	// Counters other scripts raise while their effects run.
	private int _cubeArrowMovingNum;
	private int _cubeColorChangingNum;
	private int _cubeColorTypeChangingNum;
	private int _moveMuskNum;
	private int _flyingBeansNum;
	private int _flyingGatherBulletNum;
	private int _flyingGatherBulletSpriteNum;
	private int _flyingEggNum;
	private int _flyingPropsNum;
	private int _powerGenNum;
	private int _currentDiamondNum;
	private bool _whiteJewelsFlying;
	private bool _powerAnimingFlag;
	private bool _bugDestroyed;
	private bool _iceHeartDestroyed;
	private bool _spreadIceDestroyed;
	private bool _sjqMode;

	// Shake of the board panels.
	private float _shakeAmount;
	private int _shakeFrames;

	public int CubeArrowMovingNum
	{
		get { return _cubeArrowMovingNum; }
		// Arrivals of ordinary moves also decrement it, so it never goes below zero.
		set { _cubeArrowMovingNum = Mathf.Max(0, value); }
	}

	public int CubeColorChangingNum
	{
		get { return _cubeColorChangingNum; }
		set { _cubeColorChangingNum = Mathf.Max(0, value); }
	}

	public int CubeColorTypeChangingNum
	{
		get { return _cubeColorTypeChangingNum; }
		set { _cubeColorTypeChangingNum = Mathf.Max(0, value); }
	}

	public int MoveMuskNum
	{
		get { return _moveMuskNum; }
		set { _moveMuskNum = Mathf.Max(0, value); }
	}

	public int FlyingBeansNum
	{
		get { return _flyingBeansNum; }
		set { _flyingBeansNum = Mathf.Max(0, value); }
	}

	public int FlyingGatherBulletNum
	{
		get { return _flyingGatherBulletNum; }
		set { _flyingGatherBulletNum = Mathf.Max(0, value); }
	}

	public int FlyingGatherBulletSpriteNum
	{
		get { return _flyingGatherBulletSpriteNum; }
		set { _flyingGatherBulletSpriteNum = Mathf.Max(0, value); }
	}

	public int CurrentDiamondNum
	{
		get { return _currentDiamondNum; }
		set { _currentDiamondNum = Mathf.Max(0, value); }
	}

	public bool WhiteJewelsFlying
	{
		get { return _whiteJewelsFlying; }
		set { _whiteJewelsFlying = value; }
	}

	public bool PowerAnimingFlag
	{
		get { return _powerAnimingFlag; }
		set { _powerAnimingFlag = value; }
	}

	public bool BugDestroyed
	{
		get { return _bugDestroyed; }
		set { _bugDestroyed = value; }
	}

	public bool IceHeartDestroyed
	{
		get { return _iceHeartDestroyed; }
		set { _iceHeartDestroyed = value; }
	}

	public bool SpreadIceDestroyed
	{
		get { return _spreadIceDestroyed; }
		set { _spreadIceDestroyed = value; }
	}

	/// <summary>
	/// Gold-tile look: a cleared cell's tile turns to the "CubeBg4" sprite.
	/// </summary>
	public bool SJQMode
	{
		get { return _sjqMode; }
		set { _sjqMode = value; }
	}

	/// <summary>
	/// The hammer booster aims at one background cell: ChuiMode is on while it waits for the
	/// cell, ChuiX/ChuiY hold the cell picked (-1 while none is picked yet).
	/// </summary>
	public bool ChuiMode
	{
		get { return _chuiMode; }
		set
		{
			if (value && !_chuiMode)
			{
				_chuiX = -1;
				_chuiY = -1;
			}
			_chuiMode = value;
		}
	}

	public int ChuiX
	{
		get { return _chuiX; }
		set { _chuiX = value; }
	}

	public int ChuiY
	{
		get { return _chuiY; }
		set { _chuiY = value; }
	}

	/// <summary>
	/// The highest row the view window shows plus one: the top edge of the visible board in
	/// rows.
	/// </summary>
	public int CurrentTopRow
	{
		get { return Mathf.Min(row, _currentWindowStartRow + 10); }
	}

	/// <summary>
	/// True while any cube is still being destroyed.
	/// </summary>
	public bool DestroyingCubes
	{
		get { return destroyingCubesFlag || _destroyingNum > 0; }
	}

	public void PowerGenNumIncrease()
	{
		_powerGenNum++;
	}

	public void PowerGenNumDecrease()
	{
		if (_powerGenNum > 0)
		{
			_powerGenNum--;
		}
		if (_powerGenNum == 0)
		{
			NotifyPendingCheckIfCanSwitch();
		}
	}

	public void WhiteJewelsFlyFinish()
	{
		_whiteJewelsFlying = false;
		NotifyPendingCheckIfCanSwitch();
	}

	public void PrintDebugMessage(string message)
	{
		Debug.Log("GameEngine " + message);
	}
}
