/*
 * Answers questions about single cells of the stage grid _stageAsData, a two-dimensional int array
 * indexed [x, y] whose entries are compared against Background_Type values cast to int. Every
 * method first checks that x lies in 0..row-1 and y in 0..colum-1, so callers can probe edge or
 * neighbouring cells without their own checks. An out-of-range cell reads as false, as -1, or as
 * all-zero out values, or it is left unwritten. Most methods are read-only predicates that test
 * one value or a fixed group of values, and the number getters turn hole and case values into
 * small indices. The three SetBackgroundWhiteMine methods are the only ones here that write into
 * the shared grid. Group checks such as BackgroundCandyPot or BackgroundHoleAll overlap with the
 * single-value checks, so one cell can satisfy several methods at once.
 */
using UnityEngine;

public partial class StageManager
{
	//-------------------------------
	// country - 캔디팟_5_4
	//-------------------------------
	public bool BackgroundCandyPot_5_4(int x, int y)
	{
		// x is checked against row and y against colum. A negative or too-large index returns
		// false before _stageAsData is indexed, so a cell outside the grid never counts as a candy
		// pot.
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Compares against the single CANDIES_POT_5_4 value only. BackgroundCandyPot also accepts
		// this value, so any cell that passes here passes there too.
		return _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_5_4;
	}

	//-------------------------------
	// country - 캔디팟_6_1
	//-------------------------------
	public bool BackgroundCandyPot_6_1(int x, int y)
	{
		// Same bounds rule as the 5_4 check: a cell outside the row-by-colum grid gives false
		// rather than an index error.
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Only CANDIES_POT_6_1 matches. The 6_2 to 6_4 variants each have their own method below,
		// and all four are part of the BackgroundCandyPot group.
		return _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_6_1;
	}

	//-------------------------------
	// country - 캔디팟_6_2
	//-------------------------------
	public bool BackgroundCandyPot_6_2(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Equality test on one value; no neighbouring enum value is accepted by range.
		return _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_6_2;
	}

	//-------------------------------
	// country - 캔디팟_6_3
	//-------------------------------
	public bool BackgroundCandyPot_6_3(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_6_3;
	}

	//-------------------------------
	// country - 캔디팟_6_4
	//-------------------------------
	public bool BackgroundCandyPot_6_4(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Last of the four 6_x pot checks. Together with the 5_4 check, these five methods test
		// the only suffixed pot values that BackgroundCandyPot lists.
		return _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_6_4;
	}

	//-------------------------------
	// country - 흰색 캔디BOX
	//-------------------------------
	public bool BackgroundCandyBox(int x, int y)
	{
		// Out-of-range coordinates return false, so a box probe at the grid edge needs no guard by
		// the caller.
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Any of the four CANDIES_BOX values counts. There is no per-box method here, so this
		// method cannot tell the four apart.
		return _stageAsData[x, y] == (int)Background_Type.CANDIES_BOX_1
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_BOX_2
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_BOX_3
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_BOX_4;
	}

	/// <summary>
	/// Group check for every candy pot value: CANDIES_POT_1 to CANDIES_POT_19 plus the 5_4 and 6_1
	/// to 6_4 variants, twenty-four values in all. Each value is compared by equality, so the
	/// numeric order of the enum members does not matter here.
	/// </summary>
	public bool BackgroundCandyPot(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// The || chain stops at the first match. A CANDIES_POT_1 cell costs one comparison, and a
		// CANDIES_POT_6_4 cell or a non-pot cell costs all twenty-four.
		return _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_1
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_2
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_3
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_4
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_5
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_6
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_7
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_8
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_9
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_10
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_11
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_12
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_13
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_14
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_15
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_16
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_17
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_18
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_19

			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_5_4

			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_6_1
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_6_2
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_6_3
			|| _stageAsData[x, y] == (int)Background_Type.CANDIES_POT_6_4;
	}

	//---------------------------------------
	// 공볼링
	//---------------------------------------
	public bool BackgroundBall(int x, int y)
	{
		// Matches only BALL_1. The spot value is tested separately by BackgroundBallSpot.
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Single equality test. A cell holding any other Background_Type value, including
		// BALL_SPOT, is not reported by this method.
		return _stageAsData[x, y] == (int)Background_Type.BALL_1;
	}

	/// <summary>
	/// Checks for BALL_SPOT with the same bounds guard and returns false for cells outside the
	/// row-by-colum grid.
	/// </summary>
	public bool BackgroundBallSpot(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.BALL_SPOT;
	}
	

	//-------------------------------
	// 돼지저금통(발연)
	//-------------------------------
	public bool BackgroundPiggy(int x, int y)
	{
		// Bounds are checked before the three comparisons below, so the grid is never read with an
		// invalid index.
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// PIGGY_BROKEN_1 to PIGGY_BROKEN_3 all count. BackgroundPiggy1, 2 and 3 below each test
		// one of these values, so BackgroundPiggy(x, y) is true exactly when one of the three
		// numbered checks is true.
		return _stageAsData[x, y] == (int)Background_Type.PIGGY_BROKEN_1
			|| _stageAsData[x, y] == (int)Background_Type.PIGGY_BROKEN_2
			|| _stageAsData[x, y] == (int)Background_Type.PIGGY_BROKEN_3;
	}
	/// <summary>
	/// The digit in the name selects the value: Piggy1 tests PIGGY_BROKEN_1, and the next two
	/// methods follow the same pattern for 2 and 3.
	/// </summary>
	public bool BackgroundPiggy1(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.PIGGY_BROKEN_1;
	}
	public bool BackgroundPiggy2(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.PIGGY_BROKEN_2;
	}
	public bool BackgroundPiggy3(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Third piggy value; with the two methods above it covers the whole BackgroundPiggy group.
		return _stageAsData[x, y] == (int)Background_Type.PIGGY_BROKEN_3;
	}
	
	//-------------------------------
	// camp - UFO (알)
	//-------------------------------
	public bool BackgroundUFO(int x, int y)
	{
		// Same edge behaviour as every check here: outside the grid the answer is false.
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// UFO_CRASH_1 and UFO_CRASH_2 both count. BackgroundUFO1 and BackgroundUFO2 split the same
		// two values, so the group result equals the OR of those two methods.
		return _stageAsData[x, y] == (int)Background_Type.UFO_CRASH_1
			|| _stageAsData[x, y] == (int)Background_Type.UFO_CRASH_2;
	}
	public bool BackgroundUFO1(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Tests UFO_CRASH_1 alone.
		return _stageAsData[x, y] == (int)Background_Type.UFO_CRASH_1;
	}
	public bool BackgroundUFO2(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Tests UFO_CRASH_2 alone. There is no third UFO value in the group above.
		return _stageAsData[x, y] == (int)Background_Type.UFO_CRASH_2;
	}

	//-------------------------------
	// ice - 중절모 모음(1~6)
	//-------------------------------
	public bool BackgroundHat(int x, int y)
	{
		// The bounds guard comes first, so a hat lookup one step past the last row or column
		// returns false.
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Seven hat values count here: the six coloured ones and HAT_NORMAL. The single checks map
		// BackgroundHat1 to HAT_YELLOW, 2 to HAT_GREEN, 3 to HAT_PINK, 4 to HAT_MINT, 5 to
		// HAT_PURPLE and 6 to HAT_BLUE, with HAT_NORMAL in BackgroundHatNormal. The group
		// therefore equals the union of those seven methods.
		return _stageAsData[x, y] == (int)Background_Type.HAT_YELLOW
			|| _stageAsData[x, y] == (int)Background_Type.HAT_GREEN
			|| _stageAsData[x, y] == (int)Background_Type.HAT_PINK
			|| _stageAsData[x, y] == (int)Background_Type.HAT_MINT
			|| _stageAsData[x, y] == (int)Background_Type.HAT_PURPLE
			|| _stageAsData[x, y] == (int)Background_Type.HAT_BLUE
			|| _stageAsData[x, y] == (int)Background_Type.HAT_NORMAL;
	}
	public bool BackgroundHat1(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Hat1 is HAT_YELLOW. The number in each method name follows the order in which the
		// colours are listed in BackgroundHat.
		return _stageAsData[x, y] == (int)Background_Type.HAT_YELLOW;
	}
	public bool BackgroundHat2(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.HAT_GREEN;
	}
	public bool BackgroundHat3(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.HAT_PINK;
	}
	public bool BackgroundHat4(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.HAT_MINT;
	}
	public bool BackgroundHat5(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.HAT_PURPLE;
	}
	public bool BackgroundHat6(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.HAT_BLUE;
	}
	/// <summary>
	/// HAT_NORMAL has a named method instead of a number. It is the seventh member of the
	/// BackgroundHat group.
	/// </summary>
	public bool BackgroundHatNormal(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.HAT_NORMAL;
	}
	
	//-------------------------------
	// ice - 풍차(풍차)
	//-------------------------------
	public bool BackgroundWindmill(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Matches only WINDMILL_1. WINDMILL_MBG is tested separately by BackgroundWindmill5, and
		// neither method looks for the other method's value.
		return _stageAsData[x, y] == (int)Background_Type.WINDMILL_1;
	}
	//-------------------------------
	// ice - 풍차 레드
	//-------------------------------
	public bool BackgroundWindmill5(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Although its name ends in a digit, this method compares against WINDMILL_MBG, not a
		// numbered windmill value.
		return _stageAsData[x, y] == (int)Background_Type.WINDMILL_MBG;
	}

	//-------------------------------
	// 농장 - 계란 모음(1~4(갈색))
	//-------------------------------
	public bool BackgroundEggy(int x, int y)
	{
		// Out-of-range coordinates return false before any of the four comparisons.
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// The four CHICKEN1 values form the group. Only CHICKEN1_1 to CHICKEN1_3 have single
		// checks below, so a CHICKEN1_4 cell is found by this group method alone.
		return _stageAsData[x, y] == (int)Background_Type.CHICKEN1_1
			|| _stageAsData[x, y] == (int)Background_Type.CHICKEN1_2
			|| _stageAsData[x, y] == (int)Background_Type.CHICKEN1_3
			|| _stageAsData[x, y] == (int)Background_Type.CHICKEN1_4;
	}
	public bool BackgroundEggy1(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Eggy1 tests CHICKEN1_1. Eggy2 and Eggy3 follow with CHICKEN1_2 and CHICKEN1_3.
		return _stageAsData[x, y] == (int)Background_Type.CHICKEN1_1;
	}
	public bool BackgroundEggy2(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.CHICKEN1_2;
	}
	public bool BackgroundEggy3(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.CHICKEN1_3;
	}
	//-------------------------------
	// 농장 - 알 항아리
	//-------------------------------
	public bool BackgroundEggyPot(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Tests the single POT_MBG value. BackgroundEggy does not list it, so the egg group and
		// this pot check are asked separately.
		return _stageAsData[x, y] == (int)Background_Type.POT_MBG;
	}

	//---------------------------------------
	// 볼링
	//---------------------------------------
	public bool BackgroundBowlingAll(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Bowling takes four values. The single checks name them by position: BOWLING_1 is the
		// plain check, BOWLING_2 is Top, BOWLING_3 is Right and BOWLING_4 is TopRight. This All
		// method accepts any of them.
		return _stageAsData[x, y] == (int)Background_Type.BOWLING_1
			|| _stageAsData[x, y] == (int)Background_Type.BOWLING_2
			|| _stageAsData[x, y] == (int)Background_Type.BOWLING_3
			|| _stageAsData[x, y] == (int)Background_Type.BOWLING_4;
	}
	public bool BackgroundBowling(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// The plain BackgroundBowling matches BOWLING_1 only, not the whole group; use
		// BackgroundBowlingAll for any part.
		return _stageAsData[x, y] == (int)Background_Type.BOWLING_1;
	}
	public bool BackgroundBowlingTop(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;
		
		return _stageAsData[x, y] == (int)Background_Type.BOWLING_2;
	}
	public bool BackgroundBowlingRight(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.BOWLING_3;
	}
	public bool BackgroundBowlingTopRight(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// TopRight is the fourth value. Together the four single checks give the same answer as
		// BackgroundBowlingAll.
		return _stageAsData[x, y] == (int)Background_Type.BOWLING_4;
	}

	//---------------------------------------
	// 팬
	//---------------------------------------
	public bool BackgroundPanAll(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Same four-part layout as the bowling checks: PAN_1 is plain, PAN_2 is Top, PAN_3 is
		// Right and PAN_4 is TopRight.
		return _stageAsData[x, y] == (int)Background_Type.PAN_1
			|| _stageAsData[x, y] == (int)Background_Type.PAN_2
			|| _stageAsData[x, y] == (int)Background_Type.PAN_3
			|| _stageAsData[x, y] == (int)Background_Type.PAN_4;
	}
	public bool BackgroundPan(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Like BackgroundBowling, the plain pan check tests only the first value of its group.
		return _stageAsData[x, y] == (int)Background_Type.PAN_1;
	}
	public bool BackgroundPanTop(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.PAN_2;
	}
	public bool BackgroundPanRight(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.PAN_3;
	}
	public bool BackgroundPanTopRight(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.PAN_4;
	}

	//---------------------------------------
	// 곰1
	//---------------------------------------
	public bool BackgroundBearAll(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Seven values count as bear: BEAR_1 to BEAR_4 and TEDDY_20, TEDDY_30 and TEDDY_40. The
		// TEDDY values are listed between BEAR_1 and BEAR_2 but each has its own method. So
		// BackgroundBearAll is true for a TEDDY_30 cell, while BackgroundBear, which tests BEAR_1
		// only, is false there.
		return _stageAsData[x, y] == (int)Background_Type.BEAR_1
			|| _stageAsData[x, y] == (int)Background_Type.TEDDY_20	// 곰1 20
			|| _stageAsData[x, y] == (int)Background_Type.TEDDY_30	// 곰1 30
			|| _stageAsData[x, y] == (int)Background_Type.TEDDY_40	// 곰1 40
			|| _stageAsData[x, y] == (int)Background_Type.BEAR_2
			|| _stageAsData[x, y] == (int)Background_Type.BEAR_3
			|| _stageAsData[x, y] == (int)Background_Type.BEAR_4;
	}
	public bool BackgroundBear(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.BEAR_1;
	}
	/// <summary>
	/// BackgroundBear20, 30 and 40 map the number in the name to TEDDY_20, TEDDY_30 and TEDDY_40.
	/// </summary>
	public bool BackgroundBear20(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.TEDDY_20;
	}
	public bool BackgroundBear30(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.TEDDY_30;
	}
	public bool BackgroundBear40(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.TEDDY_40;
	}

	/// <summary>
	/// Top, Right and TopRight follow the bowling and pan pattern with BEAR_2, BEAR_3 and BEAR_4.
	/// </summary>
	public bool BackgroundBearTop(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.BEAR_2;
	}
	public bool BackgroundBearRight(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.BEAR_3;
	}
	public bool BackgroundBearTopRight(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.BEAR_4;
	}
	//---------------------------------------
	// 얼음 퍼지는 곳
	//---------------------------------------
	public bool BackgroundSpreadIce(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Tests the single SPREAD_ICE value.
		return _stageAsData[x, y] == (int)Background_Type.SPREAD_ICE;
	}

	//---------------------------------------
	// country - 눈색 큐브
	//---------------------------------------
	public bool BackgroundBlankNoCubeAll(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// The first comparison uses STAGE_MODE_BOSS directly, without a Background_Type cast. A
		// cell holding that constant's value is therefore treated like the four BLANK_NOCUBE
		// values.
		return _stageAsData[x, y] == STAGE_MODE_BOSS
			|| _stageAsData[x, y] == (int)Background_Type.BLANK_NOCUBE1
			|| _stageAsData[x, y] == (int)Background_Type.BLANK_NOCUBE2
			|| _stageAsData[x, y] == (int)Background_Type.BLANK_NOCUBE3
			|| _stageAsData[x, y] == (int)Background_Type.BLANK_NOCUBE4;
	}

	//---------------------------------------
	// country - 수송상자
	//---------------------------------------
	public bool BackgroundCase(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Fifty values, CASE_1 to CASE_50, are listed one by one and compared by equality.
		// GetBackgroundCaseTypeAndNum below splits the same fifty into five groups of ten.
		return _stageAsData[x, y] == (int)Background_Type.CASE_1
			|| _stageAsData[x, y] == (int)Background_Type.CASE_2
			|| _stageAsData[x, y] == (int)Background_Type.CASE_3
			|| _stageAsData[x, y] == (int)Background_Type.CASE_4
			|| _stageAsData[x, y] == (int)Background_Type.CASE_5
			|| _stageAsData[x, y] == (int)Background_Type.CASE_6
			|| _stageAsData[x, y] == (int)Background_Type.CASE_7
			|| _stageAsData[x, y] == (int)Background_Type.CASE_8
			|| _stageAsData[x, y] == (int)Background_Type.CASE_9
			|| _stageAsData[x, y] == (int)Background_Type.CASE_10

			|| _stageAsData[x, y] == (int)Background_Type.CASE_11
			|| _stageAsData[x, y] == (int)Background_Type.CASE_12
			|| _stageAsData[x, y] == (int)Background_Type.CASE_13
			|| _stageAsData[x, y] == (int)Background_Type.CASE_14
			|| _stageAsData[x, y] == (int)Background_Type.CASE_15
			|| _stageAsData[x, y] == (int)Background_Type.CASE_16
			|| _stageAsData[x, y] == (int)Background_Type.CASE_17
			|| _stageAsData[x, y] == (int)Background_Type.CASE_18
			|| _stageAsData[x, y] == (int)Background_Type.CASE_19
			|| _stageAsData[x, y] == (int)Background_Type.CASE_20

			|| _stageAsData[x, y] == (int)Background_Type.CASE_21
			|| _stageAsData[x, y] == (int)Background_Type.CASE_22
			|| _stageAsData[x, y] == (int)Background_Type.CASE_23
			|| _stageAsData[x, y] == (int)Background_Type.CASE_24
			|| _stageAsData[x, y] == (int)Background_Type.CASE_25
			|| _stageAsData[x, y] == (int)Background_Type.CASE_26
			|| _stageAsData[x, y] == (int)Background_Type.CASE_27
			|| _stageAsData[x, y] == (int)Background_Type.CASE_28
			|| _stageAsData[x, y] == (int)Background_Type.CASE_29
			|| _stageAsData[x, y] == (int)Background_Type.CASE_30

			|| _stageAsData[x, y] == (int)Background_Type.CASE_31
			|| _stageAsData[x, y] == (int)Background_Type.CASE_32
			|| _stageAsData[x, y] == (int)Background_Type.CASE_33
			|| _stageAsData[x, y] == (int)Background_Type.CASE_34
			|| _stageAsData[x, y] == (int)Background_Type.CASE_35
			|| _stageAsData[x, y] == (int)Background_Type.CASE_36
			|| _stageAsData[x, y] == (int)Background_Type.CASE_37
			|| _stageAsData[x, y] == (int)Background_Type.CASE_38
			|| _stageAsData[x, y] == (int)Background_Type.CASE_39
			|| _stageAsData[x, y] == (int)Background_Type.CASE_40

			|| _stageAsData[x, y] == (int)Background_Type.CASE_41
			|| _stageAsData[x, y] == (int)Background_Type.CASE_42
			|| _stageAsData[x, y] == (int)Background_Type.CASE_43
			|| _stageAsData[x, y] == (int)Background_Type.CASE_44
			|| _stageAsData[x, y] == (int)Background_Type.CASE_45
			|| _stageAsData[x, y] == (int)Background_Type.CASE_46
			|| _stageAsData[x, y] == (int)Background_Type.CASE_47
			|| _stageAsData[x, y] == (int)Background_Type.CASE_48
			|| _stageAsData[x, y] == (int)Background_Type.CASE_49
			|| _stageAsData[x, y] == (int)Background_Type.CASE_50;
	}
	/// <summary>
	/// Decodes a case cell into three out values. caseT is the first CASE value of the cell's group
	/// of ten. cubeT is a code chosen by that group. caseN is the position, 1 to 9, within the
	/// group. Example: a cell holding CASE_23 gives caseT = (int)CASE_21, cubeT = 4 and caseN = 3.
	/// </summary>
	public void GetBackgroundCaseTypeAndNum(int x, int y, out int caseT, out int cubeT, out int caseN)
	{
		// All three out parameters are set to 0 before the bounds checks. C# requires every out
		// parameter to be assigned before the method returns, and this also means an out-of-range
		// or non-case cell reports zeros.
		caseT = caseN = cubeT = 0;

		if(x < 0 || x >= row)	return;
		if(y < 0 || y >= colum)	return;

		// caseT uses inclusive range tests (CASE_1 to CASE_10, CASE_11 to CASE_20, and so on), so
		// it depends on the numeric order of the enum members. cubeT and caseN below use equality
		// instead. The five ifs are not chained with else, so if more than one matched, the last
		// one would decide.
		if(_stageAsData[x, y] >= (int)Background_Type.CASE_1
			&& _stageAsData[x, y] <= (int)Background_Type.CASE_10
			)	{ caseT = (int)Background_Type.CASE_1; }

		if(_stageAsData[x, y] >= (int)Background_Type.CASE_11
			&& _stageAsData[x, y] <= (int)Background_Type.CASE_20
			)	{ caseT = (int)Background_Type.CASE_11; }

		if(_stageAsData[x, y] >= (int)Background_Type.CASE_21
			&& _stageAsData[x, y] <= (int)Background_Type.CASE_30
			)	{ caseT = (int)Background_Type.CASE_21; }

		if(_stageAsData[x, y] >= (int)Background_Type.CASE_31
			&& _stageAsData[x, y] <= (int)Background_Type.CASE_40
			)	{ caseT = (int)Background_Type.CASE_31; }

		if(_stageAsData[x, y] >= (int)Background_Type.CASE_41
			&& _stageAsData[x, y] <= (int)Background_Type.CASE_50
			)	{ caseT = (int)Background_Type.CASE_41; }

		// cubeT is set only for the first nine members of a group. The codes by group are 1, 2, 4,
		// 5 and 6 for the groups starting at CASE_1, CASE_11, CASE_21, CASE_31 and CASE_41.
		if(_stageAsData[x, y] == (int)Background_Type.CASE_1
			|| _stageAsData[x, y] == (int)Background_Type.CASE_2
			|| _stageAsData[x, y] == (int)Background_Type.CASE_3
			|| _stageAsData[x, y] == (int)Background_Type.CASE_4
			|| _stageAsData[x, y] == (int)Background_Type.CASE_5
			|| _stageAsData[x, y] == (int)Background_Type.CASE_6
			|| _stageAsData[x, y] == (int)Background_Type.CASE_7
			|| _stageAsData[x, y] == (int)Background_Type.CASE_8
			|| _stageAsData[x, y] == (int)Background_Type.CASE_9)
			{ cubeT = 1; }

		if(_stageAsData[x, y] == (int)Background_Type.CASE_11
			|| _stageAsData[x, y] == (int)Background_Type.CASE_12
			|| _stageAsData[x, y] == (int)Background_Type.CASE_13
			|| _stageAsData[x, y] == (int)Background_Type.CASE_14
			|| _stageAsData[x, y] == (int)Background_Type.CASE_15
			|| _stageAsData[x, y] == (int)Background_Type.CASE_16
			|| _stageAsData[x, y] == (int)Background_Type.CASE_17
			|| _stageAsData[x, y] == (int)Background_Type.CASE_18
			|| _stageAsData[x, y] == (int)Background_Type.CASE_19)
			{ cubeT = 2; }

		// The group starting at CASE_21 gets cubeT 4, so CASE_21 to CASE_29 all report 4.
		if(_stageAsData[x, y] == (int)Background_Type.CASE_21
			|| _stageAsData[x, y] == (int)Background_Type.CASE_22
			|| _stageAsData[x, y] == (int)Background_Type.CASE_23
			|| _stageAsData[x, y] == (int)Background_Type.CASE_24
			|| _stageAsData[x, y] == (int)Background_Type.CASE_25
			|| _stageAsData[x, y] == (int)Background_Type.CASE_26
			|| _stageAsData[x, y] == (int)Background_Type.CASE_27
			|| _stageAsData[x, y] == (int)Background_Type.CASE_28
			|| _stageAsData[x, y] == (int)Background_Type.CASE_29)
			{ cubeT = 4; }

		if(_stageAsData[x, y] == (int)Background_Type.CASE_31
			|| _stageAsData[x, y] == (int)Background_Type.CASE_32
			|| _stageAsData[x, y] == (int)Background_Type.CASE_33
			|| _stageAsData[x, y] == (int)Background_Type.CASE_34
			|| _stageAsData[x, y] == (int)Background_Type.CASE_35
			|| _stageAsData[x, y] == (int)Background_Type.CASE_36
			|| _stageAsData[x, y] == (int)Background_Type.CASE_37
			|| _stageAsData[x, y] == (int)Background_Type.CASE_38
			|| _stageAsData[x, y] == (int)Background_Type.CASE_39)
			{ cubeT = 5; }

		if(_stageAsData[x, y] == (int)Background_Type.CASE_41
			|| _stageAsData[x, y] == (int)Background_Type.CASE_42
			|| _stageAsData[x, y] == (int)Background_Type.CASE_43
			|| _stageAsData[x, y] == (int)Background_Type.CASE_44
			|| _stageAsData[x, y] == (int)Background_Type.CASE_45
			|| _stageAsData[x, y] == (int)Background_Type.CASE_46
			|| _stageAsData[x, y] == (int)Background_Type.CASE_47
			|| _stageAsData[x, y] == (int)Background_Type.CASE_48
			|| _stageAsData[x, y] == (int)Background_Type.CASE_49)
			{ cubeT = 6; }

		// caseN is the last digit of the CASE name: CASE_1, 11, 21, 31 and 41 all give 1, and so
		// on up to 9. The tenth member of each group (CASE_10, CASE_20 and so on) matches none of
		// these lists. Such a cell gets a non-zero caseT, but cubeT and caseN stay 0. Example:
		// CASE_40 gives caseT = (int)CASE_31, cubeT = 0 and caseN = 0.
		if(_stageAsData[x, y] == (int)Background_Type.CASE_1
			|| _stageAsData[x, y] == (int)Background_Type.CASE_11
			|| _stageAsData[x, y] == (int)Background_Type.CASE_21
			|| _stageAsData[x, y] == (int)Background_Type.CASE_31
			|| _stageAsData[x, y] == (int)Background_Type.CASE_41)
			{ caseN = 1; }

		if(_stageAsData[x, y] == (int)Background_Type.CASE_2
			|| _stageAsData[x, y] == (int)Background_Type.CASE_12
			|| _stageAsData[x, y] == (int)Background_Type.CASE_22
			|| _stageAsData[x, y] == (int)Background_Type.CASE_32
			|| _stageAsData[x, y] == (int)Background_Type.CASE_42)
			{ caseN = 2; }

		if(_stageAsData[x, y] == (int)Background_Type.CASE_3
			|| _stageAsData[x, y] == (int)Background_Type.CASE_13
			|| _stageAsData[x, y] == (int)Background_Type.CASE_23
			|| _stageAsData[x, y] == (int)Background_Type.CASE_33
			|| _stageAsData[x, y] == (int)Background_Type.CASE_43)
			{ caseN = 3; }

		if(_stageAsData[x, y] == (int)Background_Type.CASE_4
			|| _stageAsData[x, y] == (int)Background_Type.CASE_14
			|| _stageAsData[x, y] == (int)Background_Type.CASE_24
			|| _stageAsData[x, y] == (int)Background_Type.CASE_34
			|| _stageAsData[x, y] == (int)Background_Type.CASE_44)
			{ caseN = 4; }

		if(_stageAsData[x, y] == (int)Background_Type.CASE_5
			|| _stageAsData[x, y] == (int)Background_Type.CASE_15
			|| _stageAsData[x, y] == (int)Background_Type.CASE_25
			|| _stageAsData[x, y] == (int)Background_Type.CASE_35
			|| _stageAsData[x, y] == (int)Background_Type.CASE_45)
			{ caseN = 5; }

		if(_stageAsData[x, y] == (int)Background_Type.CASE_6
			|| _stageAsData[x, y] == (int)Background_Type.CASE_16
			|| _stageAsData[x, y] == (int)Background_Type.CASE_26
			|| _stageAsData[x, y] == (int)Background_Type.CASE_36
			|| _stageAsData[x, y] == (int)Background_Type.CASE_46)
			{ caseN = 6; }

		if(_stageAsData[x, y] == (int)Background_Type.CASE_7
			|| _stageAsData[x, y] == (int)Background_Type.CASE_17
			|| _stageAsData[x, y] == (int)Background_Type.CASE_27
			|| _stageAsData[x, y] == (int)Background_Type.CASE_37
			|| _stageAsData[x, y] == (int)Background_Type.CASE_47)
			{ caseN = 7; }

		if(_stageAsData[x, y] == (int)Background_Type.CASE_8
			|| _stageAsData[x, y] == (int)Background_Type.CASE_18
			|| _stageAsData[x, y] == (int)Background_Type.CASE_28
			|| _stageAsData[x, y] == (int)Background_Type.CASE_38
			|| _stageAsData[x, y] == (int)Background_Type.CASE_48)
			{ caseN = 8; }

		// Last caseN test. Any value not listed in the nine caseN blocks leaves caseN at the 0 set
		// at the start.
		if(_stageAsData[x, y] == (int)Background_Type.CASE_9
			|| _stageAsData[x, y] == (int)Background_Type.CASE_19
			|| _stageAsData[x, y] == (int)Background_Type.CASE_29
			|| _stageAsData[x, y] == (int)Background_Type.CASE_39
			|| _stageAsData[x, y] == (int)Background_Type.CASE_49)
			{ caseN = 9; }
	}
	
	
	//-------------------------------
	// country - 사슬자물쇠
	//-------------------------------
	public bool BackgroundChainLock(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Tests LOCK_CHAIN only. The key value has its own method, BackgroundChainKey.
		return _stageAsData[x, y] == (int)Background_Type.LOCK_CHAIN;
	}
	//-------------------------------
	// country - 사슬열쇠
	//-------------------------------
	public bool BackgroundChainKey(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Tests KEY_CHAIN only, with the same false result for cells outside the grid.
		return _stageAsData[x, y] == (int)Background_Type.KEY_CHAIN;
	}

	//-------------------------------
	// camp - 구멍
	//-------------------------------
	public int GetBackgroundBlackHoleNum(int x, int y)
	{
		// Out-of-range cells return -1, the same value as an in-range cell that is not a numbered
		// black hole, so a caller cannot tell the two apart from the result.
		if(x < 0 || x >= row)	return -1;
		if(y < 0 || y >= colum)	return -1;

		// Each BLACKHOLE_IMAGE_n value maps to n, from 1 to 9. The checks run in order and the
		// first equal one returns. Example: BLACKHOLE_IMAGE_4 returns 4 after three failed
		// comparisons.
		if(_stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_1)
		{
			return 1;
		}

		if(_stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_2)
		{
			return 2;
		}

		if(_stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_3)
		{
			return 3;
		}

		if(_stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_4)
		{
			return 4;
		}

		if(_stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_5)
		{
			return 5;
		}

		if(_stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_6)
		{
			return 6;
		}

		if(_stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_7)
		{
			return 7;
		}

		if(_stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_8)
		{
			return 8;
		}

		if(_stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_9)
		{
			return 9;
		}


		// Reached for any other value, including CAMP_FUNNEL, which BackgroundHoleAll counts as a
		// hole but which has no number here.
		return -1;
	}

	//---------------------------------------
	// country
	//---------------------------------------
	public int GetBackgroundHoleNum_1(int x, int y)
	{
		// GetBackgroundHoleNum_1 to _6 share one shape. The digit after Num_ picks the HOLE_k
		// family, and the result is the index within it. A cell that is out of range or not in the
		// family gives -1.
		if(x < 0 || x >= row)	return -1;
		if(y < 0 || y >= colum)	return -1;

		// HOLE_1_1 gives 1, up to HOLE_1_9 giving 9. Example: HOLE_1_7 returns 7 here, while
		// HOLE_2_7 returns -1 here and 7 from GetBackgroundHoleNum_2.
		if(_stageAsData[x, y] == (int)Background_Type.HOLE_1_1)
		{
			return 1;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_1_2)
		{
			return 2;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_1_3)
		{
			return 3;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_1_4)
		{
			return 4;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_1_5)
		{
			return 5;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_1_6)
		{
			return 6;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_1_7)
		{
			return 7;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_1_8)
		{
			return 8;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_1_9)
		{
			return 9;
		}

		// AROUND_WALL, which BackgroundHoleAll lists with the HOLE_1 values, has no index and
		// returns -1.
		return -1;
	}

	//---------------------------------------
	// country
	//---------------------------------------
	public int GetBackgroundHoleNum_2(int x, int y)
	{
		if(x < 0 || x >= row)	return -1;
		if(y < 0 || y >= colum)	return -1;

		// Second family: HOLE_2_1 to HOLE_2_9 give 1 to 9. HOLE_2_BASE is not tested, so a base
		// cell returns -1.
		if(_stageAsData[x, y] == (int)Background_Type.HOLE_2_1)
		{
			return 1;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_2_2)
		{
			return 2;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_2_3)
		{
			return 3;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_2_4)
		{
			return 4;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_2_5)
		{
			return 5;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_2_6)
		{
			return 6;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_2_7)
		{
			return 7;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_2_8)
		{
			return 8;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_2_9)
		{
			return 9;
		}

		return -1;
	}

	//---------------------------------------
	// country
	//---------------------------------------
	public int GetBackgroundHoleNum_3(int x, int y)
	{
		if(x < 0 || x >= row)	return -1;
		if(y < 0 || y >= colum)	return -1;

		// Third family: HOLE_3_1 to HOLE_3_9 give 1 to 9. HOLE_3_BASE1 falls through to -1.
		if(_stageAsData[x, y] == (int)Background_Type.HOLE_3_1)
		{
			return 1;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_3_2)
		{
			return 2;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_3_3)
		{
			return 3;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_3_4)
		{
			return 4;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_3_5)
		{
			return 5;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_3_6)
		{
			return 6;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_3_7)
		{
			return 7;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_3_8)
		{
			return 8;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_3_9)
		{
			return 9;
		}

		return -1;
	}


	//---------------------------------------
	// country
	//---------------------------------------
	public int GetBackgroundHoleNum_4(int x, int y)
	{
		if(x < 0 || x >= row)	return -1;
		if(y < 0 || y >= colum)	return -1;

		// Fourth family: HOLE_4_1 to HOLE_4_9 give 1 to 9. HOLE_4_BASE falls through to -1.
		if(_stageAsData[x, y] == (int)Background_Type.HOLE_4_1)
		{
			return 1;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_4_2)
		{
			return 2;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_4_3)
		{
			return 3;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_4_4)
		{
			return 4;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_4_5)
		{
			return 5;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_4_6)
		{
			return 6;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_4_7)
		{
			return 7;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_4_8)
		{
			return 8;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_4_9)
		{
			return 9;
		}

		return -1;
	}

	//---------------------------------------
	// country
	//---------------------------------------
	public int GetBackgroundHoleNum_5(int x, int y)
	{
		if(x < 0 || x >= row)	return -1;
		if(y < 0 || y >= colum)	return -1;

		// Fifth family: HOLE_5_1 to HOLE_5_9 give 1 to 9. HOLE_5_BASE falls through to -1.
		if(_stageAsData[x, y] == (int)Background_Type.HOLE_5_1)
		{
			return 1;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_5_2)
		{
			return 2;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_5_3)
		{
			return 3;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_5_4)
		{
			return 4;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_5_5)
		{
			return 5;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_5_6)
		{
			return 6;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_5_7)
		{
			return 7;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_5_8)
		{
			return 8;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_5_9)
		{
			return 9;
		}

		return -1;
	}

	//---------------------------------------
	// country
	//---------------------------------------
	public int GetBackgroundHoleNum_6(int x, int y)
	{
		if(x < 0 || x >= row)	return -1;
		if(y < 0 || y >= colum)	return -1;

		// Sixth family: HOLE_6_1 to HOLE_6_9 give 1 to 9, with the same order of comparisons as
		// the other five getters.
		if(_stageAsData[x, y] == (int)Background_Type.HOLE_6_1)
		{
			return 1;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_6_2)
		{
			return 2;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_6_3)
		{
			return 3;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_6_4)
		{
			return 4;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_6_5)
		{
			return 5;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_6_6)
		{
			return 6;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_6_7)
		{
			return 7;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_6_8)
		{
			return 8;
		}

		if(_stageAsData[x, y] == (int)Background_Type.HOLE_6_9)
		{
			return 9;
		}

		// When all nine comparisons fail, -1 covers HOLE_6_BASE and every value outside the
		// family.
		return -1;
	}

	public bool BackgroundHoleAll(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Broad hole check with seventy values: CAMP_FUNNEL, BLACKHOLE_IMAGE_1 to 9, AROUND_WALL,
		// the five base values HOLE_2_BASE, HOLE_3_BASE1, HOLE_4_BASE, HOLE_5_BASE and
		// HOLE_6_BASE, and HOLE_k_1 to HOLE_k_9 for k from 1 to 6. A cell that is true here can
		// still get -1 from the number getters, because the funnel, AROUND_WALL and the base
		// values carry no index.
		return _stageAsData[x, y] == (int)Background_Type.CAMP_FUNNEL			// 깔때기
			|| _stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_1	// 구멍
			|| _stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_2	// 구멍
			|| _stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_3	// 구멍
			|| _stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_4	// 구멍
			|| _stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_5	// 구멍
			|| _stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_6	// 구멍
			|| _stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_7	// 구멍
			|| _stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_8	// 구멍
			|| _stageAsData[x, y] == (int)Background_Type.BLACKHOLE_IMAGE_9	// 구멍

			// 1 깔때기
			|| _stageAsData[x, y] == (int)Background_Type.AROUND_WALL			// 나무통
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_1_1				// 나무통 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_1_2				// 나무통 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_1_3				// 나무통 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_1_4				// 나무통 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_1_5				// 나무통 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_1_6				// 나무통 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_1_7				// 나무통 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_1_8				// 나무통 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_1_9				// 나무통 구멍

			// 2 깔때기
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_2_BASE				// 우드락
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_2_1				// 우드락
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_2_2				// 우드락
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_2_3				// 우드락
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_2_4				// 우드락
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_2_5				// 우드락
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_2_6				// 우드락
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_2_7				// 우드락
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_2_8				// 우드락
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_2_9				// 우드락

			// 3 깔때기
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_3_BASE1		// 논바닥
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_3_1				// 흙 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_3_2				// 흙 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_3_3				// 흙 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_3_4				// 흙 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_3_5				// 흙 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_3_6				// 흙 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_3_7				// 흙 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_3_8				// 흙 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_3_9				// 흙 구멍

			// 4 깔때기
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_4_BASE				// 시멘트바닥
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_4_1				// 시멘트구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_4_2				// 시멘트구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_4_3				// 시멘트구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_4_4				// 시멘트구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_4_5				// 시멘트구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_4_6				// 시멘트구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_4_7				// 시멘트구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_4_8				// 시멘트구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_4_9				// 시멘트구멍

			// 5 깔때기
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_5_BASE				// 나무바닥의
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_5_1				// 바닥밑에 있는 구멍
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_5_2
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_5_3
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_5_4
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_5_5
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_5_6
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_5_7
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_5_8
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_5_9

			// 6 깔때기
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_6_BASE
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_6_1
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_6_2
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_6_3
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_6_4
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_6_5
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_6_6
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_6_7
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_6_8
			|| _stageAsData[x, y] == (int)Background_Type.HOLE_6_9
			;
	}

	/// <summary>
	/// WHITE_MINE_1 to WHITE_MINE_3 each get a read check and a setter, so these six methods come
	/// in pairs.
	/// </summary>
	public bool BackgroundWhiteMine1(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.WHITE_MINE_1;
	}
	public void SetBackgroundWhiteMine1(int x, int y)
	{
		// The setter returns silently for an out-of-range cell, so the caller gets no signal that
		// nothing was written.
		if(x < 0 || x >= row)	return;
		if(y < 0 || y >= colum)	return;

		// Overwrites whatever value the cell held, so any background type stored at [x, y] before
		// is lost. Every predicate in this file reads this same grid and sees the new value on its
		// next call.
		_stageAsData[x, y] = (int)Background_Type.WHITE_MINE_1;
	}
	public bool BackgroundWhiteMine2(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.WHITE_MINE_2;
	}
	public void SetBackgroundWhiteMine2(int x, int y)
	{
		// Same silent bounds rule as SetBackgroundWhiteMine1. After the write,
		// BackgroundWhiteMine2 at this cell returns true.
		if(x < 0 || x >= row)	return;
		if(y < 0 || y >= colum)	return;

		_stageAsData[x, y] = (int)Background_Type.WHITE_MINE_2;
	}
	public bool BackgroundWhiteMine3(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.WHITE_MINE_3;
	}
	public void SetBackgroundWhiteMine3(int x, int y)
	{
		// Third setter. Like the other two, it writes one cell and touches no neighbour.
		if(x < 0 || x >= row)	return;
		if(y < 0 || y >= colum)	return;

		_stageAsData[x, y] = (int)Background_Type.WHITE_MINE_3;
	}

	//--------------------
	// Ice
	//--------------------
	public bool BackgroundFire1(int x, int y)
	{
		// FIRE_1 to FIRE_4 each have one check and no group method or setter here, so a caller
		// testing for any fire value has to call all four.
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.FIRE_1;
	}
	public bool BackgroundFire2(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.FIRE_2;
	}
	public bool BackgroundFire3(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		return _stageAsData[x, y] == (int)Background_Type.FIRE_3;
	}
	public bool BackgroundFire4(int x, int y)
	{
		if(x < 0 || x >= row)	return false;
		if(y < 0 || y >= colum)	return false;

		// Last method. Like the fire checks before it, it only reads the grid.
		return _stageAsData[x, y] == (int)Background_Type.FIRE_4;
	}
}
