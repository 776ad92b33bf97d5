using UnityEngine;

/// <summary>
/// The cube's set-up, its state properties, the type checks of the cube families and the
/// selection highlight.
/// </summary>
public partial class GameCube : MonoBehaviour
{
	void Awake()
	{
		CacheBackgroundSprite();
	}

	void Start()
	{
		CacheBackgroundSprite();
		// A cube that has not arrived anywhere yet takes its own cell as the last one.
		if(_lastCOX < 0 || _lastCOY < 0)
		{
			_lastCOX = gridX;
			_lastCOY = gridY;
		}
		EnsureDecorations();
	}

	/// <summary>
	/// Finds the "Background" child's sprite once and keeps its rest rotation.
	/// </summary>
	private void CacheBackgroundSprite()
	{
		if(_cubeBackgroundSprite != null)
		{
			return;
		}
		Transform background = transform.Find("Background");
		if(background == null)
		{
			return;
		}
		_cubeBackgroundSprite = background.GetComponent(typeof(UISprite)) as UISprite;
		if(_cubeBackgroundSprite != null)
		{
			origRotation = _cubeBackgroundSprite.transform.localRotation;
		}
	}

	// ---------------------------------------------------------------- state properties

	/// <summary>
	/// The egg that other egg cubes fly into while it grows; shared by all cubes.
	/// </summary>
	public static GameCube LastEggScript
	{
		get{ return _lastEggScript; }
		set{ _lastEggScript = value; }
	}

	/// <summary>
	/// Setting false also drops the selection highlight, setting true shows it.
	/// </summary>
	public bool Selected
	{
		get{ return _selected; }
		set
		{
			_selected = value;
			if(!value && _selectedType != CubeSelectedType.NULL)
			{
				SetSelectedType(CubeSelectedType.NULL);
			}
			else if(value && _selectedType == CubeSelectedType.NULL)
			{
				SetSelectedType(CubeSelectedType.SELECT);
			}
		}
	}

	public bool Focus
	{
		get{ return _focus; }
		set{ _focus = value; }
	}

	/// <summary>
	/// Set while the cube is part of a matched row of three or more.
	/// </summary>
	public bool MatchRowFlag
	{
		get{ return _matchRowFlag; }
		set{ _matchRowFlag = value; }
	}

	/// <summary>
	/// Set while the cube is part of a matched column of three or more.
	/// </summary>
	public bool MatchColumFlag
	{
		get{ return _matchColumFlag; }
		set{ _matchColumFlag = value; }
	}

	/// <summary>
	/// How many fruits the cube yields. Raising it plays the output-increase jump; the number is
	/// shown on an "OutputNum" label child when the cube has one and the number is above 1.
	/// </summary>
	public int OutputNum
	{
		get{ return _outputNum; }
		set
		{
			int old = _outputNum;
			_outputNum = value;
			if(_outputNum > old)
			{
				SniffOutputIncrease();
				GameEngine.GetInstance().ShowOutputNumIncreaseEffect(this);
			}
			UILabel label = GetOutputNumLabel();
			if(label != null)
			{
				label.text = _outputNum.ToString();
				label.alpha = _outputNum > 1 ? 1 : 0;
			}
		}
	}

	public void HideOutputNum()
	{
		UILabel label = GetOutputNumLabel();
		if(label != null)
		{
			label.alpha = 0;
		}
	}

	private UILabel GetOutputNumLabel()
	{
		Transform t = transform.Find("OutputNum");
		if(t == null)
		{
			return null;
		}
		return t.GetComponent(typeof(UILabel)) as UILabel;
	}

	public bool Trapped
	{
		get{ return _trapped; }
		set{ _trapped = value; }
	}

	public int TrappedType
	{
		get{ return _trappedType; }
		set{ _trappedType = value; }
	}

	/// <summary>
	/// Hits a trapped cube has taken. Reaching TargetTrappedCredit fills the trap once (until
	/// TrappedRefill) and refreshes the banner targets.
	/// </summary>
	public int TrappedCredit
	{
		get{ return _trappedCredit; }
		set
		{
			_trappedCredit = value;
			if(_trapped && !_trappedFill && _targetTrappedCredit > 0 && _trappedCredit >= _targetTrappedCredit)
			{
				_trappedFill = true;
				if(_trappedFillSprite != null)
				{
					_trappedFillSprite.alpha = 1;
				}
				GameTopBannerView.GetInstance().UpdateTargetObj();
			}
		}
	}

	public int SpiderLife
	{
		get{ return _spiderLife; }
		set{ _spiderLife = value; }
	}

	public int SpiderMaxLife
	{
		get{ return _spiderMaxLive; }
		set{ _spiderMaxLive = value; }
	}

	public bool SpiderDestroyed
	{
		get{ return _spiderDestroyed; }
		set{ _spiderDestroyed = value; }
	}

	public int BearMaxLevel
	{
		get{ return _bearMaxLevel; }
	}

	/// <summary>
	/// The light cube's level: 0 off, 1 half lit, 2 lit.
	/// </summary>
	public int CubeLightLevel
	{
		get{ return _cubeLightLevel; }
		set{ _cubeLightLevel = value; }
	}

	public bool FireTargetted
	{
		get{ return _fireTargetted; }
		set{ _fireTargetted = value; }
	}

	public bool DartsTargetted
	{
		get{ return _dartsTargetted; }
		set{ _dartsTargetted = value; }
	}

	public bool CrossBowTargetted
	{
		get{ return _crossBowTargetted; }
		set{ _crossBowTargetted = value; }
	}

	/// <summary>
	/// Set while a piggy bullet is flying to this cube.
	/// </summary>
	public bool PiggyTarget
	{
		get{ return _piggyTarget; }
		set{ _piggyTarget = value; }
	}

	/// <summary>
	/// The base (bottom-left) cell of the 2x2 pan this cell belongs to: the top cell's base is
	/// one row down, the right cell's one column left, the top-right cell's both.
	/// </summary>
	public GameCube PanBaseCube
	{
		get
		{
			int baseX = gridX;
			int baseY = gridY;
			if(IsPanTopCube())
			{
				baseX = gridX - 1;
			}
			else if(IsPanRightCube())
			{
				baseY = gridY - 1;
			}
			else if(IsPanTopRightCube())
			{
				baseX = gridX - 1;
				baseY = gridY - 1;
			}
			GameCube baseCube = GameEngine.GetInstance().GetCubeScriptWithTarget(baseX, baseY);
			if(baseCube == null)
			{
				return this;
			}
			return baseCube;
		}
	}

	public int GetPanOfCubeType()
	{
		return _typeGJ;
	}

	public int GetCubeRandomIndex()
	{
		return _cubeRandomIndex;
	}

	// ---------------------------------------------------------------- type changes

	/// <summary>
	/// Gives the cube a new type and the picture of that type.
	/// </summary>
	public void ChangeCubeType(int type)
	{
		_typeGJ = type;
		CacheBackgroundSprite();
		SetCubeType(_typeGJ, false);
		EnsureDecorations();
	}

	// Jewels sent flying into this hole or case so far, and how many the hole took when the first
	// one was sent.
	private int _holeJewelsSent;
	private int _holeJewelsLimit;
	private int _caseJewelsSent;

	/// <summary>
	/// A jewel of colour type was cleared beside this hole: true (and the jewel counts as sent)
	/// when the hole takes it. A black hole takes any jewel (colours 1 to 7, eggs 32 and 33), a
	/// hole of colour n only colour n, and only as many as its size.
	/// </summary>
	public bool TakeHoleJewel(int type)
	{
		if(!_blackHole)
		{
			return false;
		}
		bool fits = _holeType < 0
			? (type >= CUBE_CANDY_1 && type <= CUBE_CANDY_7) || type == CUBE_EGG_1 || type == CUBE_EGG_2
			: type == _holeType;
		if(!fits)
		{
			return false;
		}
		if(_holeJewelsSent == 0)
		{
			_holeJewelsLimit = _blackHoleSize;
		}
		if(_holeJewelsSent >= _holeJewelsLimit)
		{
			return false;
		}
		_holeJewelsSent++;
		return true;
	}

	/// <summary>
	/// A jewel of colour type was cleared beside this case: true (and the jewel counts as sent)
	/// when it is of the case's colour and the case still has room.
	/// </summary>
	public bool TakeCaseJewel(int type)
	{
		if(!_case || type != _caseCubeType || _caseJewelsSent >= _caseTargetCredit)
		{
			return false;
		}
		_caseJewelsSent++;
		return true;
	}

	/// <summary>
	/// One jewel has landed in the case. The counter shows what is left; when nothing is left
	/// the case shows its full picture and the banner targets are refreshed.
	/// </summary>
	public void CaseAddJewel()
	{
		_caseCredit++;
		int left = _caseTargetCredit - _caseCredit;
		if(left > 0)
		{
			if(_caseNumSprite != null)
			{
				_caseNumSprite.spriteName = "+" + left.ToString();
			}
			return;
		}
		if(_caseNumSprite != null)
		{
			_caseNumSprite.alpha = 0;
		}
		switch(_typeGJ)
		{
		case CUBE_CASE_JEWEL_1:
			SetCubeType(CUBE_CASE_JEWEL_01, false);
			break;
		case CUBE_CASE_JEWEL_2:
			SetCubeType(CUBE_CASE_JEWEL_02, false);
			break;
		case CUBE_CASE_JEWEL_4:
			SetCubeType(CUBE_CASE_JEWEL_04, false);
			break;
		case CUBE_CASE_JEWEL_5:
			SetCubeType(CUBE_CASE_JEWEL_05, false);
			break;
		case CUBE_CASE_JEWEL_6:
			SetCubeType(CUBE_CASE_JEWEL_06, false);
			break;
		default:
			SetCubeType(CUBE_CASE_JEWEL_0, false);
			break;
		}
		// A full case counts for the case goal (880).
		StageManager.GetInstance().AddGatherTypeN(CUBE_CASE_JEWEL_0, 1);
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}

	// ---------------------------------------------------------------- selection highlight

	/// <summary>
	/// Shows the hint on this cube: the picture nudges toward the neighbour it should be swapped
	/// with (1 left, 2 right, 3 up, 4 down), HINT_SNIFF_TIMES times.
	/// </summary>
	public void HintWithDirection(int direction)
	{
		ShowHintSniff(direction, HINT_SNIFF_TIMES);
	}

	/// <summary>
	/// NULL puts the background back to its size, SELECT draws it a little larger and DRAG lets
	/// UpdateDragHighlightScale pulse it.
	/// </summary>
	public void SetSelectedType(CubeSelectedType type)
	{
		if(_selectedType == type)
		{
			return;
		}
		CacheBackgroundSprite();
		if(_cubeBackgroundSprite == null)
		{
			_selectedType = type;
			return;
		}
		if(_selectedType == CubeSelectedType.NULL)
		{
			_selectedOrigScale = _cubeBackgroundSprite.transform.localScale;
		}
		_selectedType = type;
		_dragHighlightFrameIndex = 0;
		switch(type)
		{
		case CubeSelectedType.NULL:
			_cubeBackgroundSprite.transform.localScale = _selectedOrigScale;
			break;
		case CubeSelectedType.SELECT:
			_cubeBackgroundSprite.transform.localScale = new Vector3(_selectedOrigScale.x * SELECTED_SCALE, _selectedOrigScale.y * SELECTED_SCALE, _selectedOrigScale.z);
			break;
		case CubeSelectedType.DRAG:
			_cubeBackgroundSprite.transform.localScale = _selectedOrigScale;
			break;
		}
	}

	public CubeSelectedType GetSelectedType()
	{
		return _selectedType;
	}

	/// <summary>
	/// While dragged, the background grows by DRAG_HIGHLIGHT_SCALE_STEP a frame for
	/// DRAG_HIGHLIGHT_HALF_FRAMES frames and shrinks back over as many.
	/// </summary>
	public void UpdateDragHighlightScale()
	{
		if(_selectedType != CubeSelectedType.DRAG || _cubeBackgroundSprite == null)
		{
			return;
		}
		_dragHighlightFrameIndex++;
		int phase = _dragHighlightFrameIndex % (DRAG_HIGHLIGHT_HALF_FRAMES * 2);
		int steps = phase < DRAG_HIGHLIGHT_HALF_FRAMES ? phase : DRAG_HIGHLIGHT_HALF_FRAMES * 2 - phase;
		float scale = 1.0f + steps * DRAG_HIGHLIGHT_SCALE_STEP;
		_cubeBackgroundSprite.transform.localScale = new Vector3(_selectedOrigScale.x * scale, _selectedOrigScale.y * scale, _selectedOrigScale.z);
	}

	/// <summary>
	/// The eggy pot shows how full it is: "CubeEggyPot" at level 1, "CubeEggyPot_N" above.
	/// </summary>
	public void UpdateEggyPotAnim()
	{
		if(!IsEggyPotCube() || _cubeBackgroundSprite == null)
		{
			return;
		}
		string spriteName = _eggyPotLevel <= 1 ? "CubeEggyPot" : "CubeEggyPot_" + _eggyPotLevel;
		if(_cubeBackgroundSprite.spriteName != spriteName)
		{
			_cubeBackgroundSprite.spriteName = spriteName;
		}
	}

	// ---------------------------------------------------------------- type checks

	/// <summary>
	/// The plain jewels, CUBE_CANDY_1 to CUBE_CANDY_7.
	/// </summary>
	private bool IsNormalFruit()
	{
		return _typeGJ >= CUBE_CANDY_1 && _typeGJ <= CUBE_CANDY_7;
	}

	public bool IsBugCube()
	{
		return _typeGJ == CUBE_BUG;
	}

	public bool IsDiamondCube()
	{
		return _typeGJ == CUBE_LOCK;
	}

	/// <summary>
	/// A diamond at the bottom waits its frames before it leaves for the goal.
	/// </summary>
	public bool IsDiamondGatherPending()
	{
		return _pendingDiamondGather;
	}

	public bool IsBlackHole()
	{
		return _blackHole;
	}

	public bool IsCaseCube()
	{
		if(_case)
		{
			return true;
		}
		switch(_typeGJ)
		{
		case CUBE_CASE_JEWEL_0:
		case CUBE_CASE_JEWEL_1:
		case CUBE_CASE_JEWEL_01:
		case CUBE_CASE_JEWEL_2:
		case CUBE_CASE_JEWEL_02:
		case CUBE_CASE_JEWEL_4:
		case CUBE_CASE_JEWEL_04:
		case CUBE_CASE_JEWEL_5:
		case CUBE_CASE_JEWEL_05:
		case CUBE_CASE_JEWEL_6:
		case CUBE_CASE_JEWEL_06:
			return true;
		}
		return false;
	}

	public bool IsMushroomCube()
	{
		return _typeGJ >= CUBE_MUSHROOM_1 && _typeGJ <= CUBE_MUSHROOM_5;
	}
	public bool IsMushroom1()
	{
		return _typeGJ == CUBE_MUSHROOM_1;
	}
	public bool IsMushroom2()
	{
		return _typeGJ == CUBE_MUSHROOM_2;
	}
	public bool IsMushroom3()
	{
		return _typeGJ == CUBE_MUSHROOM_3;
	}
	public bool IsMushroom4()
	{
		return _typeGJ == CUBE_MUSHROOM_4;
	}
	public bool IsMushroom5()
	{
		return _typeGJ == CUBE_MUSHROOM_5;
	}

	/// <summary>
	/// Coloured foam (colour 1-6, level 1-6) and plain foam (levels 1-6).
	/// </summary>
	public bool IsFoamCube()
	{
		return (_typeGJ >= CUBE_FOAM_1_1 && _typeGJ <= CUBE_FOAM_6_6) || IsFoamCubeNormal();
	}

	public bool IsFoamCubeNormal()
	{
		return _typeGJ >= CUBE_FOAM_NORMAL1 && _typeGJ <= CUBE_FOAM_NORMAL6;
	}

	/// <summary>
	/// Foam of colour c: CUBE_FOAM_c_1 to CUBE_FOAM_c_6.
	/// </summary>
	private bool IsFoamCubeOfColour(int c)
	{
		int first = CUBE_FOAM_1_1 + 6 * (c - 1);
		return _typeGJ >= first && _typeGJ < first + 6;
	}
	public bool IsFoamCube1()
	{
		return IsFoamCubeOfColour(1);
	}
	public bool IsFoamCube2()
	{
		return IsFoamCubeOfColour(2);
	}
	public bool IsFoamCube3()
	{
		return IsFoamCubeOfColour(3);
	}
	public bool IsFoamCube4()
	{
		return IsFoamCubeOfColour(4);
	}
	public bool IsFoamCube5()
	{
		return IsFoamCubeOfColour(5);
	}
	public bool IsFoamCube6()
	{
		return IsFoamCubeOfColour(6);
	}

	/// <summary>
	/// Foam at level l, of any colour or plain: CUBE_FOAM_c_l or CUBE_FOAM_NORMALl.
	/// </summary>
	private bool IsFoamCubeOfLevel(int l)
	{
		if(_typeGJ >= CUBE_FOAM_1_1 && _typeGJ <= CUBE_FOAM_6_6)
		{
			return (_typeGJ - CUBE_FOAM_1_1) % 6 == l - 1;
		}
		return _typeGJ == CUBE_FOAM_NORMAL1 + (l - 1);
	}
	public bool IsFoamCubeLevel1()
	{
		return IsFoamCubeOfLevel(1);
	}
	public bool IsFoamCubeLevel2()
	{
		return IsFoamCubeOfLevel(2);
	}
	public bool IsFoamCubeLevel3()
	{
		return IsFoamCubeOfLevel(3);
	}
	public bool IsFoamCubeLevel4()
	{
		return IsFoamCubeOfLevel(4);
	}
	public bool IsFoamCubeLevel5()
	{
		return IsFoamCubeOfLevel(5);
	}
	public bool IsFoamCubeLevel6()
	{
		return IsFoamCubeOfLevel(6);
	}

	/// <summary>
	/// The fixed foam kinds, 702 to 713.
	/// </summary>
	public bool IsFoamCubeFix()
	{
		return _typeGJ >= CUBE_FOAM_FIX1 && _typeGJ <= CUBE_FOAM_FIX2_6;
	}

	public bool IsHatCube()
	{
		return _typeGJ >= CUBE_HATS && _typeGJ <= CUBE_HATS6;
	}
	public bool IsHatCubeNormal()
	{
		return _typeGJ == CUBE_HATS;
	}
	public bool IsHatCube1()
	{
		return _typeGJ == CUBE_HATS1;
	}
	public bool IsHatCube2()
	{
		return _typeGJ == CUBE_HATS2;
	}
	public bool IsHatCube3()
	{
		return _typeGJ == CUBE_HATS3;
	}
	public bool IsHatCube4()
	{
		return _typeGJ == CUBE_HATS4;
	}
	public bool IsHatCube5()
	{
		return _typeGJ == CUBE_HATS5;
	}
	public bool IsHatCube6()
	{
		return _typeGJ == CUBE_HATS6;
	}

	public bool IsWhiteMineCube()
	{
		return _typeGJ == CUBE_MINE1 || _typeGJ == CUBE_MINE2 || _typeGJ == CUBE_MINE3;
	}
	public bool IsWhiteMineCube1()
	{
		return _typeGJ == CUBE_MINE1;
	}
	public bool IsWhiteMineCube2()
	{
		return _typeGJ == CUBE_MINE2;
	}
	public bool IsWhiteMineCube3()
	{
		return _typeGJ == CUBE_MINE3;
	}

	/// <summary>
	/// Cubes that stay in their cell: they neither fall nor swap.
	/// </summary>
	public bool IsFixedCube()
	{
		return IsBowlingCubeAll() || IsPanCubeAll() || IsBearCubeAll()
			|| IsBlackHole() || IsCaseCube()
			|| IsFoamCubeFix() || IsCloudWallCube()
			|| IsWindmillCube() || IsWasherCube() || IsEggyPotCube() || IsBallSpotCube()
			|| IsCandyPotCube() || IsFireCube() || IsSpreadIceSourceCube()
			|| IsWhiteMineCube() || IsTwoLightCube();
	}

	/// <summary>
	/// Cubes a drag cannot swap: the fixed ones, covered ones (chain, musk) and the obstacles
	/// that only break from matches next to them.
	/// </summary>
	public bool IsNonDraggableCube()
	{
		return IsFixedCube() || IsChained() || IsMusked()
			|| IsMushroomCube() || IsFoamCube() || IsHatCube()
			|| IsHoneyPotCube() || IsCandyBoxCube();
	}

	/// <summary>
	/// Cubes a press does nothing on (see OnPress) besides the non-draggable ones.
	/// </summary>
	public bool IsNonClickableCube()
	{
		return IsNonDraggableCube() || IsPigCube() || IsWhiteMineCube();
	}

	/// <summary>
	/// A booster (hammer, drill, bomb) cannot be used on a hole, a case, a diamond or a key, nor
	/// on a cube already moving or going away.
	/// </summary>
	public bool IsNonBoosterCanUse()
	{
		return IsBlackHole() || IsCaseCube() || IsDiamondCube() || IsKeyCube()
			|| _pendingDestroy || _destroying || _moving;
	}

	/// <summary>
	/// True unless the cube is a free plain jewel that is not going away: the cubes that
	/// bullets, darts, beans and the other random effects pick as targets.
	/// </summary>
	public bool IsNonNormalTargetCube()
	{
		if(!IsNormalFruit())
		{
			return true;
		}
		if(IsChained() || IsMusked() || IsPowerCube() || _trapped)
		{
			return true;
		}
		if(_pendingDestroy || _destroying)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Mud is thrown under plain jewels only, power jewels included.
	/// </summary>
	public bool IsNonMudTargetCube()
	{
		return !IsNormalFruit() || IsChained() || IsMusked() || _pendingDestroy || _destroying;
	}

	/// <summary>
	/// Fire takes plain jewels that no fire is already flying to.
	/// </summary>
	public bool IsNonFireTargetCube()
	{
		return IsNonNormalTargetCube() || _fireTargetted;
	}

	public bool IsNonBossTargetCube()
	{
		return IsNonNormalTargetCube();
	}

	public bool IsNonPigTargetCube()
	{
		return IsNonNormalTargetCube();
	}

	/// <summary>
	/// Only jewels (plain or power) clear the mud under them when they go; obstacles leave it.
	/// </summary>
	public bool IsNonCanDestroyMudCube()
	{
		return !IsNormalFruit() && !IsPowerCube();
	}

	/// <summary>
	/// The colour mask is drawn over plain jewels of colours 1 to 6 only.
	/// </summary>
	public bool IsNonNormalMuskCube()
	{
		return _typeGJ < CUBE_CANDY_1 || _typeGJ > CUBE_CANDY_6 || IsPowerCube() || _pendingDestroy;
	}

	/// <summary>
	/// Only a free plain jewel turns into a mushroom.
	/// </summary>
	public bool IsNonCanChangeToMushroom()
	{
		return !IsNormalFruit() || IsChained() || IsMusked() || IsPowerCube() || _trapped
			|| _pendingDestroy || _destroying;
	}
}
