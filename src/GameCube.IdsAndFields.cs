/*
 * Holds the numeric ids a cube can take and the per-cube state that the other parts of the partial
 * GameCube class read and write. A cube's id lives in _typeGJ, and many obstacle ids are laid out
 * by formula, so a colour, level or size can be worked out from the number. Several fields are
 * filled lazily by EnsureDecorations, which builds a decoration only while its field is still
 * null. That null test is what makes each decoration get built once per cube. Origin positions and
 * rotations are recorded when a decoration is made, so later animations can return the sprite to
 * where it started.
 */
using UnityEngine;

/// <summary>
/// Cube ids (_typeGJ). A cube takes the id of the stage cell it stands for (StageData
/// BACKGROUND_*), so the two id sets agree where they meet:
///   1-7 normal jewels (CUBE_CANDY_1..7, 7 the white jewel); 8-12 mushroom levels 1-5;
///   24-26 fruit enemies; 27 bug; 32-35 eggs; 36-38 flowers; 60-63 pumpkin stages; 64 the
///   diamond (gather type 64); 65 pig; 87-89 honey pots; 96-98 cloud walls;
///   111/136/161/186 bombs; 666 + 6*(colour-1) + (level-1) coloured foam (6_5, 6_6 = 700, 701);
///   702-707 fixed foam, 708-713 fixed foam 2; 714 washer; 715 soap; 717-720 candy boxes;
///   721 + 4*(pot-1) + (level-1) candy pots; 745 ball; 746 ball spot; 747-749 piggy;
///   750-751 UFO; 752 hat, 753-758 hats 1-6; 759 windmill (790 the second one); 760-762 eggy;
///   764 eggy pot; 765-768 bowling (static) 2x2, 769-772 pan 2x2, 773-776 bear 2x2;
///   780-785 plain foam levels 1-6; 800 + 11*(n-1) hole n, +1 when filled; 867 chain key;
///   868/869 black hole open/filled; 880-922 cases (colour c at 880 + 10*(c-1) + 1, full + 1);
///   931-933 white mine; 934-937 fire holder; 947 light; 949 sail boat; 950 darts;
///   951/952 crossbow; 953 carriage; 954 spread ice source; 956-958 ice hearts; 959 axe;
///   960 drifting bottle; 963-965 snow monster.
/// </summary>
public partial class GameCube : MonoBehaviour
{
	/// <summary>
	/// The seven plain colours run from 1 with no gaps, so colour c has id c.
	/// </summary>
	public const int CUBE_CANDY_1 = 1;
	public const int CUBE_CANDY_2 = 2;
	public const int CUBE_CANDY_3 = 3;
	public const int CUBE_CANDY_4 = 4;
	public const int CUBE_CANDY_5 = 5;
	public const int CUBE_CANDY_6 = 6;
	public const int CUBE_CANDY_7 = 7;

	/// <summary>
	/// Mushroom level n is 7 + n; for example, level 3 is 10.
	/// </summary>
	public const int CUBE_MUSHROOM_1 = 8;
	public const int CUBE_MUSHROOM_2 = 9;
	public const int CUBE_MUSHROOM_3 = 10;
	public const int CUBE_MUSHROOM_4 = 11;
	public const int CUBE_MUSHROOM_5 = 12;

	public const int CUBE_ENEMY_1 = 24;
	public const int CUBE_ENEMY_2 = 25;
	public const int CUBE_ENEMY_3 = 26;
	public const int CUBE_BUG = 27;

	public const int CUBE_EGG_1 = 32;
	public const int CUBE_EGG_2 = 33;
	public const int CUBE_EGG_3 = 34;
	public const int CUBE_EGG_4 = 35;

	public const int CUBE_FLOWER_1 = 36;
	public const int CUBE_FLOWER_2 = 37;
	public const int CUBE_FLOWER_3 = 38;

	/// <summary>
	/// Four pumpkin stages on consecutive ids, 60 to 63.
	/// </summary>
	public const int CUBE_PUMPKIN_1 = 60;
	public const int CUBE_PUMPKIN_2 = 61;
	public const int CUBE_PUMPKIN_3 = 62;
	public const int CUBE_PUMPKIN_4 = 63;

	// The diamond: drawn as "CubeDiamond", gathered by DiamondGather (type 64).
	public const int CUBE_LOCK = 64;
	/// <summary>
	/// The pig takes the id right after the diamond.
	/// </summary>
	public const int CUBE_PIG = 65;

	/// <summary>
	/// These pot ids are cube ids. Chain kind 6 (honey) counts in the separate chainType numbers.
	/// </summary>
	public const int CUBE_HONEY_POT_1 = 87;
	public const int CUBE_HONEY_POT_2 = 88;
	public const int CUBE_HONEY_POT_3 = 89;

	/// <summary>
	/// Cloud walls are cube ids 96 to 98. The clouds in chainType are kinds 7 to 9, a different
	/// number set.
	/// </summary>
	public const int CUBE_CLOUD_WALL_1 = 96;
	public const int CUBE_CLOUD_WALL_2 = 97;
	public const int CUBE_CLOUD_WALL_3 = 98;

	/// <summary>
	/// The four bomb ids are 25 apart, and the fourth one is named _5.
	/// </summary>
	public const int CUBE_BOMB = 111;
	public const int CUBE_BOMB_2 = 136;
	public const int CUBE_BOMB_3 = 161;
	public const int CUBE_BOMB_5 = 186;

	/// <summary>
	/// Coloured foam id = 666 + 6*(colour-1) + (level-1). For example, colour 3 at level 2 is 666 +
	/// 12 + 1 = 679, which is CUBE_FOAM_3_2. The block ends at 701 for colour 6 at level 6.
	/// </summary>
	public const int CUBE_FOAM_1_1 = 666;
	public const int CUBE_FOAM_1_2 = 667;
	public const int CUBE_FOAM_1_3 = 668;
	public const int CUBE_FOAM_1_4 = 669;
	public const int CUBE_FOAM_1_5 = 670;
	public const int CUBE_FOAM_1_6 = 671;
	public const int CUBE_FOAM_2_1 = 672;
	public const int CUBE_FOAM_2_2 = 673;
	public const int CUBE_FOAM_2_3 = 674;
	public const int CUBE_FOAM_2_4 = 675;
	public const int CUBE_FOAM_2_5 = 676;
	public const int CUBE_FOAM_2_6 = 677;
	public const int CUBE_FOAM_3_1 = 678;
	public const int CUBE_FOAM_3_2 = 679;
	public const int CUBE_FOAM_3_3 = 680;
	public const int CUBE_FOAM_3_4 = 681;
	public const int CUBE_FOAM_3_5 = 682;
	public const int CUBE_FOAM_3_6 = 683;
	public const int CUBE_FOAM_4_1 = 684;
	public const int CUBE_FOAM_4_2 = 685;
	public const int CUBE_FOAM_4_3 = 686;
	public const int CUBE_FOAM_4_4 = 687;
	public const int CUBE_FOAM_4_5 = 688;
	public const int CUBE_FOAM_4_6 = 689;
	public const int CUBE_FOAM_5_1 = 690;
	public const int CUBE_FOAM_5_2 = 691;
	public const int CUBE_FOAM_5_3 = 692;
	public const int CUBE_FOAM_5_4 = 693;
	public const int CUBE_FOAM_5_5 = 694;
	public const int CUBE_FOAM_5_6 = 695;
	public const int CUBE_FOAM_6_1 = 696;
	public const int CUBE_FOAM_6_2 = 697;
	public const int CUBE_FOAM_6_3 = 698;
	public const int CUBE_FOAM_6_4 = 699;
	public const int CUBE_FOAM_6_5 = 700;
	public const int CUBE_FOAM_6_6 = 701;

	/// <summary>
	/// Two sets of six fixed-foam ids follow the coloured foam block straight on, 702 to 707 and
	/// then 708 to 713.
	/// </summary>
	public const int CUBE_FOAM_FIX1 = 702;
	public const int CUBE_FOAM_FIX2 = 703;
	public const int CUBE_FOAM_FIX3 = 704;
	public const int CUBE_FOAM_FIX4 = 705;
	public const int CUBE_FOAM_FIX5 = 706;
	public const int CUBE_FOAM_FIX6 = 707;
	public const int CUBE_FOAM_FIX2_1 = 708;
	public const int CUBE_FOAM_FIX2_2 = 709;
	public const int CUBE_FOAM_FIX2_3 = 710;
	public const int CUBE_FOAM_FIX2_4 = 711;
	public const int CUBE_FOAM_FIX2_5 = 712;
	public const int CUBE_FOAM_FIX2_6 = 713;

	public const int CUBE_WASHER = 714;
	public const int CUBE_SOAP = 715;

	public const int CUBE_CANDYBOX_1 = 717;
	public const int CUBE_CANDYBOX_2 = 718;
	public const int CUBE_CANDYBOX_3 = 719;
	public const int CUBE_CANDYBOX_4 = 720;

	/// <summary>
	/// Candy pot id = 721 + 4*(pot-1) + (level-1). For example, pot 5 at level 3 is 721 + 16 + 2 =
	/// 739, which is CUBE_CANDYPOT_53. In the names, the first digit is the pot and the second is
	/// the level.
	/// </summary>
	public const int CUBE_CANDYPOT_11 = 721;
	public const int CUBE_CANDYPOT_12 = 722;
	public const int CUBE_CANDYPOT_13 = 723;
	public const int CUBE_CANDYPOT_14 = 724;
	public const int CUBE_CANDYPOT_21 = 725;
	public const int CUBE_CANDYPOT_22 = 726;
	public const int CUBE_CANDYPOT_23 = 727;
	public const int CUBE_CANDYPOT_24 = 728;
	public const int CUBE_CANDYPOT_31 = 729;
	public const int CUBE_CANDYPOT_32 = 730;
	public const int CUBE_CANDYPOT_33 = 731;
	public const int CUBE_CANDYPOT_34 = 732;
	public const int CUBE_CANDYPOT_41 = 733;
	public const int CUBE_CANDYPOT_42 = 734;
	public const int CUBE_CANDYPOT_43 = 735;
	public const int CUBE_CANDYPOT_44 = 736;
	public const int CUBE_CANDYPOT_51 = 737;
	public const int CUBE_CANDYPOT_52 = 738;
	public const int CUBE_CANDYPOT_53 = 739;
	public const int CUBE_CANDYPOT_54 = 740;
	public const int CUBE_CANDYPOT_61 = 741;
	public const int CUBE_CANDYPOT_62 = 742;
	public const int CUBE_CANDYPOT_63 = 743;
	public const int CUBE_CANDYPOT_64 = 744;

	public const int CUBE_BALL = 745;
	public const int CUBE_BALL_SPOT = 746;

	public const int CUBE_PIGGY_1 = 747;
	public const int CUBE_PIGGY_2 = 748;
	public const int CUBE_PIGGY_3 = 749;

	public const int CUBE_UFO_1 = 750;
	public const int CUBE_UFO_2 = 751;

	/// <summary>
	/// The plain hat is 752, and hat n is 752 + n, so HATS6 is 758.
	/// </summary>
	public const int CUBE_HATS = 752;
	public const int CUBE_HATS1 = 753;
	public const int CUBE_HATS2 = 754;
	public const int CUBE_HATS3 = 755;
	public const int CUBE_HATS4 = 756;
	public const int CUBE_HATS5 = 757;
	public const int CUBE_HATS6 = 758;

	public const int CUBE_WINDMILL = 759;

	/// <summary>
	/// EggyBulletScript turns its target into CUBE_EGGY_1, the first of the three eggy stages. The
	/// eggy pot is 764.
	/// </summary>
	public const int CUBE_EGGY_1 = 760;
	public const int CUBE_EGGY_2 = 761;
	public const int CUBE_EGGY_3 = 762;
	public const int CUBE_EGGYPOT = 764;

	/// <summary>
	/// Each 2x2 piece uses four consecutive ids, one per cell it covers. The bowling set is 765 to
	/// 768, pans 769 to 772 and bears 773 to 776.
	/// </summary>
	public const int CUBE_STATIC_1 = 765;
	public const int CUBE_STATIC_2 = 766;
	public const int CUBE_STATIC_3 = 767;
	public const int CUBE_STATIC_4 = 768;

	public const int CUBE_PAN_1 = 769;
	public const int CUBE_PAN_2 = 770;
	public const int CUBE_PAN_3 = 771;
	public const int CUBE_PAN_4 = 772;

	public const int CUBE_BEAR_1 = 773;
	public const int CUBE_BEAR_2 = 774;
	public const int CUBE_BEAR_3 = 775;
	public const int CUBE_BEAR_4 = 776;

	/// <summary>
	/// Plain foam level n is 779 + n.
	/// </summary>
	public const int CUBE_FOAM_NORMAL1 = 780;
	public const int CUBE_FOAM_NORMAL2 = 781;
	public const int CUBE_FOAM_NORMAL3 = 782;
	public const int CUBE_FOAM_NORMAL4 = 783;
	public const int CUBE_FOAM_NORMAL5 = 784;
	public const int CUBE_FOAM_NORMAL6 = 785;

	/// <summary>
	/// Hole n is 800 + 11*(n-1), and its filled form is one more. For example, n = 4 gives 833,
	/// filled 834.
	/// </summary>
	public const int CUBE_BLACK_HOLE_1 = 800;
	public const int CUBE_BLACK_HOLE_CLOSE_1 = 801;
	public const int CUBE_BLACK_HOLE_2 = 811;
	public const int CUBE_BLACK_HOLE_CLOSE_2 = 812;
	public const int CUBE_BLACK_HOLE_3 = 822;
	public const int CUBE_BLACK_HOLE_CLOSE_3 = 823;
	public const int CUBE_BLACK_HOLE_4 = 833;
	public const int CUBE_BLACK_HOLE_CLOSE_4 = 834;
	public const int CUBE_BLACK_HOLE_5 = 844;
	public const int CUBE_BLACK_HOLE_CLOSE_5 = 845;
	public const int CUBE_BLACK_HOLE_6 = 855;
	public const int CUBE_BLACK_HOLE_CLOSE_6 = 856;

	/// <summary>
	/// The single black hole pair, 868 and 869, comes after the sized holes, which end at 856.
	/// </summary>
	public const int CUBE_CHAIN = 867;
	public const int CUBE_BLACK_HOLE = 868;
	public const int CUBE_BLACK_HOLE_CLOSE = 869;

	// Cases: the empty case of a colour, then the full one right after it.
	public const int CUBE_CASE_JEWEL_0 = 880;
	/// <summary>
	/// Each empty case id is followed directly by its full id. The empty ids are 10 apart: 881,
	/// 891, 901, 911 and 921.
	/// </summary>
	public const int CUBE_CASE_JEWEL_1 = 881;
	public const int CUBE_CASE_JEWEL_01 = 882;
	public const int CUBE_CASE_JEWEL_2 = 891;
	public const int CUBE_CASE_JEWEL_02 = 892;
	public const int CUBE_CASE_JEWEL_4 = 901;
	public const int CUBE_CASE_JEWEL_04 = 902;
	public const int CUBE_CASE_JEWEL_5 = 911;
	public const int CUBE_CASE_JEWEL_05 = 912;
	public const int CUBE_CASE_JEWEL_6 = 921;
	public const int CUBE_CASE_JEWEL_06 = 922;

	public const int CUBE_MINE1 = 931;
	public const int CUBE_MINE2 = 932;
	public const int CUBE_MINE3 = 933;

	/// <summary>
	/// FireBulletScript.FIRE_CUBE_TYPE is 934, so a flame always turns its target into the first of
	/// these four stages.
	/// </summary>
	public const int CUBE_FIREHOLDER1 = 934;
	public const int CUBE_FIREHOLDER2 = 935;
	public const int CUBE_FIREHOLDER3 = 936;
	public const int CUBE_FIREHOLDER4 = 937;

	public const int CUBE_LIGHT = 947;

	public const int CUBE_SAILBOAT = 949;
	public const int CUBE_DODGE_DARTS = 950;
	public const int CUBE_DODGE_CROSSBOW = 951;
	/// <summary>
	/// The ready crossbow takes the id right after the plain one.
	/// </summary>
	public const int CUBE_DODGE_CROSSBOW_READY = 952;
	public const int CUBE_DODGE_CARRIAGE = 953;
	public const int CUBE_DODGE_ICE_SOURCE = 954;
	public const int CUBE_DODGE_ICE_HEART1 = 956;
	public const int CUBE_DODGE_ICE_HEART2 = 957;
	public const int CUBE_DODGE_ICE_HEART3 = 958;
	public const int CUBE_DODGE_AX = 959;
	/// <summary>
	/// The bottle's fill is kept in _driftingBottleLevel and its kind in _driftingBottleType, not
	/// in this id.
	/// </summary>
	public const int CUBE_DRIFTING_BOTTLE = 960;
	public const int CUBE_DODGE_SNOW_MONSTER1 = 963;
	public const int CUBE_DODGE_SNOW_MONSTER2 = 964;
	public const int CUBE_DODGE_SNOW_MONSTER3 = 965;

	// Chain kinds (chainType): 1-5 chains, 6 honey, 7-9 clouds, 10 lock, 11 spider, 12 spider net.
	public const int CHAIN_SPIDER = 11;

	// Drifting bottle levels: 1 empty, 2 half, 3 full.
	public const int DRIFTING_BOTTLE_LEVEL_EMPTY = 1;
	/// <summary>
	/// A bottle starts at the EMPTY level, as set on _driftingBottleLevel below.
	/// </summary>
	public const int DRIFTING_BOTTLE_LEVEL_HALF = 2;

	// Movement and animation steps.
	public const float SPEED_FACTOR_STEP = 1.0f;
	public const float BLOCK_FALL_ROTATE_SPEED = 90.0f;		// degrees per second while sliding
	public const float BOMB_LABEL_ALPHA_STEP = 0.1f;		// per frame
	public const float SNIFF_SHAKE_SCALE_STEP = 0.005f;
	/// <summary>
	/// BALL_SPOT_SCALE_5 has the same value as BEAR_MAX_LEVEL below.
	/// </summary>
	public const int BALL_SPOT_SCALE_5 = 40;				// half of the 80-frame shake cycle; also 4 bars of 10 bear levels
	public const int BEAR_SHAKE_FRAME_COUNT = 90;
	public const int BOWLING_SHAKE_FRAME_COUNT = 90;
	public const float FLOWER_ROTATE_STEP = 300.0f;			// degrees per second
	public const float MUSK_ALPHA_SPEED = 1.0f;				// alpha per second
	public const int MUSK_MOVE_FRAME_NORMAL = 26;
	public const float CARRIAGE_BACK_W_ROTATE_SPEED = 120.0f;
	public const float CARRIAGE_FRONT_W_ROTATE_SPEED = 180.0f;
	public const float WINDMILL_ROTATE_MAX_SPEED = 720.0f;
	public const float WINDMILL_ROTATE_MIN_SPEED = 30.0f;
	public const float WINDMILL_ROTATE_MINUS_ACC = 360.0f;
	/// <summary>
	/// The bear's life is 40 levels, shown as four bars of ten levels each, which matches the four
	/// bar pairs EnsureDecorations creates.
	/// </summary>
	private const int BEAR_MAX_LEVEL = 40;
	private const float SELECTED_SCALE = 1.1f;
	private const float DRAG_HIGHLIGHT_SCALE_STEP = 0.01f;
	private const int DRAG_HIGHLIGHT_HALF_FRAMES = 10;
	private const int HINT_SNIFF_TIMES = 3;

	// Prefabs set on the cube prefab.
	public GameObject GatherBulletPrefab;
	public GameObject EggBulletPrefab;
	/// <summary>
	/// Every decoration sprite is instantiated from this prefab. If it is unset,
	/// MakeDecorationSprite returns null and the cube gets no decorations at all.
	/// </summary>
	public GameObject FruitChainPrefab;
	/// <summary>
	/// Used only for the bear bar foregrounds, and only when set. Otherwise those bars fall back to
	/// FruitChainPrefab.
	/// </summary>
	public GameObject SliderSpritePrefab;
	public GameObject DestroyEffectCube1;
	public GameObject DestroyEffectCube2;
	public GameObject DestroyEffectCube3;
	public GameObject DestroyEffectCube4;
	public GameObject DestroyEffectCube5;
	public GameObject DestroyEffectCube6;
	public GameObject DestroyEffectSand;
	public GameObject DestroyRockEffectPrefab;
	public GameObject blackHoleNumPrefab;
	public GameObject bombCounterLabelPrefab;
	public GameObject bombEffectPrefab;
	public GameObject bombPowerStarBurstPrefab;
	public GameObject bombSplashPrefab;
	public GameObject caseNumPrefab;
	public GameObject chainDestroyPrefab;
	public GameObject cloudDestroyPrefab;
	public GameObject coinsBulletPrefab;
	public GameObject coinsLightPrefab;
	public GameObject cubePowerPrefab;
	public GameObject eggGrowStarPrefab;
	public GameObject fruitTrappedBulletPrefab;
	public GameObject iceStormPrefab;
	public GameObject mineParticlePrefab;
	public GameObject muskDestroyPrefab;
	public GameObject rockDestroyEffectPrefab;
	public GameObject skullDeathPrefab;
	public GameObject spiderDestroyPrefab;
	public GameObject spiderNetDestroyPrefab;
	public GameObject superPowerLightPrefab;

	// Debug label showing the cell, drawn when testCube is set.
	public bool testCube;
	public UILabel testLabel;

	// Type and place.
	private int _typeGJ;
	private int gridX;
	private int gridY;
	/// <summary>
	/// These start at -1 rather than 0, so before they are set they never match cell (0,0).
	/// </summary>
	private int _lastCOX = -1;
	private int _lastCOY = -1;
	private int _lastXTemp = -1;
	private int _lastYTemp = -1;
	private int _cubeRandomIndex = -1;
	private int _cubeDiamondIndex = -1;
	/// <summary>
	/// Found through CacheBackgroundSprite. The bowling, pan and bear set-ups copy its local
	/// position as the origin of their shake before building their sprites.
	/// </summary>
	private UISprite _cubeBackgroundSprite;
	private Quaternion origRotation = Quaternion.identity;
	private Vector3 lastPosition;

	// Selection and touch.
	private bool _selected;
	/// <summary>
	/// NULL means no highlight, so a new cube starts unhighlighted until SetSelectedType is called.
	/// </summary>
	private CubeSelectedType _selectedType = CubeSelectedType.NULL;
	private Vector3 _selectedOrigScale;
	private int _dragHighlightFrameIndex;
	private bool _press;
	private bool _covered;
	private Vector3 _touchStartPosition;
	private GameObject hintDot;
	private bool _focus;
	private bool _matchRowFlag;
	private bool _matchColumFlag;

	// Movement.
	private bool _moving;
	private float _moveSpeed;
	private float _speedFactor = SPEED_FACTOR_STEP;
	private bool _falling;
	private bool _falled;
	private bool _fallingClear;
	private bool _pendingFall;
	private int _pendingFallFrameCount;
	private bool _pendingSlide;
	private int _pendingSlideFrameIndex;
	private int _pendingSlideX;
	private int _pendingSlideY;
	private bool _fruitsDragFlag;
	private bool _fruitsMoveFlag;
	private int _arrowMovingDirection;
	private bool _arrowMovingHalfFlag;
	private Vector3 _arrowMovingHalfPos;
	private bool _volutionMovingFlag;
	private bool _volutionHalfFlag;
	private Vector3 volutionP1;
	private Vector3 volutionP2;
	private bool _reinitFlying;
	private int _reinitFlyFrameIndex;
	private int _reinitFlyDirectionX;
	private int _reinitFlyDirectionY;
	private int _bugFrameIndex;

	// Colour change.
	private bool _colorTypeChanging;
	private bool _colorTypeChangingDownFlag;
	private bool _colorTypeChangedFlag;

	// Destroying.
	private bool _pendingDestroy;
	private int _pendingDestroyFrameCount;
	private int _delayFrames;
	private bool _destroying;
	private bool haveDestroyed;
	private bool haveDestroyedByPower;
	private bool powerFruitsLiveOneStepFlag;
	private bool pigDestroyFlag;
	private float destroyingShakeFactor = 1.0f;
	private bool _pendingDiamondGather;
	private int _pendingDiamondFrameIndex;
	private int _liveLives;

	// Powers.
	private GameObject _cubePowerObj;
	private int _cubePowerDirection;
	private bool _powerBomb;
	private bool _powerBomb5;
	private bool _powerDestroyAll;
	private bool _powerDestroyColum;
	private bool _powerDestroyCross;
	private bool _powerDestroyRow;
	private bool _powerDestroyThisType;
	private bool _powerFlag;
	private bool _powerToBeFlag;
	private int _powerFrameIndex;

	// Sniff (squash and jump) animations.
	private int _sniff;
	private bool _sniffFlag;
	private float _sniffHorAmt;
	private float _sniffHorAmtMax = 0.15f;
	private bool _backupedPos;
	private Vector3 _sniffOriPosition;
	private Quaternion _sniffOriRotate = Quaternion.identity;
	private Vector3 _sniffOriScale = new Vector3(1, 1, 1);
	private bool sniffFallJumpDirection;
	private int sniffFallJumpScaleTimes;
	private float sniffFallJumpWScaleAmt = 1f;
	private bool sniffSelectJumpDirection;
	private int sniffSelectJumpScaleTimes;
	private float sniffSelectJumpWScaleAmt = 1f;
	private bool sniffStageJumpDirection;
	private int sniffStageJumpScaleTimes;
	private float sniffStageJumpWScaleAmt = 1f;
	private bool sniffDragSwipeDirection;
	private int sniffDragSwipeScaleTimes;
	private float sniffDragSwipeWScaleAmt = 1f;
	private bool sniffDragSwipeLeftFlag;
	private bool sniffDragSwipLeft;
	private bool sniffDragSwiping;
	private bool sniffDestroyScaleDirection;
	private int sniffDestroyScaleTimes;
	private float sniffDestroyScaleAmt = 1f;
	private bool sniffOutputIncreaseDirection;
	private int sniffOutputIncreaseScaleTimes;
	private float sniffOutputIncreaseAmt = 1f;
	private float sniffOutputIncreaseWScaleAmt = 1f;
	private bool sniffHintFlag;
	private int sniffHintTimes;
	private int maxSniffHintTimes;
	private int sniffHintDirection;
	private int sniffHintFrameIndex;
	private int shakeSniffIndex;

	// Output number.
	private int _outputNum = 1;

	// Black holes and cases.
	private bool _blackHole;
	private int _blackHoleSize;
	private int _holeType;
	private UILabel _blackHoleNumLabel;
	private bool _case;
	private int _caseCubeType;
	private int _caseCredit;
	private int _caseTargetCredit;
	private UISprite _caseNumSprite;
	private UISprite _caseBulletSprite;
	private GameObject _mineParticle;

	// Trapped fruit.
	private bool _trapped;
	private int _trappedType;
	private int _trappedCredit;
	private int _targetTrappedCredit;
	private bool _trappedFill;
	private UISprite _trappedFillSprite;

	// Chains and musks.
	private int chainType;
	private int _spiderLife;
	private int _spiderMaxLive;
	private bool _spiderDestroyed;
	private UISprite _spiderLifeBarBg;
	private UISprite _spiderLifeBarFg;
	private int muskType;
	private UISprite _muskSprite;
	private Quaternion _muskOrigRotation = Quaternion.identity;
	private int _muskMoveType;
	private int _muskMoveDirection;
	private int _muskMoveFrameIndex;
	private UISprite _spreadIceSprite;
	/// <summary>
	/// Non-null once the bubble exists. After making the bubble, EnsureDecorations re-sets
	/// SpreadIceSourceLevel from _spreadIceSourceLevel, so a level stored before the bubble existed
	/// is still shown.
	/// </summary>
	private GameObject _spreadIceSourceBubbleObj;
	private int _spreadIceSourceLevel;

	// Bomb counter.
	private int _bombCounter;
	private UILabel _bombCounterLabel;
	private bool _bombLabelDownFlag;
	private bool _bombLabelUpFlag;

	// Eggs.
	private static GameCube _lastEggScript;
	/// <summary>
	/// The number of egg bullets still flying at this egg. According to EggBulletScript, only the
	/// last arrival through DestroyMeEgg makes the egg grow, so this count has to match the bullets
	/// actually launched.
	/// </summary>
	private int _eggBulletNum;
	private bool _eggGrowFlag;
	/// <summary>
	/// The obstacle level fields here start at 1, not 0: eggy pot, light, washer, ball spot,
	/// bowling and pan.
	/// </summary>
	private int _eggyPotLevel = 1;

	// Special obstacles.
	private bool _fireTargetted;
	private bool _dartsTargetted;
	private bool _crossBowTargetted;
	private bool _piggyTarget;
	private int _cubeLightLevel = 1;
	private int _driftingBottleLevel = DRIFTING_BOTTLE_LEVEL_EMPTY;
	private int _driftingBottleType;
	private int _flowerRotateFrameIndex;
	private bool _flowerRotating;
	private int _washerLevel = 1;
	/// <summary>
	/// Null until EnsureDecorations builds the drum. The drum's starting rotation is copied into
	/// _washerOrigRotation at that moment.
	/// </summary>
	private UISprite _washerSprite;
	private Quaternion _washerOrigRotation = Quaternion.identity;
	private int _ballSpotLevel = 1;
	/// <summary>
	/// Created with alpha 0, so the spot light starts out hidden.
	/// </summary>
	private UISprite _ballSpotSprite;
	/// <summary>
	/// Drawn at depth 14 and z = 1, which puts the turnplate behind the other decorations; those
	/// use depth 16 and z = -1.
	/// </summary>
	private UISprite _piggySprite;
	/// <summary>
	/// The back wheel sits left of centre and is slightly larger (0.35 of a tile) than the front
	/// wheel on the right (0.3). Both are made together, but only the back wheel is checked to
	/// decide whether they exist.
	/// </summary>
	private UISprite _carriageBackWSprite;
	private UISprite _carriageFrontWSprite;
	private bool _carriageFloatUpFlag;
	private int _carriageFrameIndex;

	private int _bowlingLevel = 1;
	private int _bowlingFrameIndex;
	private bool _bowlingShakeFlag;
	private float _bowlingShakeGap;
	private Vector3 _bowlingOrigPosition;
	/// <summary>
	/// Ten slots, one per pin in rows of 4, 3, 2 and 1. If any pin fails to be made, set-up stops
	/// and the later slots stay null.
	/// </summary>
	private UISprite[] _bowlingBallSprites = new UISprite[10];
	private Vector3[] _bowlingBallOrigPosition = new Vector3[10];
	/// <summary>
	/// A single value, overwritten by each pin as it is made, so it keeps the last pin's rotation.
	/// </summary>
	private Quaternion _bowlingBallOrigRotation = Quaternion.identity;

	private int _panLevel = 1;
	private int _panFrameIndex;
	private bool _panShakeFlag;
	private float _panShakeGap;
	private Vector3 _panOrigPosition;
	/// <summary>
	/// Six balls arranged as two rows of three. The row is i / 3 and the column is i % 3.
	/// </summary>
	private UISprite[] _panSprites = new UISprite[6];
	private Vector3[] _panBallOrigPosition = new Vector3[6];

	/// <summary>
	/// Both start at 40, so a new bear is at full life. Its foreground bars are created with
	/// fillAmount 1.
	/// </summary>
	private int _bearMaxLevel = BEAR_MAX_LEVEL;
	private int _bearLevel = BEAR_MAX_LEVEL;
	private int _bearAttackCounter = 3;
	private int _bearFrameIndex;
	private bool _bearShakeFlag;
	private float _bearShakeGap;
	private Vector3 _bearOrigPosition;
	private UISprite _bearLifeBarBg_1;
	private UISprite _bearLifeBarBg_2;
	private UISprite _bearLifeBarBg_3;
	private UISprite _bearLifeBarBg_4;
	/// <summary>
	/// Each foreground bar is placed at the same spot as its background bar, one depth higher.
	/// </summary>
	private UISprite _bearLifeBarFg_1;
	private UISprite _bearLifeBarFg_2;
	private UISprite _bearLifeBarFg_3;
	private UISprite _bearLifeBarFg_4;

	/// <summary>
	/// Starts at the minimum turning speed, 30. WINDMILL_ROTATE_MAX_SPEED and
	/// WINDMILL_ROTATE_MINUS_ACC bound how it changes.
	/// </summary>
	private float _windmillRotateSpeed = WINDMILL_ROTATE_MIN_SPEED;
	/// <summary>
	/// All seven section sprites are reparented under this object, so turning it turns every
	/// section together. The wrapper sits at z = -1 in front of the cube.
	/// </summary>
	private GameObject _windmillWrapperObj;
	/// <summary>
	/// Sections are created with alpha 0 and stay hidden until they are made visible.
	/// </summary>
	private UISprite _windmillSec1;
	private UISprite _windmillSec2;
	private UISprite _windmillSec3;
	private UISprite _windmillSec4;
	private UISprite _windmillSec5_1;
	private UISprite _windmillSec5_2;
	private UISprite _windmillSec6;
	/// <summary>
	/// One flag per section number. Section 5 has two sprites, 5_1 and 5_2, but only one flag.
	/// </summary>
	private bool _windmillSec1Flag;
	private bool _windmillSec2Flag;
	private bool _windmillSec3Flag;
	private bool _windmillSec4Flag;
	private bool _windmillSec5Flag;
	private bool _windmillSec6Flag;
}
