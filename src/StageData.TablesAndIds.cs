/// <summary>
/// The stage tables and the cell ids they are written in. A stage is an int[,] in the form
/// ConvertStage writes: GetStageRow() grid rows (row 0 is the bottom of the board), then three
/// settings rows. The extra layers (arrows, borders, colours, volutions, sand, mud) are grids of the
/// same size; a layer a stage does not use is all zeros.
/// </summary>
public partial class StageData
{
	// Cell ids. Each value is the one the code compares cells with: the literal tests in
	// StageManager*.cs and StageData*.cs, the remapping in ConvertSingle, the padding thresholds
	// in ConvertStage (below 10 two spaces, below 100 one space) and the GameCube comments.
	// 0 is a plain cell, 1 a wall, 2 a golden cell, 3 to 7 chain levels 1 to 5 and 8, 9 the first
	// two mushroom levels; those are compared as literals only.

	// 13 is a blank cell that holds no cube; 14 to 17 are that cell under mud 1 to 4.
	public const int BACKGROUND_BLANK_NO_CUBE = 13;
	public const int BACKGROUND_BLANK_NO_CUBE_MUD_4 = 17;

	// Mud levels 1 to 4, as SetBackgroundMud1 to SetBackgroundMud4 write them.
	public const int BACKGROUND_MUD_1 = 18;
	public const int BACKGROUND_MUD_2 = 19;
	public const int BACKGROUND_MUD_3 = 20;
	public const int BACKGROUND_MUD_4 = 21;

	// Fruits to rescue (gather types 22 and 23) and the three fruit enemies (gather type 24).
	public const int BACKGROUND_BLANK_TRAPPED_FRUIT = 22;
	public const int BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT = 23;
	public const int BACKGROUND_FRUIT_ENEMY_1 = 24;
	public const int BACKGROUND_FRUIT_ENEMY_2 = 25;
	public const int BACKGROUND_FRUIT_ENEMY_3 = 26;

	// The bug, then the bug under mud 1 to 4.
	public const int BACKGROUND_BUG = 27;
	public const int BACKGROUND_BUG_MUD_1 = 28;
	public const int BACKGROUND_BUG_MUD_2 = 29;
	public const int BACKGROUND_BUG_MUD_3 = 30;
	public const int BACKGROUND_BUG_MUD_4 = 31;

	// Eggs 1 to 4 (GetGatherType reports each as BACKGROUND_EGG_4, 35) and flowers 1 to 3 (gather type 38).
	public const int BACKGROUND_EGG_1 = 32;
	public const int BACKGROUND_EGG_2 = 33;
	public const int BACKGROUND_EGG_3 = 34;
	public const int BACKGROUND_EGG_4 = 35;
	public const int BACKGROUND_FLOWER_1 = 36;
	public const int BACKGROUND_FLOWER_2 = 37;
	public const int BACKGROUND_FLOWER_3 = 38;

	// Mushroom levels 3 to 5 follow the literal 8 and 9. BACKGROUND_MUSHROOM_3 is also the
	// two-space padding threshold of ConvertStage.
	public const int BACKGROUND_MUSHROOM_3 = 10;
	public const int BACKGROUND_MUSHROOM_4 = 11;
	public const int BACKGROUND_MUSHROOM_5 = 12;

	// Mushroom m under mud d is 39 + 4*(m-1) + (d-1).
	public const int BACKGROUND_MUSHROOM_1_MUD_1 = 39;
	public const int BACKGROUND_MUSHROOM_1_MUD_2 = 40;
	public const int BACKGROUND_MUSHROOM_1_MUD_3 = 41;
	public const int BACKGROUND_MUSHROOM_1_MUD_4 = 42;
	public const int BACKGROUND_MUSHROOM_2_MUD_1 = 43;
	public const int BACKGROUND_MUSHROOM_2_MUD_2 = 44;
	public const int BACKGROUND_MUSHROOM_2_MUD_3 = 45;
	public const int BACKGROUND_MUSHROOM_2_MUD_4 = 46;
	public const int BACKGROUND_MUSHROOM_3_MUD_1 = 47;
	public const int BACKGROUND_MUSHROOM_3_MUD_2 = 48;
	public const int BACKGROUND_MUSHROOM_3_MUD_3 = 49;
	public const int BACKGROUND_MUSHROOM_3_MUD_4 = 50;
	public const int BACKGROUND_MUSHROOM_4_MUD_1 = 51;
	public const int BACKGROUND_MUSHROOM_4_MUD_2 = 52;
	public const int BACKGROUND_MUSHROOM_4_MUD_3 = 53;
	public const int BACKGROUND_MUSHROOM_4_MUD_4 = 54;
	public const int BACKGROUND_MUSHROOM_5_MUD_1 = 55;
	public const int BACKGROUND_MUSHROOM_5_MUD_2 = 56;
	public const int BACKGROUND_MUSHROOM_5_MUD_3 = 57;
	public const int BACKGROUND_MUSHROOM_5_MUD_4 = 58;

	// The sun (a cell with no cube, like 1), pumpkin levels 1 to 4, the key (also the diamond
	// gather type 64) and the pig (gather type 65).
	public const int BACKGROUND_SUN = 59;
	public const int BACKGROUND_PUMPKIN_1 = 60;
	public const int BACKGROUND_PUMPKIN_2 = 61;
	public const int BACKGROUND_PUMPKIN_3 = 62;
	public const int BACKGROUND_PUMPKIN_4 = 63;
	public const int BACKGROUND_KEY = 64;
	public const int BACKGROUND_PIG = 65;

	// Chain c under mud d is 66 + 4*(c-1) + (d-1).
	public const int BACKGROUND_CHAIN_1_MUD_1 = 66;
	public const int BACKGROUND_CHAIN_1_MUD_2 = 67;
	public const int BACKGROUND_CHAIN_1_MUD_3 = 68;
	public const int BACKGROUND_CHAIN_1_MUD_4 = 69;
	public const int BACKGROUND_CHAIN_2_MUD_1 = 70;
	public const int BACKGROUND_CHAIN_2_MUD_2 = 71;
	public const int BACKGROUND_CHAIN_2_MUD_3 = 72;
	public const int BACKGROUND_CHAIN_2_MUD_4 = 73;
	public const int BACKGROUND_CHAIN_3_MUD_1 = 74;
	public const int BACKGROUND_CHAIN_3_MUD_2 = 75;
	public const int BACKGROUND_CHAIN_3_MUD_3 = 76;
	public const int BACKGROUND_CHAIN_3_MUD_4 = 77;
	public const int BACKGROUND_CHAIN_4_MUD_1 = 78;
	public const int BACKGROUND_CHAIN_4_MUD_2 = 79;
	public const int BACKGROUND_CHAIN_4_MUD_3 = 80;
	public const int BACKGROUND_CHAIN_4_MUD_4 = 81;
	public const int BACKGROUND_CHAIN_5_MUD_1 = 82;
	public const int BACKGROUND_CHAIN_5_MUD_2 = 83;
	public const int BACKGROUND_CHAIN_5_MUD_3 = 84;
	public const int BACKGROUND_CHAIN_5_MUD_4 = 85;

	// Honey (gather type 86), honey pots, cloud chains, keys in cloud chains and cloud walls
	// (gather type 96). Cloud wall w under mud d starts at 99; BACKGROUND_CLOUD_WALL_1_MUD_2 is the
	// one-space padding threshold of ConvertStage.
	public const int BACKGROUND_HONEY = 86;
	public const int BACKGROUND_HONEY_POT_1 = 87;
	public const int BACKGROUND_HONEY_POT_2 = 88;
	public const int BACKGROUND_HONEY_POT_3 = 89;
	public const int BACKGROUND_CLOUD_CHAIN_1 = 90;
	public const int BACKGROUND_CLOUD_CHAIN_2 = 91;
	public const int BACKGROUND_CLOUD_CHAIN_3 = 92;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_1 = 93;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_2 = 94;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_3 = 95;
	public const int BACKGROUND_CLOUD_WALL_1 = 96;
	public const int BACKGROUND_CLOUD_WALL_2 = 97;
	public const int BACKGROUND_CLOUD_WALL_3 = 98;
	public const int BACKGROUND_CLOUD_WALL_1_MUD_2 = 100;

	// Bombs with counters take 111 to 210 (four bands of 25). From 212 every id up to
	// BACKGROUND_BOMB_MAX_CHAIN_5 is a chained item: bug chains 212 to 216, then one block of 77
	// per chain level from 217 (three bomb bands of 25, the single bomb-5 id, one more id); chain
	// 5's block ends with the Bomb5Chain5 id 600 and the max-bomb id 601. ConvertSingle's "200 + BOMB_5_CHAIN_5" gives
	// the hole ids from 800, and its "+ 280" sends 600 to 650 to the case ids 880 to 930.
	public const int BACKGROUND_BUG_CHAIN_1 = 212;
	public const int BACKGROUND_BOMB_5_CHAIN_5 = 600;
	public const int BACKGROUND_BOMB_MAX_CHAIN_5 = 601;

	// Musk 1 to 3 and the double musk (gather types 602 to 605), then each under mud 1 to 4 from 607.
	public const int BACKGROUND_MUSK_1 = 602;
	public const int BACKGROUND_MUSK_2 = 603;
	public const int BACKGROUND_MUSK_3 = 604;
	public const int BACKGROUND_D_MUSK = 605;
	public const int BACKGROUND_MUSK_1_MUD_1 = 607;
	public const int BACKGROUND_MUSK_1_MUD_2 = 608;
	public const int BACKGROUND_MUSK_1_MUD_3 = 609;
	public const int BACKGROUND_MUSK_1_MUD_4 = 610;
	public const int BACKGROUND_MUSK_2_MUD_1 = 611;
	public const int BACKGROUND_MUSK_2_MUD_2 = 612;
	public const int BACKGROUND_MUSK_2_MUD_3 = 613;
	public const int BACKGROUND_MUSK_2_MUD_4 = 614;
	public const int BACKGROUND_MUSK_3_MUD_1 = 615;
	public const int BACKGROUND_MUSK_3_MUD_2 = 616;
	public const int BACKGROUND_MUSK_3_MUD_3 = 617;
	public const int BACKGROUND_MUSK_3_MUD_4 = 618;
	public const int BACKGROUND_D_MUSK_MUD_1 = 619;
	public const int BACKGROUND_D_MUSK_MUD_2 = 620;
	public const int BACKGROUND_D_MUSK_MUD_3 = 621;
	public const int BACKGROUND_D_MUSK_MUD_4 = 622;

	// Fruit enemies, cloud chains and keys in cloud chains, each under mud 1 to 4.
	public const int BACKGROUND_FRUIT_ENEMY_1_MUD_1 = 623;
	public const int BACKGROUND_FRUIT_ENEMY_1_MUD_2 = 624;
	public const int BACKGROUND_FRUIT_ENEMY_1_MUD_3 = 625;
	public const int BACKGROUND_FRUIT_ENEMY_1_MUD_4 = 626;
	public const int BACKGROUND_FRUIT_ENEMY_2_MUD_1 = 627;
	public const int BACKGROUND_FRUIT_ENEMY_2_MUD_2 = 628;
	public const int BACKGROUND_FRUIT_ENEMY_2_MUD_3 = 629;
	public const int BACKGROUND_FRUIT_ENEMY_2_MUD_4 = 630;
	public const int BACKGROUND_FRUIT_ENEMY_3_MUD_1 = 631;
	public const int BACKGROUND_FRUIT_ENEMY_3_MUD_2 = 632;
	public const int BACKGROUND_FRUIT_ENEMY_3_MUD_3 = 633;
	public const int BACKGROUND_FRUIT_ENEMY_3_MUD_4 = 634;
	public const int BACKGROUND_CLOUD_CHAIN_1_MUD_1 = 635;
	public const int BACKGROUND_CLOUD_CHAIN_1_MUD_2 = 636;
	public const int BACKGROUND_CLOUD_CHAIN_1_MUD_3 = 637;
	public const int BACKGROUND_CLOUD_CHAIN_1_MUD_4 = 638;
	public const int BACKGROUND_CLOUD_CHAIN_2_MUD_1 = 639;
	public const int BACKGROUND_CLOUD_CHAIN_2_MUD_2 = 640;
	public const int BACKGROUND_CLOUD_CHAIN_2_MUD_3 = 641;
	public const int BACKGROUND_CLOUD_CHAIN_2_MUD_4 = 642;
	public const int BACKGROUND_CLOUD_CHAIN_3_MUD_1 = 643;
	public const int BACKGROUND_CLOUD_CHAIN_3_MUD_2 = 644;
	public const int BACKGROUND_CLOUD_CHAIN_3_MUD_3 = 645;
	public const int BACKGROUND_CLOUD_CHAIN_3_MUD_4 = 646;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_1 = 647;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_2 = 648;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_3 = 649;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_4 = 650;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_1 = 651;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_2 = 652;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_3 = 653;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_4 = 654;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_1 = 655;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_2 = 656;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_3 = 657;
	public const int BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_4 = 658;

	// The chained target cube that GetChainedTarget counts beside chain levels 3 to 7.
	public const int BACKGROUND_TARGET_CHAIN = 659;

	// Foam a_b is 666 + 6*(a-1) + (b-1), so 6_5 and 6_6 are 700 and 701 as in GameCube; the
	// fixed foam is 702 to 707. The plain (Normal) foam lies outside the coloured range, at 780 to 785.
	public const int BACKGROUND_FOAMBLOCK_1_1 = 666;
	public const int BACKGROUND_FOAMBLOCK_1_2 = 667;
	public const int BACKGROUND_FOAMBLOCK_1_3 = 668;
	public const int BACKGROUND_FOAMBLOCK_1_4 = 669;
	public const int BACKGROUND_FOAMBLOCK_1_5 = 670;
	public const int BACKGROUND_FOAMBLOCK_1_6 = 671;
	public const int BACKGROUND_FOAMBLOCK_2_1 = 672;
	public const int BACKGROUND_FOAMBLOCK_2_2 = 673;
	public const int BACKGROUND_FOAMBLOCK_2_3 = 674;
	public const int BACKGROUND_FOAMBLOCK_2_4 = 675;
	public const int BACKGROUND_FOAMBLOCK_2_5 = 676;
	public const int BACKGROUND_FOAMBLOCK_2_6 = 677;
	public const int BACKGROUND_FOAMBLOCK_3_1 = 678;
	public const int BACKGROUND_FOAMBLOCK_3_2 = 679;
	public const int BACKGROUND_FOAMBLOCK_3_3 = 680;
	public const int BACKGROUND_FOAMBLOCK_3_4 = 681;
	public const int BACKGROUND_FOAMBLOCK_3_5 = 682;
	public const int BACKGROUND_FOAMBLOCK_3_6 = 683;
	public const int BACKGROUND_FOAMBLOCK_4_1 = 684;
	public const int BACKGROUND_FOAMBLOCK_4_2 = 685;
	public const int BACKGROUND_FOAMBLOCK_4_3 = 686;
	public const int BACKGROUND_FOAMBLOCK_4_4 = 687;
	public const int BACKGROUND_FOAMBLOCK_4_5 = 688;
	public const int BACKGROUND_FOAMBLOCK_4_6 = 689;
	public const int BACKGROUND_FOAMBLOCK_5_1 = 690;
	public const int BACKGROUND_FOAMBLOCK_5_2 = 691;
	public const int BACKGROUND_FOAMBLOCK_5_3 = 692;
	public const int BACKGROUND_FOAMBLOCK_5_4 = 693;
	public const int BACKGROUND_FOAMBLOCK_5_5 = 694;
	public const int BACKGROUND_FOAMBLOCK_5_6 = 695;
	public const int BACKGROUND_FOAMBLOCK_6_1 = 696;
	public const int BACKGROUND_FOAMBLOCK_6_2 = 697;
	public const int BACKGROUND_FOAMBLOCK_6_3 = 698;
	public const int BACKGROUND_FOAMBLOCK_6_4 = 699;
	public const int BACKGROUND_FOAMBLOCK_6_5 = 700;
	public const int BACKGROUND_FOAMBLOCK_6_6 = 701;
	public const int BACKGROUND_FOAMBLOCK_FIX_1 = 702;
	public const int BACKGROUND_FOAMBLOCK_FIX_2 = 703;
	public const int BACKGROUND_FOAMBLOCK_FIX_3 = 704;
	public const int BACKGROUND_FOAMBLOCK_FIX_4 = 705;
	public const int BACKGROUND_FOAMBLOCK_FIX_5 = 706;
	public const int BACKGROUND_FOAMBLOCK_FIX_6 = 707;
	public const int BACKGROUND_FOAMBLOCK_Normal_1 = 780;
	public const int BACKGROUND_FOAMBLOCK_Normal_2 = 781;
	public const int BACKGROUND_FOAMBLOCK_Normal_3 = 782;
	public const int BACKGROUND_FOAMBLOCK_Normal_4 = 783;
	public const int BACKGROUND_FOAMBLOCK_Normal_5 = 784;
	public const int BACKGROUND_FOAMBLOCK_Normal_6 = 785;

	// The washer and soap (714, 715), candy boxes 717 to 720 and candy pots 721 to 744 (pot p at
	// level l is 721 + 4*(p-1) + (l-1)), the ball (745, also the ball birth flag), the UFO (750
	// turns into 751), the windmill (759, the red one 790), the eggy pot (764) and the spread ice
	// (gather type 787).
	public const int BACKGROUND_WASHER = 714;
	public const int BACKGROUND_SOAP = 715;
	public const int BACKGROUND_CANDY_BOX_1 = 717;
	public const int BACKGROUND_CANDY_BOX_2 = 718;
	public const int BACKGROUND_CANDY_BOX_3 = 719;
	public const int BACKGROUND_CANDY_BOX_4 = 720;
	public const int BACKGROUND_CANDY_POT_1_1 = 721;
	public const int BACKGROUND_CANDY_POT_6_4 = 744;
	public const int BACKGROUND_BALL = 745;
	public const int BACKGROUND_UFO_1 = 750;
	public const int BACKGROUND_UFO_2 = 751;
	public const int BACKGROUND_WINDMILL = 759;
	public const int BACKGROUND_WINDMILL_5 = 790;
	public const int BACKGROUND_EGGY_POT = 764;
	public const int BACKGROUND_SPREAD_ICE = 787;

	// The chain lock (gather type 866) and its key (867), the black hole (gather type 868) that
	// turns into 869 when filled, its nine picture cells and the golden cell goal (879).
	public const int BACKGROUND_CHAIN_LOCK = 866;
	public const int BACKGROUND_CHAIN_KEY = 867;
	public const int BACKGROUND_BLACK_HOLE = 868;
	public const int BACKGROUND_BLACK_HOLE_CLOSE = 869;
	public const int BACKGROUND_BLACK_HOLE_1 = 870;
	public const int BACKGROUND_BLACK_HOLE_2 = 871;
	public const int BACKGROUND_BLACK_HOLE_3 = 872;
	public const int BACKGROUND_BLACK_HOLE_4 = 873;
	public const int BACKGROUND_BLACK_HOLE_5 = 874;
	public const int BACKGROUND_BLACK_HOLE_6 = 875;
	public const int BACKGROUND_BLACK_HOLE_7 = 876;
	public const int BACKGROUND_BLACK_HOLE_8 = 877;
	public const int BACKGROUND_BLACK_HOLE_9 = 878;
	public const int BACKGROUND_GOLDEN = 879;

	// White mines cycle 931, 932, 933; the drifting bottle is 960.
	public const int BACKGROUND_WHITE_MINE_1 = 931;
	public const int BACKGROUND_WHITE_MINE_2 = 932;
	public const int BACKGROUND_WHITE_MINE_3 = 933;
	public const int BACKGROUND_DRIFTING_BOTTLE = 960;

	// Sand in the sand layer: 665 is thick sand, which a hit turns into 664 (gather type 664).
	public const int FRAME_SAND_1 = 664;
	public const int FRAME_SAND_2 = 665;

	private static StageData _instance;

	public static StageData GetInstance()
	{
		if (_instance == null)
		{
			_instance = new StageData();
		}
		return _instance;
	}

	// The grid of the stage last asked for (GetStageData, the converters), with its layers.
	private int[,] _dataGJ;
	private int[,] _dataArrowGJ;
	private int[,] _dataBorderGJ;
	private int[,] _dataColorGJ;
	private int[,] _dataVolutionGJ;
	private int[,] _dataSandGJ;
	private int[,] _dataMudGJ;

	/// <summary>
	/// Returns the table of stage `stage` and makes its layers the current ones, sized like its
	/// grid. A stage number outside 1 to MapPanel.STAGE_NUM has no table and gives null, which
	/// GetStageData reports as a stage with no grid.
	/// </summary>
	private int[,] GetStageDataArray(int stage)
	{
		int[,] data;
		switch (stage)
		{
		case 1:
			data = stage1Data;
			break;
		case 2:
			data = stage2Data;
			break;
		case 3:
			data = stage3Data;
			break;
		case 4:
			data = stage4Data;
			break;
		case 5:
			data = stage5Data;
			break;
		case 6:
			data = stage6Data;
			break;
		case 7:
			data = stage7Data;
			break;
		case 8:
			data = stage8Data;
			break;
		case 9:
			data = stage9Data;
			break;
		case 10:
			data = stage10Data;
			break;
		case 11:
			data = stage11Data;
			break;
		case 12:
			data = stage12Data;
			break;
		case 13:
			data = stage13Data;
			break;
		case 14:
			data = stage14Data;
			break;
		case 15:
			data = stage15Data;
			break;
		case 16:
			data = stage16Data;
			break;
		case 17:
			data = stage17Data;
			break;
		case 18:
			data = stage18Data;
			break;
		case 19:
			data = stage19Data;
			break;
		case 20:
			data = stage20Data;
			break;
		default:
			return null;
		}
		// Each layer starts all zeros; SetStageLayers fills the ones a stage uses.
		int rows = data.GetLength(0) - 3;
		int colums = data.GetLength(1);
		_dataArrowGJ = new int[rows, colums];
		_dataBorderGJ = new int[rows, colums];
		_dataColorGJ = new int[rows, colums];
		_dataVolutionGJ = new int[rows, colums];
		_dataSandGJ = new int[rows, colums];
		_dataMudGJ = new int[rows, colums];
		SetStageLayers(stage);
		return data;
	}
}
