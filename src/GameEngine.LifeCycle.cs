using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board's life cycle: building the stage's board, the frame step, the swap of two cubes,
/// finding and clearing lines, cascades, and the end of the stage.
/// </summary>
public partial class GameEngine : MonoBehaviour
{
	// Score of one cleared ordinary cube, times the cascade step it was cleared in.
	private const int CUBE_SCORE = 10;
	// Ordinary colours are types 1..MAX_MATCH_TYPE.
	private const int MAX_MATCH_TYPE = 7;

	private bool _boardBuilt;
	private int _score;
	// Cubes a line reached this step that did not go (a layer came off, or a new power cube):
	// they do not make the same line again until the board settles.
	private HashSet<GameCube> _matchIgnored = new HashSet<GameCube>();
	private bool _settledHandled;
	private float _hintTime;

	/// <summary>
	/// The stage's score so far.
	/// </summary>
	public int Score
	{
		get { return _score; }
	}

	private void AddScore(int points)
	{
		_score += points;
	}

	#region start

	void Start()
	{
		_gameState = GAME_STATE_INIT;
		StageManager.GetInstance().GotoStage(UserManager.GetInstance().Stage);
		StageManager.GetInstance().StartModeGoals();
		CurrentDiamondNum = 0;
		_cubeTypeCount = StageManager.GetInstance().CubeTypeCount;
		if (_cubeTypeCount <= 0)
		{
			_cubeTypeCount = 5;
		}
		actualRow = Mathf.Min(row, 10);
		_score = 0;
		matchCombo = 0;

		_dataGJ = new int[row, colum];
		_cubeDataGJ = new GameObject[row, colum];
		cubesScriptReflection = new GameCube[row, colum];
		cubesTypeReflection = new int[row, colum];
		// The background layers take one row and one column more than the board: the mud, sand and
		// border code accepts row and colum themselves as cells (the edge past the last cell).
		_backgroundBlockGJ = new GameObject[row + 1, colum + 1];
		_backgroundBlockObjsGJ = new GameObject[row + 1, colum + 1];
		_backgroundTileBlockSpriteGJ = new UISprite[row + 1, colum + 1];
		_backgroundFrameBorderBottomGJ = new GameObject[row + 1, colum + 1];
		_backgroundFrameBorderRightGJ = new GameObject[row + 1, colum + 1];
		_backgroundFrameBorderBottomDestroyFlagGJ = new bool[row + 1, colum + 1];
		_backgroundFrameBorderRightDestroyFlagGJ = new bool[row + 1, colum + 1];
		_backgroundFrameSandGJ = new GameObject[row + 1, colum + 1];
		allCubes.Clear();

		BuildBackground();
		BuildCubes();
		_boardBuilt = true;

		InitViewWindow();
		_gamePlaying = true;
		lastMatchTime = System.DateTime.Now;
		_hintTime = Time.time;
		if (GameTopBannerView.GetInstance() != null)
		{
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
		CheckStartupViewWindowMove();
	}

	private GameObject MakeBackgroundSprite(Transform parent, int xCo, int yCo, string spriteName, int depth, Vector3 offset)
	{
		GameObject go = Instantiate(cubeBackgroundPrefab) as GameObject;
		go.transform.parent = parent;
		go.transform.localScale = new Vector3(tileWidth, tileHeight, 1f);
		Vector3 p = GetCubePosition(xCo, yCo);
		go.transform.localPosition = new Vector3(p.x + offset.x, p.y + offset.y, 1f);
		UISprite sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		if (sprite != null)
		{
			sprite.spriteName = spriteName;
			sprite.depth = depth;
		}
		return go;
	}

	/// <summary>
	/// One tile per cell that is not a wall, with the stage's mud, sand and borders on it.
	/// </summary>
	private void BuildBackground()
	{
		StageManager stage = StageManager.GetInstance();
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (stage.BackgroundBlockWall(i, j))
				{
					continue;
				}
				string tileName = stage.BackgroundGolden(i, j) ? "CubeBg4" : ((i + j) % 2 == 0 ? "CubeBg1" : "CubeBg2");
				GameObject tile = MakeBackgroundSprite(_backgroundTilePanel.transform, i, j, tileName, 5, Vector3.zero);
				_backgroundTileBlockSpriteGJ[i, j] = tile.GetComponent(typeof(UISprite)) as UISprite;
				_backgroundBlockObjsGJ[i, j] = tile;

				string mud = null;
				if (stage.BackgroundMud1(i, j)) mud = "CubeMud1";
				else if (stage.BackgroundMud2(i, j)) mud = "CubeMud2";
				else if (stage.BackgroundMud3(i, j)) mud = "CubeMud3";
				else if (stage.BackgroundMud4(i, j)) mud = "CubeMud4";
				if (mud != null)
				{
					_backgroundBlockGJ[i, j] = MakeBackgroundSprite(_backgroundPanel.transform, i, j, mud, 11, Vector3.zero);
				}

				if (stage.BackgroundFrameSand2(i, j))
				{
					_backgroundFrameSandGJ[i, j] = MakeBackgroundSprite(_backgroundPanel.transform, i, j, "CubeSand2", 12, Vector3.zero);
				}
				else if (stage.BackgroundFrameSand1(i, j))
				{
					_backgroundFrameSandGJ[i, j] = MakeBackgroundSprite(_backgroundPanel.transform, i, j, "CubeSand1", 12, Vector3.zero);
				}

				int bottom = stage.BackgroundFrameBorderBottom4(i, j) ? 4 : stage.BackgroundFrameBorderBottom3(i, j) ? 3 : stage.BackgroundFrameBorderBottom2(i, j) ? 2 : stage.BackgroundFrameBorderBottom1(i, j) ? 1 : 0;
				if (bottom > 0)
				{
					_backgroundFrameBorderBottomGJ[i, j] = MakeBackgroundSprite(_backgroundPanel.transform, i, j, "CubeBlockBorder" + bottom + "-A", 13, new Vector3(0f, -tileHeight / 2f, 0f));
				}
				int right = stage.BackgroundFrameBorderRight4(i, j) ? 4 : stage.BackgroundFrameBorderRight3(i, j) ? 3 : stage.BackgroundFrameBorderRight2(i, j) ? 2 : stage.BackgroundFrameBorderRight1(i, j) ? 1 : 0;
				if (right > 0)
				{
					_backgroundFrameBorderRightGJ[i, j] = MakeBackgroundSprite(_backgroundPanel.transform, i, j, "CubeBlockBorder" + right, 13, new Vector3(tileWidth / 2f, 0f, 0f));
				}
			}
		}
	}

	/// <summary>
	/// One cube per cell that can hold one: the stage cell's special cube, or an ordinary cube
	/// coloured at random from the stage's colours so that no line of three is there from the
	/// start, with the cell's layer on it.
	/// </summary>
	private void BuildCubes()
	{
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (IsNoCubeCell(i, j))
				{
					continue;
				}
				BuildStageCube(i, j);
			}
		}
	}

	/// <summary>
	/// A colour that makes no line of three with the two cells below or the two to the left.
	/// </summary>
	private int RandomTypeWithoutLine(int xCo, int yCo)
	{
		int type = Random.Range(1, _cubeTypeCount + 1);
		for (int tries = 0; tries < 20; tries++)
		{
			bool line = (yCo >= 2 && _dataGJ[xCo, yCo - 1] == type && _dataGJ[xCo, yCo - 2] == type)
				|| (xCo >= 2 && _dataGJ[xCo - 1, yCo] == type && _dataGJ[xCo - 2, yCo] == type);
			if (!line)
			{
				break;
			}
			type = type % _cubeTypeCount + 1;
		}
		return type;
	}

	private GameCube SpawnCube(int xCo, int yCo, int fromRow)
	{
		return SpawnCube(xCo, yCo, fromRow, Random.Range(1, _cubeTypeCount + 1));
	}

	/// <summary>
	/// A new cube of the given type that owns (xCo, yCo); it starts at row fromRow of the column
	/// and falls into its cell when that is higher.
	/// </summary>
	private GameCube SpawnCube(int xCo, int yCo, int fromRow, int type)
	{
		GameObject go = Instantiate(cubePrefab) as GameObject;
		go.transform.parent = _gamePanel.transform;
		go.transform.localScale = new Vector3(1f, 1f, 1f);
		go.transform.localPosition = GetCubePosition(fromRow, yCo);
		GameCube cube = go.GetComponent(typeof(GameCube)) as GameCube;
		cube.SetCubeType(type);
		cube.SetGameCoordinate(xCo, yCo);
		SetCell(xCo, yCo, go, type);
		allCubes.Add(go);
		if (fromRow != xCo)
		{
			cube.StartFall();
		}
		return cube;
	}

	#endregion

	#region frame step

	void Update()
	{
		destroyCubeCurrentFrameFlag = false;
		if (_splashTime && Time.time >= _splashEndTime)
		{
			_splashTime = false;
		}
		UpdateShake();
		if (_viewWindowSlipping)
		{
			UpdateViewWindowSlipping();
			return;
		}
		if (!_boardBuilt || !gameInitFinished)
		{
			return;
		}
		if (_gameState == GAME_STATE_INIT)
		{
			_gameState = GAME_STATE_PLAYING;
		}
		destroyingCubesFlag = AnyCubeDestroying();
		if (_gameState != GAME_STATE_PLAYING)
		{
			return;
		}
		if (_swapping)
		{
			UpdateSwap();
			return;
		}
		if (_pendingCheckEmpty)
		{
			_pendingCheckEmptyFrameIndex++;
			if (_pendingCheckEmptyFrameIndex >= PENDING_CHECK_FRAMES)
			{
				_pendingCheckEmpty = false;
				CheckEmptyCubeAll();
			}
		}
		if (_pendingCheckDisappear)
		{
			_pendingCheckDisappearFrameIndex++;
		}
		if (BoardBusy())
		{
			_settledHandled = false;
			return;
		}
		if (HaveFillableGap())
		{
			_settledHandled = false;
			CheckEmptyCubeAll();
			return;
		}
		if (CheckDisappearAll())
		{
			_settledHandled = false;
			return;
		}
		OnBoardSettled();
	}

	private bool AnyCubeDestroying()
	{
		foreach (GameObject go in allCubes)
		{
			GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube != null && cube.IsDestroying())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Something on the board is still under way: cubes moving, falling or being destroyed,
	/// powers, splashes, props, beans, eggs or masks in flight.
	/// </summary>
	private bool BoardBusy()
	{
		if (HaveMovingCubes() || destroyingCubesFlag || Splashing || HavePowerFlying())
		{
			return true;
		}
		if (HavePropsFlying() || HaveBeansFlying() || HaveEggFlying() || HaveMuskMoving() || IsElevatorFlying())
		{
			return true;
		}
		if (_cubeColorChangingNum > 0 || _powerAnimingFlag)
		{
			return true;
		}
		foreach (GameObject go in allCubes)
		{
			GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube != null && (cube.IsMoving() || cube.IsFalling() || cube.IsDestroying() || cube.IsReinitFlying()))
			{
				return true;
			}
		}
		return false;
	}

	private bool HaveFillableGap()
	{
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (_cubeDataGJ[i, j] == null && !IsNoCubeCell(i, j) && (CanFillFromAbove(i, j) || CanSlideInto(i, j)))
				{
					return true;
				}
			}
		}
		return false;
	}

	private bool CanSlideInto(int xCo, int yCo)
	{
		if (xCo + 1 >= row)
		{
			return false;
		}
		for (int sj = yCo - 1; sj <= yCo + 1; sj += 2)
		{
			GameCube cube = GetCubeScriptWithTarget(xCo + 1, sj);
			if (cube != null && !cube.IsFixedCube() && !cube.IsChained() && !cube.Trapped)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The board is still and has no line: the cascade is over. Combos are shown, new power
	/// cubes become live, the window may scroll, the stage may end, and a board with no possible
	/// swap is refilled.
	/// </summary>
	private void OnBoardSettled()
	{
		if (!_settledHandled)
		{
			_settledHandled = true;
			if (matchCombo >= 2)
			{
				ShowComboText();
			}
			matchCombo = 0;
			_matchIgnored.Clear();
			_hitBeside.Clear();
			foreach (GameObject go in allCubes)
			{
				GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
				if (cube == null)
				{
					continue;
				}
				cube.PowerFruitsLiveOneStepFlag = true;
				cube.HaveDestroyed = false;
				cube.HaveDestroyedByPower = false;
			}
			ResetBackgroundBlockFlags();
			CheckTwoLight();
			StepSpreadIceSources();
			if (GameTopBannerView.GetInstance() != null)
			{
				GameTopBannerView.GetInstance().UpdateTargetObj();
			}
			CheckViewWindowMoving();
			if (IsViewWindowMoving())
			{
				_settledHandled = false;
				return;
			}
		}

		if (GatherDiamondsAtBottom() || KeysIntoLocks() || FreeFilledTraps())
		{
			_settledHandled = false;
			return;
		}
		if (HaveGatherBulletFlying())
		{
			return;
		}
		if (_victoryPending || StageModeGoalReached())
		{
			_gameState = GAME_STATE_VICTORY;
			ClearSelection();
			GameVictoryPending();
			return;
		}
		if (_losePending || StageManager.GetInstance().CheckLoseDo())
		{
			// A score stage (mode 1) is won when its moves are used up with the target score
			// reached; a stage of any other mode is won only by its goal.
			int mode = StageManager.GetInstance().StageMode;
			int target = StageManager.GetInstance().TargetScore;
			if (mode == 1 && target > 0 && _score >= target)
			{
				_gameState = GAME_STATE_VICTORY;
				ClearSelection();
				GameVictoryPending();
				return;
			}
			_gameState = GAME_STATE_LOSE;
			ClearSelection();
			GameLosePending();
			return;
		}

		if (_pendingCheckIfCanSwitch)
		{
			_pendingCheckFrameIndex++;
			if (_pendingCheckFrameIndex >= PENDING_CHECK_FRAMES)
			{
				_pendingCheckIfCanSwitch = false;
				_hintValid = false;
				if (!CheckIfCanSwitch())
				{
					ReinitBoard();
					return;
				}
			}
		}

		if (_hintValid && !_hintShown && GameHint.GetInstance() != null && Time.time - _hintTime > HINT_DELAY_SECONDS)
		{
			_hintShown = true;
			ShowHint();
		}
	}

	/// <summary>
	/// No swap can make a line: every ordinary cube takes a new colour, with no line of three,
	/// and flies to its cell again.
	/// </summary>
	private void ReinitBoard()
	{
		_gameReiniting = true;
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (_dataGJ[i, j] > 0 && _dataGJ[i, j] <= _cubeTypeCount)
				{
					_dataGJ[i, j] = 0;
				}
			}
		}
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				GameCube cube = cubesScriptReflection[i, j];
				if (cube == null || cube.GetCubeType() <= 0 || cube.GetCubeType() > _cubeTypeCount || cube.IsNonDraggableCube())
				{
					if (cube != null)
					{
						_dataGJ[i, j] = cube.GetCubeType();
					}
					continue;
				}
				int type = RandomTypeWithoutLine(i, j);
				cube.SetCubeType(type);
				SetCell(i, j, cube.gameObject, type);
				cube.StartReinitFly();
			}
		}
		_gameReiniting = false;
		NotifyPendingCheckIfCanSwitch();
	}

	#endregion

	#region view window slide

	/// <summary>
	/// Slides the panels toward the window's start row, faster as it goes; at the end of the
	/// first slide the board's start-up checks run.
	/// </summary>
	private void UpdateViewWindowSlipping()
	{
		float targetY = -_currentWindowStartRow * tileHeight;
		float y = _gamePanel.transform.localPosition.y;
		float step = viewWindowSpeed * Time.deltaTime;
		viewWindowSpeed += VIEW_WINDOW_MOVE_INIT_SPEED * Time.deltaTime;
		if (Mathf.Abs(targetY - y) <= step)
		{
			y = targetY;
		}
		else
		{
			y += targetY > y ? step : -step;
		}
		SetViewWindowByY(y);
		if (y != targetY)
		{
			return;
		}
		_viewWindowSlipping = false;
		if (!gameInitFinished)
		{
			gameInitFinished = true;
			lastMatchTime = System.DateTime.Now;
			CheckPigDuplicate();
			CheckTwoLight();
			CheckEmptyCubeAll();
			NotifyPendingCheckIfCanSwitch();
		}
		else
		{
			CheckDisappearAll();
		}
	}

	#endregion

	#region touches and the swap

	/// <summary>
	/// A finger went down on a cube: it is the cube a drag starts from.
	/// </summary>
	public void NotifyCubePress(int xCo, int yCo, GameCube cube, Vector3 touchPosition)
	{
		_cubePressed = true;
		_pressX = xCo;
		_pressY = yCo;
		_hintTime = Time.time;
		_hintShown = false;
		if (GameHint.GetInstance() != null)
		{
			GameHint.GetInstance().Hide();
		}
	}

	public void NotifyCubeRelease(int xCo, int yCo)
	{
		_cubePressed = false;
		_clickReleased = true;
	}

	/// <summary>
	/// The finger moved from the pressed cube in a direction (1 up, 2 down, 3 left, 4 right; 0 no
	/// drag): the cube swaps with its neighbour that way.
	/// </summary>
	public void NotifyCubeDragged(int xCo, int yCo, int direction, GameObject cube)
	{
		if (direction <= 0)
		{
			return;
		}
		_clickReleased = false;
		ClearSelection();
		int x2 = xCo, y2 = yCo;
		switch (direction)
		{
			case 1: x2 = xCo + 1; break;
			case 2: x2 = xCo - 1; break;
			case 3: y2 = yCo - 1; break;
			case 4: y2 = yCo + 1; break;
		}
		TrySwap(xCo, yCo, x2, y2);
	}

	/// <summary>
	/// Tap to swap: a tap selects a cube, a tap on a neighbour of the selected cube swaps the two
	/// (and returns true, the touch is used up), a tap elsewhere selects that cube instead.
	/// </summary>
	public bool NotifyClickCube(int xCo, int yCo, GameObject cube)
	{
		if (_cubePressed)
		{
			return false;
		}
		bool tap = _clickReleased;
		_clickReleased = false;
		if (_selectedX >= 0 && IsNeighbour(_selectedX, _selectedY, xCo, yCo))
		{
			int sx = _selectedX, sy = _selectedY;
			ClearSelection();
			return TrySwap(sx, sy, xCo, yCo);
		}
		if (!tap)
		{
			return false;
		}
		if (_selectedX == xCo && _selectedY == yCo)
		{
			ClearSelection();
			return false;
		}
		ClearSelection();
		GameCube script = GetCubeScriptWithTarget(xCo, yCo);
		if (script != null && !script.IsNonDraggableCube())
		{
			_selectedX = xCo;
			_selectedY = yCo;
			script.Selected = true;
		}
		return false;
	}

	private static bool IsNeighbour(int x1, int y1, int x2, int y2)
	{
		return Mathf.Abs(x1 - x2) + Mathf.Abs(y1 - y2) == 1;
	}

	private void ClearSelection()
	{
		if (_selectedX >= 0)
		{
			GameCube selected = GetCubeScriptWithTarget(_selectedX, _selectedY);
			if (selected != null && !selected.IsDestroying())
			{
				selected.Selected = false;
			}
		}
		_selectedX = _selectedY = -1;
	}

	/// <summary>
	/// Starts the swap of two neighbouring cubes when both can move and the board is still.
	/// </summary>
	private bool TrySwap(int x1, int y1, int x2, int y2)
	{
		if (_gameState != GAME_STATE_PLAYING || !_gamePlaying || _swapping)
		{
			return false;
		}
		if (!CanMovingCube(x1, y1) || !CanMovingCube(x2, y2))
		{
			return false;
		}
		if (x1 < _currentWindowStartRow || x1 >= _currentWindowStartRow + 10 || x2 < _currentWindowStartRow || x2 >= _currentWindowStartRow + 10)
		{
			return false;
		}
		if (BoardBusy())
		{
			return false;
		}
		GameCube c1 = cubesScriptReflection[x1, y1];
		GameCube c2 = cubesScriptReflection[x2, y2];
		if (c1.IsNonDraggableCube() || c2.IsNonDraggableCube())
		{
			return false;
		}
		ResetBackgroundBlockFlags();
		_swapping = true;
		_swapBack = false;
		_swapX1 = x1; _swapY1 = y1; _swapX2 = x2; _swapY2 = y2;
		_swapCube1 = c1;
		_swapCube2 = c2;
		c1.SetGameCoordinate(x2, y2);
		c2.SetGameCoordinate(x1, y1);
		c1.StartMoveSwitch();
		c2.StartMoveSwitch();
		_hintValid = false;
		_hintShown = false;
		_hintTime = Time.time;
		lastMatchTime = System.DateTime.Now;
		return true;
	}

	/// <summary>
	/// When both cubes have arrived: a swap that made a line spends a move and the line clears;
	/// one that did not goes back, at no cost.
	/// </summary>
	private void UpdateSwap()
	{
		if (_swapCube1 == null || _swapCube2 == null)
		{
			_swapping = false;
			return;
		}
		if (_swapCube1.IsMoving() || _swapCube2.IsMoving())
		{
			return;
		}
		if (_swapBack)
		{
			_swapping = false;
			NotifyPendingCheckIfCanSwitch();
			return;
		}
		if (HasLineAt(_swapX1, _swapY1) || HasLineAt(_swapX2, _swapY2))
		{
			_swapping = false;
			matchCombo = 0;
			StageManager.GetInstance().AddMoves(-1);
			TickBombCounters();
			StartMoveForSpreadIceSources();
			CheckDisappearAll();
			if (GameTopBannerView.GetInstance() != null)
			{
				GameTopBannerView.GetInstance().UpdateTargetObj();
			}
			return;
		}
		_swapBack = true;
		_swapCube1.SetGameCoordinate(_swapX1, _swapY1);
		_swapCube2.SetGameCoordinate(_swapX2, _swapY2);
		_swapCube1.StartMoveSwitch();
		_swapCube2.StartMoveSwitch();
	}

	#endregion

	#region lines

	/// <summary>
	/// The colour a cell takes part in lines with, or 0: a still cube of an ordinary colour.
	/// </summary>
	private int MatchType(int xCo, int yCo)
	{
		GameCube cube = GetCubeScriptWithTarget(xCo, yCo);
		if (cube == null || _matchIgnored.Contains(cube))
		{
			return 0;
		}
		if (cube.IsMoving() || cube.IsFalling() || cube.IsDestroying() || cube.Trapped)
		{
			return 0;
		}
		int type = _dataGJ[xCo, yCo];
		if (cube.IsBombCube())
		{
			type = BombColour(cube);
		}
		if (type < 1 || type > MAX_MATCH_TYPE)
		{
			return 0;
		}
		return type;
	}

	private bool HasLineAt(int xCo, int yCo)
	{
		int type = MatchType(xCo, yCo);
		if (type <= 0)
		{
			return false;
		}
		int n = 1;
		for (int j = yCo - 1; j >= 0 && MatchType(xCo, j) == type; j--) n++;
		for (int j = yCo + 1; j < colum && MatchType(xCo, j) == type; j++) n++;
		if (n >= 3)
		{
			return true;
		}
		n = 1;
		for (int i = xCo - 1; i >= _currentWindowStartRow && MatchType(i, yCo) == type; i--) n++;
		for (int i = xCo + 1; i < Mathf.Min(row, _currentWindowStartRow + 10) && MatchType(i, yCo) == type; i++) n++;
		return n >= 3;
	}

	/// <summary>
	/// Finds every line of three or more of one colour in the view window and clears it. Four in
	/// a row leave a row power, four in a column a column power, five or more a same-colour power,
	/// and a cube in a row line and a column line at once a bomb. Returns true when a line was
	/// found.
	/// </summary>
	public bool CheckDisappearAll()
	{
		if (_cubeDataGJ == null || !gameInitFinished)
		{
			return false;
		}
		int start = _currentWindowStartRow;
		int top = Mathf.Min(row, _currentWindowStartRow + 10);
		bool[,] inRow = new bool[row, colum];
		bool[,] inColum = new bool[row, colum];
		Dictionary<int, PowerCubeType> powers = new Dictionary<int, PowerCubeType>();
		bool found = false;

		for (int i = start; i < top; i++)
		{
			int j = 0;
			while (j < colum)
			{
				int type = MatchType(i, j);
				int k = j + 1;
				if (type > 0)
				{
					while (k < colum && MatchType(i, k) == type) k++;
					if (k - j >= 3)
					{
						found = true;
						for (int l = j; l < k; l++) inRow[i, l] = true;
						if (k - j >= 4)
						{
							int cell = PickPowerCell(i, j, i, k - 1);
							powers[cell] = k - j >= 5 ? PowerCubeType.SameBlock : PowerCubeType.Row;
						}
					}
				}
				j = k;
			}
		}
		for (int j = 0; j < colum; j++)
		{
			int i = start;
			while (i < top)
			{
				int type = MatchType(i, j);
				int k = i + 1;
				if (type > 0)
				{
					while (k < top && MatchType(k, j) == type) k++;
					if (k - i >= 3)
					{
						found = true;
						for (int l = i; l < k; l++) inColum[l, j] = true;
						if (k - i >= 4)
						{
							int cell = PickPowerCell(i, j, k - 1, j);
							PowerCubeType p = k - i >= 5 ? PowerCubeType.SameBlock : PowerCubeType.Colum;
							if (!powers.ContainsKey(cell) || p == PowerCubeType.SameBlock)
							{
								powers[cell] = p;
							}
						}
					}
				}
				i = k;
			}
		}
		if (!found)
		{
			return false;
		}

		// A cube in a row line and a column line at once becomes a bomb (unless a five is there).
		for (int i = start; i < top; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (inRow[i, j] && inColum[i, j])
				{
					int cell = i * colum + j;
					if (!powers.ContainsKey(cell) || powers[cell] != PowerCubeType.SameBlock)
					{
						powers[cell] = PowerCubeType.Bomb;
					}
				}
			}
		}

		// Where each power's bullet starts, read while the lines are still on the board.
		Dictionary<int, Vector3> powerFrom = new Dictionary<int, Vector3>();
		foreach (KeyValuePair<int, PowerCubeType> power in powers)
		{
			int pi = power.Key / colum, pj = power.Key % colum;
			bool alongRow = power.Value == PowerCubeType.Colum ? false : power.Value == PowerCubeType.Row || power.Value == PowerCubeType.Bomb || inRow[pi, pj];
			powerFrom[power.Key] = LineFarEnd(pi, pj, alongRow ? inRow : inColum, alongRow);
		}

		matchCombo++;
		_hintValid = false;
		_settledHandled = false;
		lastMatchTime = System.DateTime.Now;
		ResetBackgroundBlockFlags();
		MusicManager.GetInstance().PlaySE((int)SoundID.SoundSE_CubeDisappear, 100, 1);

		for (int i = start; i < top; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (!inRow[i, j] && !inColum[i, j])
				{
					continue;
				}
				GameCube cube = cubesScriptReflection[i, j];
				cube.MatchRowFlag = inRow[i, j];
				cube.MatchColumFlag = inColum[i, j];
				int cell = i * colum + j;
				if (powers.ContainsKey(cell) && !cube.IsPowerCube() && !cube.IsChained())
				{
					// The cube stays: a bullet flies to it from the far end of its line and makes it
					// the power cube when it lands. It has taken this step's clear.
					LaunchPowerGenBullet(cube, powers[cell], powerFrom[cell]);
					cube.HaveDestroyed = true;
					AddScore(CUBE_SCORE * Mathf.Max(1, matchCombo));
					_matchIgnored.Add(cube);
					continue;
				}
				if (cube.IsMusked())
				{
					// A cube under musk or spread ice keeps its place: the line takes the layer
					// (spread ice breaks and spreads to another cube).
					cube.DestroyMeMusk();
					_matchIgnored.Add(cube);
					continue;
				}
				cube.DestroyMe(0, true);
				if (!cube.IsDestroying())
				{
					_matchIgnored.Add(cube);
				}
			}
		}
		_swapX1 = _swapY1 = _swapX2 = _swapY2 = -1;
		return true;
	}

	/// <summary>
	/// The position of the end of the line through (xCo, yCo), along its row or its column, that
	/// is farthest from it.
	/// </summary>
	private Vector3 LineFarEnd(int xCo, int yCo, bool[,] inLine, bool alongRow)
	{
		int type = MatchType(xCo, yCo);
		int di = alongRow ? 0 : 1, dj = alongRow ? 1 : 0;
		int low = 0, high = 0;
		while (InBoard(xCo - di * (low + 1), yCo - dj * (low + 1)) && inLine[xCo - di * (low + 1), yCo - dj * (low + 1)] && MatchType(xCo - di * (low + 1), yCo - dj * (low + 1)) == type)
		{
			low++;
		}
		while (InBoard(xCo + di * (high + 1), yCo + dj * (high + 1)) && inLine[xCo + di * (high + 1), yCo + dj * (high + 1)] && MatchType(xCo + di * (high + 1), yCo + dj * (high + 1)) == type)
		{
			high++;
		}
		int n = high >= low ? high : -low;
		return GetCubePosition(xCo + di * n, yCo + dj * n);
	}

	/// <summary>
	/// A power generation bullet on the power panel flies from a line's end to the cube that
	/// keeps the line's power and turns it into that power cube when it lands; the engine counts
	/// it as power flying until then.
	/// </summary>
	private void LaunchPowerGenBullet(GameCube cube, PowerCubeType power, Vector3 from)
	{
		GameObject bullet = Instantiate(cubePowerGenBulletPrefab) as GameObject;
		bullet.transform.parent = _powerPanel.transform;
		bullet.transform.localScale = new Vector3(1f, 1f, 1f);
		bullet.transform.localPosition = new Vector3(from.x, from.y, from.z - 10f);
		CubePowerGenBulletScript script = bullet.GetComponent(typeof(CubePowerGenBulletScript)) as CubePowerGenBulletScript;
		script.TargetCubeScript = cube;
		script.PowerType = (int)power;
	}

	/// <summary>
	/// The cell of a line (from (x1,y1) to (x2,y2)) that keeps the power: a cube the player just
	/// moved into the line, else the second cube of the line. Cells are numbered row * colum +
	/// column.
	/// </summary>
	private int PickPowerCell(int x1, int y1, int x2, int y2)
	{
		int[,] swapped = { { _swapX1, _swapY1 }, { _swapX2, _swapY2 } };
		for (int s = 0; s < 2; s++)
		{
			int sx = swapped[s, 0], sy = swapped[s, 1];
			if (sx >= x1 && sx <= x2 && sy >= y1 && sy <= y2)
			{
				return sx * colum + sy;
			}
		}
		int px = x1 == x2 ? x1 : x1 + 1;
		int py = y1 == y2 ? y1 : y1 + 1;
		return px * colum + py;
	}

	/// <summary>
	/// A pig goal needs its pigs to stay unique per cell: a second pig cube that ended up owning
	/// the same cell as another is removed.
	/// </summary>
	public void CheckPigDuplicate()
	{
		HashSet<GameObject> owners = new HashSet<GameObject>();
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (_cubeDataGJ[i, j] != null)
				{
					owners.Add(_cubeDataGJ[i, j]);
				}
			}
		}
		foreach (GameObject go in allCubes.ToArray())
		{
			GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube != null && cube.IsPigCube() && !owners.Contains(go))
			{
				allCubes.Remove(go);
				cube.DestroyMeIm();
			}
		}
	}

	/// <summary>
	/// Two-light cubes come in pairs; a lone one left on the board is cleared.
	/// </summary>
	public void CheckTwoLight()
	{
		List<GameCube> lights = new List<GameCube>();
		foreach (GameObject go in allCubes)
		{
			GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube != null && cube.IsTwoLightCube())
			{
				lights.Add(cube);
			}
		}
		if (lights.Count == 1)
		{
			lights[0].DestroyMeByPower(false);
		}
	}

	#endregion

	#region end of the stage

	/// <summary>
	/// True once the stage has been won (the victory sequence has started).
	/// </summary>
	public bool StageWon
	{
		get { return _victoryPending; }
	}

	/// <summary>
	/// True once the moves ran out before the goals were reached.
	/// </summary>
	public bool StageLost
	{
		get { return _losePending && !_victoryPending; }
	}

	#endregion
}
