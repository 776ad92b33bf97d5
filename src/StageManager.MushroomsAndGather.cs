/*
 * Answers cell queries against the stage grid _stageAsData and keeps the per-slot gather counters
 * that feed the win and lose checks. Every grid accessor first rejects coordinates outside
 * 0..row-1 and 0..colum-1, so callers can probe neighbours of edge cells without guarding;
 * off-grid reads then return false or -2 and off-grid writes do nothing. The IsGather methods scan
 * the four gather slots held by StageData for one or more fixed type codes. For each slot,
 * GetGatherTarget and GetGatherNum pick either a count from StageData or GameEngine, or the local
 * _gatherTargetN/_gatherNumN fields. AddGatherType and AddGatherTypeN are the only writers of
 * those local counters here, and each ends by asking CheckVictory and then CheckLose before the
 * top banner is redrawn.
 */
using UnityEngine;

public partial class StageManager
{
	/// <summary>
	/// Reports whether a cell counts as a wall: any cell for which BackgroundHoleAll is true, or a
	/// cell holding code 1 or 931. Off-grid coordinates give false, so the border itself is not
	/// treated as wall by this query.
	/// </summary>
	public bool BackgroundWallSingle(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return false;
		}
		if (y < 0 || y >= colum)
		{
			return false;
		}
		// The hole test runs before the code lookup, so a hole is a wall whatever code the cell
		// holds; it is only reached after both bounds checks pass.
		if (BackgroundHoleAll(x, y))
		{
			return true;
		}
		return _stageAsData[x, y] == 1 || _stageAsData[x, y] == 931;
	}

	/// <summary>
	/// Broader wall test than BackgroundWallSingle: holes plus codes 1, 931, 934–937, 59–63, 87–89,
	/// 746, 764, 951–954 and 963–965. Any cell that passes BackgroundWallSingle also passes this
	/// one, but adding a code here does not change BackgroundWallSingle.
	/// </summary>
	public bool BackgroundWallNoBg(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return false;
		}
		if (y < 0 || y >= colum)
		{
			return false;
		}
		if (BackgroundHoleAll(x, y))
		{
			return true;
		}
		return _stageAsData[x, y] == 1 || _stageAsData[x, y] == 931 || _stageAsData[x, y] == 934 || _stageAsData[x, y] == 935 || _stageAsData[x, y] == 936 || _stageAsData[x, y] == 937 || _stageAsData[x, y] == 59 || _stageAsData[x, y] == 60 || _stageAsData[x, y] == 61 || _stageAsData[x, y] == 62 || _stageAsData[x, y] == 63 || _stageAsData[x, y] == 87 || _stageAsData[x, y] == 88 || _stageAsData[x, y] == 89 || _stageAsData[x, y] == 746 || _stageAsData[x, y] == 764 || _stageAsData[x, y] == 951 || _stageAsData[x, y] == 952 || _stageAsData[x, y] == 953 || _stageAsData[x, y] == 954 || _stageAsData[x, y] == 963 || _stageAsData[x, y] == 964 || _stageAsData[x, y] == 965;
	}

	/// <summary>
	/// Narrowest wall test, matching only codes 1 and 59. Unlike the two methods above it skips the
	/// hole check, so a hole cell holding some other code gives false here.
	/// </summary>
	public bool BackgroundBlockWall(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return false;
		}
		if (y < 0 || y >= colum)
		{
			return false;
		}
		return _stageAsData[x, y] == 1 || _stageAsData[x, y] == 59;
	}

	/// <summary>
	/// True for codes 8–12, the five values the SetBackgroundMushroomN writers store, and for
	/// 39–58. Codes 39–58 are also counted by GetMudNum, so one cell can be both mushroom and mud
	/// to these queries.
	/// </summary>
	public bool BackgroundMushroomAll(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return false;
		}
		if (y < 0 || y >= colum)
		{
			return false;
		}
		if (_stageAsData[x, y] == 8 || _stageAsData[x, y] == 9 || _stageAsData[x, y] == 10 || _stageAsData[x, y] == 11 || _stageAsData[x, y] == 12 || _stageAsData[x, y] == 39 || _stageAsData[x, y] == 40 || _stageAsData[x, y] == 41 || _stageAsData[x, y] == 42 || _stageAsData[x, y] == 43 || _stageAsData[x, y] == 44 || _stageAsData[x, y] == 45 || _stageAsData[x, y] == 46 || _stageAsData[x, y] == 47 || _stageAsData[x, y] == 48 || _stageAsData[x, y] == 49 || _stageAsData[x, y] == 50 || _stageAsData[x, y] == 51 || _stageAsData[x, y] == 52 || _stageAsData[x, y] == 53 || _stageAsData[x, y] == 54 || _stageAsData[x, y] == 55 || _stageAsData[x, y] == 56 || _stageAsData[x, y] == 57 || _stageAsData[x, y] == 58)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the raw cell code, or -2 when either coordinate is off the grid; for example (-1, 0)
	/// and (row, 0) both give -2. Callers comparing the result with a real code must keep -2 in
	/// mind as the off-grid value.
	/// </summary>
	public int GetBackgroundBlockType(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return -2;
		}
		if (y < 0 || y >= colum)
		{
			return -2;
		}
		return _stageAsData[x, y];
	}

	/// <summary>
	/// Each BackgroundMushroomN / SetBackgroundMushroomN pair reads or writes one fixed code: 1→8,
	/// 2→9, 3→10, 4→11, 5→12.
	/// </summary>
	public bool BackgroundMushroom1(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return false;
		}
		if (y < 0 || y >= colum)
		{
			return false;
		}
		return _stageAsData[x, y] == 8;
	}

	/// <summary>
	/// Overwrites the cell with code 8 whatever it held before. Off-grid coordinates return
	/// silently, so the caller cannot tell a skipped write from a done one.
	/// </summary>
	public void SetBackgroundMushroom1(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return;
		}
		if (y < 0 || y >= colum)
		{
			return;
		}
		_stageAsData[x, y] = 8;
	}

	public bool BackgroundMushroom2(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return false;
		}
		if (y < 0 || y >= colum)
		{
			return false;
		}
		return _stageAsData[x, y] == 9;
	}

	public void SetBackgroundMushroom2(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return;
		}
		if (y < 0 || y >= colum)
		{
			return;
		}
		_stageAsData[x, y] = 9;
	}

	public bool BackgroundMushroom3(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return false;
		}
		if (y < 0 || y >= colum)
		{
			return false;
		}
		return _stageAsData[x, y] == 10;
	}

	public void SetBackgroundMushroom3(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return;
		}
		if (y < 0 || y >= colum)
		{
			return;
		}
		_stageAsData[x, y] = 10;
	}

	public bool BackgroundMushroom4(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return false;
		}
		if (y < 0 || y >= colum)
		{
			return false;
		}
		return _stageAsData[x, y] == 11;
	}

	public void SetBackgroundMushroom4(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return;
		}
		if (y < 0 || y >= colum)
		{
			return;
		}
		_stageAsData[x, y] = 11;
	}

	public bool BackgroundMushroom5(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return false;
		}
		if (y < 0 || y >= colum)
		{
			return false;
		}
		return _stageAsData[x, y] == 12;
	}

	public void SetBackgroundMushroom5(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return;
		}
		if (y < 0 || y >= colum)
		{
			return;
		}
		_stageAsData[x, y] = 12;
	}

	/// <summary>
	/// True only for code 2, the same code GetGatherNum counts across the grid for gather type 879.
	/// </summary>
	public bool BackgroundBlockGold(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return false;
		}
		if (y < 0 || y >= colum)
		{
			return false;
		}
		return _stageAsData[x, y] == 2;
	}

	/// <summary>
	/// Adds N to every local counter whose slot type, per GameEngine.GetGatherType, equals type,
	/// and flashes that slot's banner effect. A type present in two slots raises both counters.
	/// Example: if slot 2 holds type 5, AddGatherTypeN(5, 3) adds 3 to _gatherNum2 and shows effect
	/// 2. A type found in no slot changes no counter but still runs the checks below.
	/// </summary>
	public void AddGatherTypeN(int type, int N)
	{
		if (type == GameEngine.GetInstance().GetGatherType(1))
		{
			_gatherNum1 += N;
			GameTopBannerView.GetInstance().ShowGatherEffect(1);
		}
		if (type == GameEngine.GetInstance().GetGatherType(2))
		{
			_gatherNum2 += N;
			GameTopBannerView.GetInstance().ShowGatherEffect(2);
		}
		if (type == GameEngine.GetInstance().GetGatherType(3))
		{
			_gatherNum3 += N;
			GameTopBannerView.GetInstance().ShowGatherEffect(3);
		}
		if (type == GameEngine.GetInstance().GetGatherType(4))
		{
			_gatherNum4 += N;
			GameTopBannerView.GetInstance().ShowGatherEffect(4);
		}
		// Victory is tested first and CheckLose runs only when CheckVictory is false, so when both
		// would hold only the victory is flagged as pending.
		if (CheckVictory())
		{
			GameEngine.GetInstance().GameVictoryPending();
		}
		else if (CheckLose())
		{
			GameEngine.GetInstance().GameLosePending();
		}
		// The banner refresh runs after the state checks in every case, including right after a
		// victory or loss has been flagged.
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}

	/// <summary>
	/// Single-step form of AddGatherTypeN, without the banner flash effect. Type 879 is handled
	/// apart: no counter changes, the banner is refreshed before the check, and only victory is
	/// tested, never loss.
	/// </summary>
	public void AddGatherType(int type)
	{
		if (type == 879)
		{
			GameTopBannerView.GetInstance().UpdateTargetObj();
			if (CheckVictory())
			{
				GameEngine.GetInstance().GameVictoryPending();
			}
		}
		else
		{
			// Same slot matching as AddGatherTypeN: every matching slot gains one, so a type held
			// by two slots advances two counters at once.
			if (type == GameEngine.GetInstance().GetGatherType(1))
			{
				_gatherNum1++;
			}
			if (type == GameEngine.GetInstance().GetGatherType(2))
			{
				_gatherNum2++;
			}
			if (type == GameEngine.GetInstance().GetGatherType(3))
			{
				_gatherNum3++;
			}
			if (type == GameEngine.GetInstance().GetGatherType(4))
			{
				_gatherNum4++;
			}
			if (CheckVictory())
			{
				GameEngine.GetInstance().GameVictoryPending();
			}
			else if (CheckLose())
			{
				GameEngine.GetInstance().GameLosePending();
			}
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
	}

	/// <summary>
	/// The IsGather methods below share one shape: read slots 1 to 4 from StageData and return true
	/// on the first slot equal to the listed code or codes, else false. This one tests 606, which
	/// GetGatherTarget and GetGatherNum route to the chained counts.
	/// </summary>
	public bool IsGatherChain()
	{
		if (StageData.GetInstance().GetGatherType(1) == 606)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 606)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 606)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 606)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Tests code 18 in any slot; 18 is also the one type that NeedUpdateTargetObjs can answer
	/// false for.
	/// </summary>
	public bool IsGatherMud()
	{
		if (StageData.GetInstance().GetGatherType(1) == 18)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 18)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 18)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 18)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherSand()
	{
		if (StageData.GetInstance().GetGatherType(1) == 664)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 664)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 664)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 664)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// True when any slot holds 22 or 23, so it equals IsGatherRescue() || IsGatherRescueInMud().
	/// </summary>
	public bool IsGatherTrapped()
	{
		if (StageData.GetInstance().GetGatherType(1) == 22)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 22)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 22)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 22)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(1) == 23)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 23)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 23)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 23)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherCube6()
	{
		if (StageData.GetInstance().GetGatherType(1) == 6)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 6)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 6)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 6)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherFlower()
	{
		if (StageData.GetInstance().GetGatherType(1) == 38)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 38)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 38)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 38)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Accepts any of three codes, 956, 957 or 958, in any slot.
	/// </summary>
	public bool IsGatherIceHeart()
	{
		if (StageData.GetInstance().GetGatherType(1) == 956 || StageData.GetInstance().GetGatherType(1) == 957 || StageData.GetInstance().GetGatherType(1) == 958)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 956 || StageData.GetInstance().GetGatherType(2) == 957 || StageData.GetInstance().GetGatherType(2) == 958)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 956 || StageData.GetInstance().GetGatherType(3) == 957 || StageData.GetInstance().GetGatherType(3) == 958)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 956 || StageData.GetInstance().GetGatherType(4) == 957 || StageData.GetInstance().GetGatherType(4) == 958)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only 602 counts here, while GetGatherTarget and GetGatherNum treat 602–605 alike and route
	/// all four to the musk target and count.
	/// </summary>
	public bool IsGatherMusk()
	{
		if (StageData.GetInstance().GetGatherType(1) == 602)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 602)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 602)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 602)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only 24 matches here, while GetGatherTarget and GetGatherNum also route 25 and 26 to the
	/// enemy numbers.
	/// </summary>
	public bool IsGatherEnemy()
	{
		if (StageData.GetInstance().GetGatherType(1) == 24)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 24)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 24)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 24)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherUFO()
	{
		if (StageData.GetInstance().GetGatherType(1) == 751)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 751)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 751)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 751)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherHat()
	{
		if (StageData.GetInstance().GetGatherType(1) == 752)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 752)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 752)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 752)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherBowling()
	{
		if (StageData.GetInstance().GetGatherType(1) == 765)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 765)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 765)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 765)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherPan()
	{
		if (StageData.GetInstance().GetGatherType(1) == 769)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 769)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 769)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 769)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherBear()
	{
		if (StageData.GetInstance().GetGatherType(1) == 773)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 773)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 773)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 773)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherWindmill()
	{
		if (StageData.GetInstance().GetGatherType(1) == 759)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 759)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 759)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 759)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherPiggy()
	{
		if (StageData.GetInstance().GetGatherType(1) == 747)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 747)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 747)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 747)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 787 is also the type for which GetGatherTarget asks GameEngine.CubeSpreadIceNum and
	/// GetGatherNum returns 0.
	/// </summary>
	public bool IsGatherSpreadIce()
	{
		if (StageData.GetInstance().GetGatherType(1) == 787)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 787)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 787)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 787)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Tests 663, the same code as IsGather5Power, so the two always give the same answer.
	/// </summary>
	public bool IsGatherSuperBlock()
	{
		if (StageData.GetInstance().GetGatherType(1) == 663)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 663)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 663)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 663)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherBomb5()
	{
		if (StageData.GetInstance().GetGatherType(1) == 786)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 786)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 786)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 786)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherEggy()
	{
		if (StageData.GetInstance().GetGatherType(1) == 763)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 763)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 763)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 763)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Code 8 is also what SetBackgroundMushroom1 writes into the grid. CubeTypeInGather rejects 8
	/// before it reads any slot, so a mushroom slot never matches there.
	/// </summary>
	public bool IsGatherMushroom()
	{
		if (StageData.GetInstance().GetGatherType(1) == 8)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 8)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 8)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 8)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherFoam()
	{
		if (StageData.GetInstance().GetGatherType(1) == 666)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 666)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 666)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 666)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherFoamFix()
	{
		if (StageData.GetInstance().GetGatherType(1) == 702)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 702)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 702)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 702)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Accepts any of the codes 32–35 in any slot.
	/// </summary>
	public bool IsGatherBird()
	{
		if (StageData.GetInstance().GetGatherType(1) == 35 || StageData.GetInstance().GetGatherType(1) == 34 || StageData.GetInstance().GetGatherType(1) == 33 || StageData.GetInstance().GetGatherType(1) == 32)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 35 || StageData.GetInstance().GetGatherType(2) == 34 || StageData.GetInstance().GetGatherType(2) == 33 || StageData.GetInstance().GetGatherType(2) == 32)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 35 || StageData.GetInstance().GetGatherType(3) == 34 || StageData.GetInstance().GetGatherType(3) == 33 || StageData.GetInstance().GetGatherType(3) == 32)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 35 || StageData.GetInstance().GetGatherType(4) == 34 || StageData.GetInstance().GetGatherType(4) == 33 || StageData.GetInstance().GetGatherType(4) == 32)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherCandy()
	{
		if (StageData.GetInstance().GetGatherType(1) == 716)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 716)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 716)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 716)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherDriftingBottle()
	{
		if (StageData.GetInstance().GetGatherType(1) == 960)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 960)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 960)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 960)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherTwoLight()
	{
		if (StageData.GetInstance().GetGatherType(1) == 948)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 948)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 948)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 948)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The Birth methods forward to StageData without extra logic; the rate getters return
	/// StageData's value unchanged.
	/// </summary>
	public bool IsBirthBall()
	{
		return StageData.GetInstance().IsBirthBall();
	}

	public bool IsBirthSailBoat()
	{
		return StageData.GetInstance().IsBirthSailBoat();
	}

	public int GetBirthSailBoatRate()
	{
		return StageData.GetInstance().GetBirthSailBoatRate();
	}

	public bool IsBirthDarts()
	{
		return StageData.GetInstance().IsBirthDarts();
	}

	public int GetBirthDartsRate()
	{
		return StageData.GetInstance().GetBirthDartsRate();
	}

	public bool IsGatherBall()
	{
		if (StageData.GetInstance().GetGatherType(1) == 745)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 745)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 745)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 745)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherCase()
	{
		if (StageData.GetInstance().GetGatherType(1) == 880)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 880)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 880)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 880)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Checks the same code, 663, as IsGatherSuperBlock.
	/// </summary>
	public bool IsGather5Power()
	{
		if (StageData.GetInstance().GetGatherType(1) == 663)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 663)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 663)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 663)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only 22 matches; 23 is tested by IsGatherRescueInMud, and IsGatherTrapped covers both.
	/// </summary>
	public bool IsGatherRescue()
	{
		if (StageData.GetInstance().GetGatherType(1) == 22)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 22)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 22)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 22)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherRescueInMud()
	{
		if (StageData.GetInstance().GetGatherType(1) == 23)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 23)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 23)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 23)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherDiamond()
	{
		if (StageData.GetInstance().GetGatherType(1) == 64)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 64)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 64)
		{
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 64)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only codes 7 and below can match; anything above 7 returns false before the slots are read.
	/// Example: with slot 1 set to 8, CubeTypeInGather(8) is still false, while CubeTypeInGather(3)
	/// is true if any slot holds 3. Negative codes are not rejected and are compared like the rest.
	/// </summary>
	public bool CubeTypeInGather(int cType)
	{
		if (cType > 7)
		{
			return false;
		}
		if (cType == StageData.GetInstance().GetGatherType(1))
		{
			return true;
		}
		if (cType == StageData.GetInstance().GetGatherType(2))
		{
			return true;
		}
		if (cType == StageData.GetInstance().GetGatherType(3))
		{
			return true;
		}
		if (cType == StageData.GetInstance().GetGatherType(4))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Gives the target for slot ii. Special gather types are checked in a fixed order, and each
	/// takes its target from StageData or GameEngine; only a type matching none of them falls back
	/// to _gatherTarget1–4. An ii outside 1–4 whose type matches no special case gives 0.
	/// GetGatherType here is this class's own method, not the StageData or GameEngine call used
	/// elsewhere in this class.
	/// </summary>
	public int GetGatherTarget(int ii)
	{
		if (GetGatherType(ii) == 787)
		{
			// For 787 the target is a count read from GameEngine on each call rather than a fixed
			// stage value, so it can change during play.
			return GameEngine.GetInstance().CubeSpreadIceNum();
		}
		// For 879 the target is StageData's jewel count, while GetGatherNum counts code-2 cells on
		// the grid for the same type.
		if (GetGatherType(ii) == 879)
		{
			return StageData.GetInstance().GetStageJewelsNum();
		}
		if (GetGatherType(ii) == 38)
		{
			return StageData.GetInstance().GetFlowerTarget();
		}
		if (GetGatherType(ii) == 602 || GetGatherType(ii) == 603 || GetGatherType(ii) == 604 || GetGatherType(ii) == 605)
		{
			return StageData.GetInstance().GetMuskTarget();
		}
		if (GetGatherType(ii) == 606)
		{
			return StageData.GetInstance().GetChainedTarget();
		}
		if (GetGatherType(ii) == 866)
		{
			return StageData.GetInstance().GetChainLockTarget();
		}
		if (GetGatherType(ii) == 868)
		{
			return StageData.GetInstance().GetBlackHoleTarget();
		}
		if (GetGatherType(ii) == 880)
		{
			return StageData.GetInstance().GetStageCaseNum();
		}
		if (GetGatherType(ii) == 664)
		{
			return StageData.GetInstance().GetTargetSand();
		}
		if (GetGatherType(ii) == 8)
		{
			return StageData.GetInstance().GetMushroomTarget();
		}
		if (GetGatherType(ii) == 96)
		{
			return StageData.GetInstance().GetCloudWallTarget();
		}
		// Enemy types 24, 25 and 26 share one target, so two slots holding different enemy types
		// report the same number.
		if (GetGatherType(ii) == 26 || GetGatherType(ii) == 25 || GetGatherType(ii) == 24)
		{
			return TargetEnemyNum;
		}
		if (ii == 1)
		{
			return _gatherTarget1;
		}
		if (ii == 2)
		{
			return _gatherTarget2;
		}
		if (ii == 3)
		{
			return _gatherTarget3;
		}
		if (ii == 4)
		{
			return _gatherTarget4;
		}
		return 0;
	}

	/// <summary>
	/// The GetCurrent getters pass on GameEngine's counts unchanged, except sand. GetGatherNum
	/// subtracts these counts from the StageData targets.
	/// </summary>
	public int GetCurrentFlowerNum()
	{
		return GameEngine.GetInstance().GetFlowerNum();
	}

	/// <summary>
	/// Counts cells of the separate _stageAsDataSand grid that hold 664 or 665, with a full
	/// row×colum scan on every call.
	/// </summary>
	public int GetCurrentSandNum()
	{
		int count = 0;
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (_stageAsDataSand[i, j] == 664 || _stageAsDataSand[i, j] == 665)
				{
					count++;
				}
			}
		}
		return count;
	}

	public int GetCurrentMuskNum()
	{
		return GameEngine.GetInstance().GetMuskNum();
	}

	public int GetCurrentChainedNum()
	{
		return GameEngine.GetInstance().GetChainedNum();
	}

	public int GetCurrentMushroomNum()
	{
		return GameEngine.GetInstance().GetMushroomNum();
	}

	public int GetCurrentFoamNum()
	{
		return GameEngine.GetInstance().GetFoamNum();
	}

	public int GetCurrentFoamFixNum()
	{
		return GameEngine.GetInstance().GetFoamFixNum();
	}

	public int GetCurrentCloudWallNum()
	{
		return GameEngine.GetInstance().GetCloudWallNum();
	}

	/// <summary>
	/// Returns true whenever no gather bullet sprites are in flight. While some are in flight it
	/// returns false only for a slot of type 18 and true for every other type.
	/// </summary>
	public bool NeedUpdateTargetObjs(int ii)
	{
		if (GameEngine.GetInstance().FlyingGatherBulletSpriteNum <= 0)
		{
			return true;
		}
		if (GetGatherType(ii) == 18)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Gives the progress value for slot ii, checking types in nearly the same order as
	/// GetGatherTarget. Most special types return target minus a current count; for example a
	/// flower target of 20 with GetFlowerNum at 5 returns 15. Ordinary types return the local
	/// _gatherNumN raised by AddGatherType and AddGatherTypeN, and an ii outside 1–4 gives 0.
	/// </summary>
	public int GetGatherNum(int ii)
	{
		// Type 787 always reports 0 here, while its target comes from GameEngine.
		if (GetGatherType(ii) == 787)
		{
			return 0;
		}
		if (GetGatherType(ii) == 879)
		{
			// For 879 the result is the number of code-2 cells, scanned over
			// StageData.GetStageRow() rows and GameEngine's colum columns rather than this class's
			// row and colum.
			int count = 0;
			for (int i = 0; i < StageData.GetInstance().GetStageRow(); i++)
			{
				for (int j = 0; j < GameEngine.GetInstance().colum; j++)
				{
					if (_stageAsData[i, j] == 2)
					{
						count++;
					}
				}
			}
			return count;
		}
		if (GetGatherType(ii) == 38)
		{
			return StageData.GetInstance().GetFlowerTarget() - GetCurrentFlowerNum();
		}
		if (GetGatherType(ii) == 602 || GetGatherType(ii) == 603 || GetGatherType(ii) == 604 || GetGatherType(ii) == 605)
		{
			return StageData.GetInstance().GetMuskTarget() - GetCurrentMuskNum();
		}
		if (GetGatherType(ii) == 606)
		{
			return StageData.GetInstance().GetChainedTarget() - GetCurrentChainedNum();
		}
		if (GetGatherType(ii) == 866)
		{
			return StageData.GetInstance().GetChainLockTarget() - GameEngine.GetInstance().GetCurrentChainLockNum();
		}
		if (GetGatherType(ii) == 664)
		{
			// Sand progress uses GetCurrentSandNum, so each call rescans the whole sand grid.
			return StageData.GetInstance().GetTargetSand() - GetCurrentSandNum();
		}
		if (GetGatherType(ii) == 8)
		{
			return StageData.GetInstance().GetMushroomTarget() - GetCurrentMushroomNum();
		}
		if (GetGatherType(ii) == 96)
		{
			return StageData.GetInstance().GetCloudWallTarget() - GetCurrentCloudWallNum();
		}
		if (GetGatherType(ii) == 868)
		{
			return StageData.GetInstance().GetBlackHoleTarget() - GameEngine.GetInstance().GetCurrentHoleNum();
		}
		if (GetGatherType(ii) == 26 || GetGatherType(ii) == 25 || GetGatherType(ii) == 24)
		{
			// Enemy progress is the target minus EnemyNum; for example TargetEnemyNum 10 and
			// EnemyNum 4 give 6.
			return TargetEnemyNum - EnemyNum;
		}
		if (ii == 1)
		{
			return _gatherNum1;
		}
		if (ii == 2)
		{
			return _gatherNum2;
		}
		if (ii == 3)
		{
			return _gatherNum3;
		}
		if (ii == 4)
		{
			return _gatherNum4;
		}
		return 0;
	}

	/// <summary>
	/// These target getters and GetStageKeyNum pass StageData's values on unchanged.
	/// </summary>
	public int GetTargetMud()
	{
		return StageData.GetInstance().GetStageTargetMud();
	}

	public int GetTargetFoam()
	{
		return StageData.GetInstance().GetStageTargetFoam();
	}

	public int GetTargetFoamFix()
	{
		return StageData.GetInstance().GetStageTargetFoamFix();
	}

	public int GetStageKeyNum()
	{
		return StageData.GetInstance().GetStageKeyNum();
	}

	/// <summary>
	/// Counts cells holding 18–21, 39–58 or 66–85 across the whole grid. This is wider than
	/// BackgroundMudAll, which accepts only 18–21, and it includes the 39–58 range that
	/// BackgroundMushroomAll also accepts.
	/// </summary>
	public int GetMudNum()
	{
		int count = 0;
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
                if (_stageAsData[i, j] == 18 || _stageAsData[i, j] == 19 || _stageAsData[i, j] == 20 || _stageAsData[i, j] == 21 || _stageAsData[i, j] == 39 || _stageAsData[i, j] == 40 || _stageAsData[i, j] == 41 || _stageAsData[i, j] == 42 || _stageAsData[i, j] == 43 || _stageAsData[i, j] == 44 || _stageAsData[i, j] == 45 || _stageAsData[i, j] == 46 || _stageAsData[i, j] == 47 || _stageAsData[i, j] == 48 || _stageAsData[i, j] == 49 || _stageAsData[i, j] == 50 || _stageAsData[i, j] == 51 || _stageAsData[i, j] == 52 || _stageAsData[i, j] == 53 || _stageAsData[i, j] == 54 || _stageAsData[i, j] == 55 || _stageAsData[i, j] == 56 || _stageAsData[i, j] == 57 || _stageAsData[i, j] == 58 || _stageAsData[i, j] == 66 || _stageAsData[i, j] == 67 || _stageAsData[i, j] == 68 || _stageAsData[i, j] == 69 || _stageAsData[i, j] == 70 || _stageAsData[i, j] == 71 || _stageAsData[i, j] == 72 || _stageAsData[i, j] == 73 || _stageAsData[i, j] == 74 || _stageAsData[i, j] == 75 || _stageAsData[i, j] == 76 || _stageAsData[i, j] == 77 || _stageAsData[i, j] == 78 || _stageAsData[i, j] == 79 || _stageAsData[i, j] == 80 || _stageAsData[i, j] == 81 || _stageAsData[i, j] == 82 || _stageAsData[i, j] == 83 || _stageAsData[i, j] == 84 || _stageAsData[i, j] == 85)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// True only for codes 18–21; BackgroundMud1 and BackgroundMud2 narrow this to 18 and 19.
	/// </summary>
	public bool BackgroundMudAll(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return false;
		}
		if (y < 0 || y >= colum)
		{
			return false;
		}
		return _stageAsData[x, y] == 18 || _stageAsData[x, y] == 19 || _stageAsData[x, y] == 20 || _stageAsData[x, y] == 21;
	}

	public bool BackgroundMud1(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return false;
		}
		if (y < 0 || y >= colum)
		{
			return false;
		}
		return _stageAsData[x, y] == 18;
	}

	public bool BackgroundMud2(int x, int y)
	{
		if (x < 0 || x >= row)
		{
			return false;
		}
		if (y < 0 || y >= colum)
		{
			return false;
		}
		return _stageAsData[x, y] == 19;
	}
}
