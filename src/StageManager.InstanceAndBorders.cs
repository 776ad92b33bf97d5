using UnityEngine;

public partial class StageManager
{
	// Preference keys of the stage records. The lock, score and star keys take the stage number
	// after them (a lock of 1 keeps the stage shut, 0 opens it); the highest-stage and first-launch
	// keys are used as they are.
	public const string LOCK_RECORD_PREFIX = "StageLock_";
	public const string SCORE_RECORD_PREFIX = "StageScore_";
	public const string STAR_RECORD_PREFIX = "StageStar_";
	public const string HIGHEST_STAGE_RECORD_PREFIX = "HighestStage";
	public const string FIRST_LAUNCH_RECORD_PREFIX = "FirstLaunch";

	// The boss mode. It is also the id (StageData.BACKGROUND_BLANK_NO_CUBE) that marks a boss stage
	// in column 0 of the first settings row, and a cell with that id holds no cube.
	public const int STAGE_MODE_BOSS = 13;

	/// <summary>
	/// Cell ids of the later obstacle families, in the same id space as StageData's BACKGROUND_*
	/// ids and the cube types (the gather type of a family is the id of its first cell).
	/// </summary>
	public enum Background_Type
	{
		// Blank cells with no cube under mud 1 to 4 (StageData's 14 to 17).
		BLANK_NOCUBE1 = 14,
		BLANK_NOCUBE2 = 15,
		BLANK_NOCUBE3 = 16,
		BLANK_NOCUBE4 = 17,

		// Candy boxes, then the candy pots: pot p at level l is 721 + 4*(p-1) + (l-1), so CANDIES_POT_1 to
		// CANDIES_POT_19 are pots 1_1 to 5_3 and the range runs on through 5_4 and 6_1 to 6_4.
		CANDIES_BOX_1 = 717,
		CANDIES_BOX_2 = 718,
		CANDIES_BOX_3 = 719,
		CANDIES_BOX_4 = 720,
		CANDIES_POT_1 = 721,
		CANDIES_POT_2 = 722,
		CANDIES_POT_3 = 723,
		CANDIES_POT_4 = 724,
		CANDIES_POT_5 = 725,
		CANDIES_POT_6 = 726,
		CANDIES_POT_7 = 727,
		CANDIES_POT_8 = 728,
		CANDIES_POT_9 = 729,
		CANDIES_POT_10 = 730,
		CANDIES_POT_11 = 731,
		CANDIES_POT_12 = 732,
		CANDIES_POT_13 = 733,
		CANDIES_POT_14 = 734,
		CANDIES_POT_15 = 735,
		CANDIES_POT_16 = 736,
		CANDIES_POT_17 = 737,
		CANDIES_POT_18 = 738,
		CANDIES_POT_19 = 739,
		CANDIES_POT_5_4 = 740,
		CANDIES_POT_6_1 = 741,
		CANDIES_POT_6_2 = 742,
		CANDIES_POT_6_3 = 743,
		CANDIES_POT_6_4 = 744,

		// The ball and its spot, the piggy bank (747 to 749), the UFO (750 turns into 751), the hats (the
		// plain one is the gather type 752), the windmill, the chicken eggs (760 to 762, gather type 763),
		// the egg pot, then bowling, pan and bear in the order base, top, right, top-right, and the
		// three teddies.
		BALL_1 = 745,
		BALL_SPOT = 746,
		PIGGY_BROKEN_1 = 747,
		PIGGY_BROKEN_2 = 748,
		PIGGY_BROKEN_3 = 749,
		UFO_CRASH_1 = 750,
		UFO_CRASH_2 = 751,
		HAT_NORMAL = 752,
		HAT_YELLOW = 753,
		HAT_GREEN = 754,
		HAT_PINK = 755,
		HAT_MINT = 756,
		HAT_PURPLE = 757,
		HAT_BLUE = 758,
		WINDMILL_1 = 759,
		CHICKEN1_1 = 760,
		CHICKEN1_2 = 761,
		CHICKEN1_3 = 762,
		CHICKEN1_4 = 763,
		POT_MBG = 764,
		BOWLING_1 = 765,
		BOWLING_2 = 766,
		BOWLING_3 = 767,
		BOWLING_4 = 768,
		PAN_1 = 769,
		PAN_2 = 770,
		PAN_3 = 771,
		PAN_4 = 772,
		BEAR_1 = 773,
		BEAR_2 = 774,
		BEAR_3 = 775,
		BEAR_4 = 776,
		TEDDY_20 = 777,
		TEDDY_30 = 778,
		TEDDY_40 = 779,

		// Spread ice (gather type 787) and the red windmill.
		SPREAD_ICE = 787,
		WINDMILL_MBG = 790,

		// Six hole groups of 11 ids from 800: the group's base cell (the cube there is the open hole, 800,
		// 811, ... 855, filled one above), then its nine picture cells.
		AROUND_WALL = 800,
		HOLE_1_1 = 802,
		HOLE_1_2 = 803,
		HOLE_1_3 = 804,
		HOLE_1_4 = 805,
		HOLE_1_5 = 806,
		HOLE_1_6 = 807,
		HOLE_1_7 = 808,
		HOLE_1_8 = 809,
		HOLE_1_9 = 810,
		HOLE_2_BASE = 811,
		HOLE_2_1 = 813,
		HOLE_2_2 = 814,
		HOLE_2_3 = 815,
		HOLE_2_4 = 816,
		HOLE_2_5 = 817,
		HOLE_2_6 = 818,
		HOLE_2_7 = 819,
		HOLE_2_8 = 820,
		HOLE_2_9 = 821,
		HOLE_3_BASE1 = 822,
		HOLE_3_1 = 824,
		HOLE_3_2 = 825,
		HOLE_3_3 = 826,
		HOLE_3_4 = 827,
		HOLE_3_5 = 828,
		HOLE_3_6 = 829,
		HOLE_3_7 = 830,
		HOLE_3_8 = 831,
		HOLE_3_9 = 832,
		HOLE_4_BASE = 833,
		HOLE_4_1 = 835,
		HOLE_4_2 = 836,
		HOLE_4_3 = 837,
		HOLE_4_4 = 838,
		HOLE_4_5 = 839,
		HOLE_4_6 = 840,
		HOLE_4_7 = 841,
		HOLE_4_8 = 842,
		HOLE_4_9 = 843,
		HOLE_5_BASE = 844,
		HOLE_5_1 = 846,
		HOLE_5_2 = 847,
		HOLE_5_3 = 848,
		HOLE_5_4 = 849,
		HOLE_5_5 = 850,
		HOLE_5_6 = 851,
		HOLE_5_7 = 852,
		HOLE_5_8 = 853,
		HOLE_5_9 = 854,
		HOLE_6_BASE = 855,
		HOLE_6_1 = 857,
		HOLE_6_2 = 858,
		HOLE_6_3 = 859,
		HOLE_6_4 = 860,
		HOLE_6_5 = 861,
		HOLE_6_6 = 862,
		HOLE_6_7 = 863,
		HOLE_6_8 = 864,
		HOLE_6_9 = 865,

		// The chain lock and its key, the black hole funnel (868; filled 869) and its nine picture cells.
		LOCK_CHAIN = 866,
		KEY_CHAIN = 867,
		CAMP_FUNNEL = 868,
		BLACKHOLE_IMAGE_1 = 870,
		BLACKHOLE_IMAGE_2 = 871,
		BLACKHOLE_IMAGE_3 = 872,
		BLACKHOLE_IMAGE_4 = 873,
		BLACKHOLE_IMAGE_5 = 874,
		BLACKHOLE_IMAGE_6 = 875,
		BLACKHOLE_IMAGE_7 = 876,
		BLACKHOLE_IMAGE_8 = 877,
		BLACKHOLE_IMAGE_9 = 878,

		// Cases in five blocks of ten from 881: blocks for cube types 1, 2, 4, 5 and 6.
		CASE_1 = 881,
		CASE_2 = 882,
		CASE_3 = 883,
		CASE_4 = 884,
		CASE_5 = 885,
		CASE_6 = 886,
		CASE_7 = 887,
		CASE_8 = 888,
		CASE_9 = 889,
		CASE_10 = 890,
		CASE_11 = 891,
		CASE_12 = 892,
		CASE_13 = 893,
		CASE_14 = 894,
		CASE_15 = 895,
		CASE_16 = 896,
		CASE_17 = 897,
		CASE_18 = 898,
		CASE_19 = 899,
		CASE_20 = 900,
		CASE_21 = 901,
		CASE_22 = 902,
		CASE_23 = 903,
		CASE_24 = 904,
		CASE_25 = 905,
		CASE_26 = 906,
		CASE_27 = 907,
		CASE_28 = 908,
		CASE_29 = 909,
		CASE_30 = 910,
		CASE_31 = 911,
		CASE_32 = 912,
		CASE_33 = 913,
		CASE_34 = 914,
		CASE_35 = 915,
		CASE_36 = 916,
		CASE_37 = 917,
		CASE_38 = 918,
		CASE_39 = 919,
		CASE_40 = 920,
		CASE_41 = 921,
		CASE_42 = 922,
		CASE_43 = 923,
		CASE_44 = 924,
		CASE_45 = 925,
		CASE_46 = 926,
		CASE_47 = 927,
		CASE_48 = 928,
		CASE_49 = 929,
		CASE_50 = 930,

		// White mines cycle 931 to 933, fires cycle 934 to 937.
		WHITE_MINE_1 = 931,
		WHITE_MINE_2 = 932,
		WHITE_MINE_3 = 933,
		FIRE_1 = 934,
		FIRE_2 = 935,
		FIRE_3 = 936,
		FIRE_4 = 937
	}

	// The largest grid a stage may have. The loaded stage is copied into arrays of this size, of
	// which row and colum cover the stage.
	private const int MAX_ROW = 40;
	private const int MAX_COLUM = 12;

	private static StageManager _instance;

	public static StageManager GetInstance()
	{
		if (_instance == null)
		{
			_instance = new StageManager();
		}
		return _instance;
	}

	private StageManager()
	{
		_stageAsData = new int[MAX_ROW, MAX_COLUM];
		_stageAsDataArrow = new int[MAX_ROW, MAX_COLUM];
		_stageAsDataBorder = new int[MAX_ROW, MAX_COLUM];
		_stageAsDataColor = new int[MAX_ROW, MAX_COLUM];
		_stageAsDataVolution = new int[MAX_ROW, MAX_COLUM];
		_stageAsDataSand = new int[MAX_ROW, MAX_COLUM];
		_stageAsDataMud = new int[MAX_ROW, MAX_COLUM];
	}

	private int _currentStage;
	// The loaded stage's grid and layers, changed as the board's cells change.
	private int[,] _stageAsData;
	private int[,] _stageAsDataArrow;
	private int[,] _stageAsDataBorder;
	private int[,] _stageAsDataColor;
	private int[,] _stageAsDataVolution;
	private int[,] _stageAsDataSand;
	private int[,] _stageAsDataMud;
	private int row;
	private int colum;
	// The count of jewel cells that StageData.GetStageData returns.
	private int wallNum;
	private bool checkLoseFlag;

	private int _stageMode;
	private int _stageMoves;
	private int _stageOrigMoves;
	private int _cubeTypeCount;
	private int _targetScore;
	private int _fullScore;

	// Gather goals (mode 3): what has been gathered in each of the four slots, its target, and
	// whether the slot is in play.
	private int _gatherNum1;
	private int _gatherNum2;
	private int _gatherNum3;
	private int _gatherNum4;
	private int _gatherTarget1;
	private int _gatherTarget2;
	private int _gatherTarget3;
	private int _gatherTarget4;
	private bool _gatherTarget1Enabled;
	private bool _gatherTarget2Enabled;
	private bool _gatherTarget3Enabled;
	private bool _gatherTarget4Enabled;

	private int _targetEnemyNum;
	private int _rescueNum;
	private int _targetRescueNum;
	private int _rescueCredit1;
	private int _rescueCredit2;
	private int _rescueCredit3;
	private int _rescueCredit4;
	private int _pigNum;
	private int _targetPigNum;
	private int _bossCubeNum;
	private int _bossTarget;
	private int _bossCubeType1;
	private int _bossCubeType2;
	private int _bossCubeType3;
	private int _diamondNum;
	private int _targetDiamondNum;
	private int _targetMushroomNum;
	private int _eggNum;
	private int _targetEggNum;
	private int _flowerNum;
	private int _targetFlowerNum;

	// Colour sequence (mode 9). StageData.GetColorSeq fills _colorSeq from the second settings row.
	public int[] _colorSeq = new int[7];
	private int[] _colorSeqCubeType = new int[7];
	private int _colorSeqCount;
	private int _targetColorSeqCount;

	public int StageMode
	{
		get { return _stageMode; }
	}

	public int StageMoves
	{
		get { return _stageMoves; }
	}

	/// <summary>
	/// Spends moves (n below zero) or gives them (n above zero) during play.
	/// </summary>
	public void AddMoves(int n)
	{
		_stageMoves += n;
	}

	public int TargetScore
	{
		get { return _targetScore; }
	}

	public int CubeTypeCount
	{
		get { return _cubeTypeCount; }
	}

	public int BossTarget
	{
		get { return _bossTarget; }
	}

	/// <summary>
	/// The enemies still on the board.
	/// </summary>
	public int EnemyNum
	{
		get { return GameEngine.GetInstance().GetCurrentEnemyNum(); }
	}

	public int TargetEnemyNum
	{
		get { return _targetEnemyNum; }
	}

	/// <summary>
	/// The highest stage the player has passed, from the saved records (0 before any).
	/// </summary>
	public static int HighestStage
	{
		get { return PlayerPrefs.GetInt(HIGHEST_STAGE_RECORD_PREFIX, 0); }
	}

	/// <summary>
	/// True when the board has a cell that needs a cube but that no cube can reach. Cubes come in
	/// at the top of each column (the highest cell with only walls above it) and fall down, straight
	/// or sliding down-left or down-right, so a cell is reached from a reached cell above it or
	/// diagonally above it. Row 0 is the bottom.
	/// </summary>
	public bool CheckHaveIslandBlock()
	{
		bool[,] reached = new bool[row, colum];
		for (int r = row - 1; r >= 0; r--)
		{
			for (int c = 0; c < colum; c++)
			{
				if (BackgroundWallSingle(r, c))
				{
					continue;
				}
				bool top = true;
				for (int k = r + 1; k < row; k++)
				{
					if (!BackgroundWallSingle(k, c))
					{
						top = false;
						break;
					}
				}
				reached[r, c] = top
					|| reached[r + 1, c]
					|| (c > 0 && reached[r + 1, c - 1])
					|| (c < colum - 1 && reached[r + 1, c + 1]);
				if (!reached[r, c])
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Whether type can be a goal type: an empty slot (0 or below), a cube colour 1 to 7, or one of the
	/// gather types the goal counters know.
	/// </summary>
	public bool IsValidTarget(int type)
	{
		if (type <= 7)
		{
			return true;
		}
		switch (type)
		{
		case 8:		// mushroom
		case 18:	// mud
		case 22:	// trapped fruit
		case 23:	// fruit trapped in mud
		case 24:	// enemies
		case 25:
		case 26:
		case 32:	// eggs
		case 33:
		case 34:
		case 35:
		case 38:	// flower
		case 64:	// diamond
		case 65:	// pig
		case 86:	// honey
		case 96:	// cloud wall
		case 602:	// musk
		case 603:
		case 604:
		case 605:
		case 606:	// chain
		case 663:	// 5-power super block
		case 664:	// sand
		case 666:	// foam
		case 702:	// fixed foam
		case 716:	// candy
		case 745:	// ball
		case 747:	// piggy
		case 751:	// UFO
		case 752:	// hat
		case 759:	// windmill
		case 763:	// eggy
		case 765:	// bowling
		case 769:	// pan
		case 773:	// bear
		case 786:	// bomb 5
		case 787:	// spread ice
		case 866:	// chain lock
		case 868:	// black hole
		case 879:	// golden cells
		case 880:	// case
		case 948:	// two light
		case 956:	// ice heart
		case 957:
		case 958:
		case 960:	// drifting bottle
			return true;
		}
		return false;
	}

	// Borders in the border layer: the ones digit of a cell is the level (0 to 4) of the border on
	// its bottom edge, the tens digit the level of the border on its right edge. The Set forms
	// change one digit and keep the other. Cells off the board have no border and are not set.

	private int BorderBottomLevel(int x, int y)
	{
		if (x < 0 || x >= row || y < 0 || y >= colum)
		{
			return -1;
		}
		return _stageAsDataBorder[x, y] % 10;
	}

	private int BorderRightLevel(int x, int y)
	{
		if (x < 0 || x >= row || y < 0 || y >= colum)
		{
			return -1;
		}
		return _stageAsDataBorder[x, y] / 10 % 10;
	}

	private void SetBorderBottomLevel(int x, int y, int level)
	{
		if (x < 0 || x >= row || y < 0 || y >= colum)
		{
			return;
		}
		_stageAsDataBorder[x, y] = BorderRightLevel(x, y) * 10 + level;
	}

	private void SetBorderRightLevel(int x, int y, int level)
	{
		if (x < 0 || x >= row || y < 0 || y >= colum)
		{
			return;
		}
		_stageAsDataBorder[x, y] = level * 10 + BorderBottomLevel(x, y);
	}

	public bool BackgroundFrameBorderBottom1(int x, int y)
	{
		return BorderBottomLevel(x, y) == 1;
	}

	public bool BackgroundFrameBorderBottom2(int x, int y)
	{
		return BorderBottomLevel(x, y) == 2;
	}

	public bool BackgroundFrameBorderBottom3(int x, int y)
	{
		return BorderBottomLevel(x, y) == 3;
	}

	public bool BackgroundFrameBorderBottom4(int x, int y)
	{
		return BorderBottomLevel(x, y) == 4;
	}

	public void SetBackgroundFrameBorderBottom0(int x, int y)
	{
		SetBorderBottomLevel(x, y, 0);
	}

	public void SetBackgroundFrameBorderBottom1(int x, int y)
	{
		SetBorderBottomLevel(x, y, 1);
	}

	public void SetBackgroundFrameBorderBottom2(int x, int y)
	{
		SetBorderBottomLevel(x, y, 2);
	}

	public void SetBackgroundFrameBorderBottom3(int x, int y)
	{
		SetBorderBottomLevel(x, y, 3);
	}

	public bool BackgroundFrameBorderRight1(int x, int y)
	{
		return BorderRightLevel(x, y) == 1;
	}

	public bool BackgroundFrameBorderRight2(int x, int y)
	{
		return BorderRightLevel(x, y) == 2;
	}

	public bool BackgroundFrameBorderRight3(int x, int y)
	{
		return BorderRightLevel(x, y) == 3;
	}

	public bool BackgroundFrameBorderRight4(int x, int y)
	{
		return BorderRightLevel(x, y) == 4;
	}

	public void SetBackgroundFrameBorderRight0(int x, int y)
	{
		SetBorderRightLevel(x, y, 0);
	}

	public void SetBackgroundFrameBorderRight1(int x, int y)
	{
		SetBorderRightLevel(x, y, 1);
	}

	public void SetBackgroundFrameBorderRight2(int x, int y)
	{
		SetBorderRightLevel(x, y, 2);
	}

	public void SetBackgroundFrameBorderRight3(int x, int y)
	{
		SetBorderRightLevel(x, y, 3);
	}

	// Sand in the sand layer: StageData.FRAME_SAND_2 is thick sand, a hit turns it into
	// FRAME_SAND_1, and the next clears it to 0.

	public bool BackgroundFrameSand1(int x, int y)
	{
		if (x < 0 || x >= row || y < 0 || y >= colum)
		{
			return false;
		}
		return _stageAsDataSand[x, y] == StageData.FRAME_SAND_1;
	}

	public bool BackgroundFrameSand2(int x, int y)
	{
		if (x < 0 || x >= row || y < 0 || y >= colum)
		{
			return false;
		}
		return _stageAsDataSand[x, y] == StageData.FRAME_SAND_2;
	}

	public bool BackgroundFrameSandAll(int x, int y)
	{
		return BackgroundFrameSand1(x, y) || BackgroundFrameSand2(x, y);
	}

	public void SetBackgroundFrameSand0(int x, int y)
	{
		if (x < 0 || x >= row || y < 0 || y >= colum)
		{
			return;
		}
		_stageAsDataSand[x, y] = 0;
	}

	public void SetBackgroundFrameSand1(int x, int y)
	{
		if (x < 0 || x >= row || y < 0 || y >= colum)
		{
			return;
		}
		_stageAsDataSand[x, y] = StageData.FRAME_SAND_1;
	}
}
