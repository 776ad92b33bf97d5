/*
 * Counts and flags stage objectives by scanning a level's cell grid, and reads per-stage settings
 * stored in the rows after the grid. _dataGJ is one 2D int array. Rows 0 to GetStageRow()-1 are
 * board cells, scanned across GameEngine.GetInstance().colum columns. Row GetStageRow() holds the
 * target score, the full score and four gather targets in columns 2 to 7, and row GetStageRow()+1
 * holds spawn settings in columns 6 to 8. Count methods add one per cell whose code is in a listed
 * set or range, Have methods stop at the first matching cell, and sand and mud are read from the
 * separate layers _dataSandGJ and _dataMudGJ at the same row and column.
 */
using UnityEngine;

public partial class StageData
{
	/// <summary>
	/// Counts board cells holding any plain or muddy musk code. All codes sit in one OR, so each
	/// cell adds at most 1. A board with GetStageRow() of 0 skips the loop and returns 0.
	/// </summary>
	public int GetMuskTarget()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			// The column bound comes from the engine singleton and is read again on every pass, so
			// _dataGJ must be at least that wide or indexing throws IndexOutOfRangeException.
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_MUSK_1 || _dataGJ[i, j] == BACKGROUND_MUSK_2 || _dataGJ[i, j] == BACKGROUND_MUSK_3 || _dataGJ[i, j] == BACKGROUND_D_MUSK || _dataGJ[i, j] == BACKGROUND_MUSK_1_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSK_1_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSK_1_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSK_1_MUD_4 || _dataGJ[i, j] == BACKGROUND_MUSK_2_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSK_2_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSK_2_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSK_2_MUD_4 || _dataGJ[i, j] == BACKGROUND_MUSK_3_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSK_3_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSK_3_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSK_3_MUD_4 || _dataGJ[i, j] == BACKGROUND_D_MUSK_MUD_1 || _dataGJ[i, j] == BACKGROUND_D_MUSK_MUD_2 || _dataGJ[i, j] == BACKGROUND_D_MUSK_MUD_3 || _dataGJ[i, j] == BACKGROUND_D_MUSK_MUD_4)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Counts chained cells through three separate tests, not one OR. A cell therefore adds 1 for
	/// each test it passes, so a value that is in the literal list and also in one of the ranges
	/// would add 2.
	/// </summary>
	public int GetChainedTarget()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == 3 || _dataGJ[i, j] == 4 || _dataGJ[i, j] == 5 || _dataGJ[i, j] == 6 || _dataGJ[i, j] == 7 || _dataGJ[i, j] == 659 || _dataGJ[i, j] == 659 || _dataGJ[i, j] == 659 || _dataGJ[i, j] == 659 || _dataGJ[i, j] == 659)
				{
					count++;
				}
				// This is an inclusive numeric range, so every code whose value lies between
				// BACKGROUND_CHAIN_1_MUD_1 and BACKGROUND_CHAIN_5_MUD_4 counts, named or not.
				if (_dataGJ[i, j] >= BACKGROUND_CHAIN_1_MUD_1 && _dataGJ[i, j] <= BACKGROUND_CHAIN_5_MUD_4)
				{
					count++;
				}
				// This is another inclusive range and depends on how the constants are ordered:
				// every value from BACKGROUND_BUG_CHAIN_1 up to BACKGROUND_BOMB_MAX_CHAIN_5 adds
				// 1.
				if (_dataGJ[i, j] >= BACKGROUND_BUG_CHAIN_1 && _dataGJ[i, j] <= BACKGROUND_BOMB_MAX_CHAIN_5)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Scans the sand layer _dataSandGJ, not _dataGJ, so that array must also span GetStageRow()
	/// rows and colum columns. Only the two sand codes count.
	/// </summary>
	public int GetTargetSand()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataSandGJ[i, j] == FRAME_SAND_1 || _dataSandGJ[i, j] == FRAME_SAND_2)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Counts exact BACKGROUND_CHAIN_LOCK cells. GetStageKeyLockNum tests the same single value
	/// over the same grid, so the two always return equal counts.
	/// </summary>
	public int GetChainLockTarget()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_CHAIN_LOCK)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Tests a single code, so the result is the number of board cells equal to
	/// BACKGROUND_BLACK_HOLE.
	/// </summary>
	public int GetBlackHoleTarget()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_BLACK_HOLE)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Counts mushroom cells in all plain and muddy forms. The literals 8 and 9 are matched as raw
	/// values next to the named constants, and one OR keeps each cell to at most 1.
	/// </summary>
	public int GetMushroomTarget()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == 8 || _dataGJ[i, j] == 9 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_3 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_4 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_5 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_1_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_1_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_1_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_1_MUD_4 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_2_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_2_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_2_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_2_MUD_4 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_3_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_3_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_3_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_3_MUD_4 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_4_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_4_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_4_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_4_MUD_4 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_5_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_5_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_5_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_5_MUD_4)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Counts cells equal to any of the three cloud wall codes; other cloud codes, such as the
	/// cloud chain codes, are not included.
	/// </summary>
	public int GetCloudWallTarget()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_CLOUD_WALL_1 || _dataGJ[i, j] == BACKGROUND_CLOUD_WALL_2 || _dataGJ[i, j] == BACKGROUND_CLOUD_WALL_3)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Reads column 4 of the settings row rather than scanning the board. This is the same cell as
	/// GetGatherTarget(1) and the t1 output of GetStageGatherTarget.
	/// </summary>
	public int GetDiamondTarget()
	{
		return _dataGJ[GetStageRow(), 4];
	}

	/// <summary>
	/// Sums the gather targets in columns 4 to 7. A slot is added only when GetGatherTypeEx for it
	/// is not negative; for example, types 2, -1, 0 and -1 with targets 10, 5, 8 and 3 give 10 + 8
	/// = 18. If every type is negative, the result is 0.
	/// </summary>
	public int GetTotalGatherTarget()
	{
		int total = 0;
		if (GetGatherTypeEx(1) >= 0)
		{
			total += _dataGJ[GetStageRow(), 4];
		}
		if (GetGatherTypeEx(2) >= 0)
		{
			total += _dataGJ[GetStageRow(), 5];
		}
		if (GetGatherTypeEx(3) >= 0)
		{
			total += _dataGJ[GetStageRow(), 6];
		}
		if (GetGatherTypeEx(4) >= 0)
		{
			total += _dataGJ[GetStageRow(), 7];
		}
		return total;
	}

	/// <summary>
	/// Reads the spawn-settings row GetStageRow()+1. _dataGJ therefore needs at least
	/// GetStageRow()+2 rows and 9 columns, or this throws IndexOutOfRangeException.
	/// </summary>
	public bool IsBirthBall()
	{
		return _dataGJ[GetStageRow() + 1, 8] == BACKGROUND_BALL;
	}

	/// <summary>
	/// The test is strictly greater than 1, so a stored 0 or 1 both mean no sailboat, while
	/// GetBirthSailBoatRate returns the raw value. For example, 1 gives false here but 1 from the
	/// rate getter.
	/// </summary>
	public bool IsBirthSailBoat()
	{
		return _dataGJ[GetStageRow() + 1, 7] > 1;
	}

	/// <summary>
	/// Returns the unfiltered value of column 7 in the spawn row. GetStageCaseTarget reads the same
	/// cell, so both return the same number.
	/// </summary>
	public int GetBirthSailBoatRate()
	{
		return _dataGJ[GetStageRow() + 1, 7];
	}

	/// <summary>
	/// Uses the same greater-than-1 threshold as the sailboat check, but on column 6 of the spawn
	/// row.
	/// </summary>
	public bool IsBirthDarts()
	{
		return _dataGJ[GetStageRow() + 1, 6] > 1;
	}

	/// <summary>
	/// Returns column 6 unchanged, including the values 0 and 1, which IsBirthDarts treats as off.
	/// </summary>
	public int GetBirthDartsRate()
	{
		return _dataGJ[GetStageRow() + 1, 6];
	}

	/// <summary>
	/// slot is 1-based. Slot 1 maps to column 4 and slot 4 to column 7. A slot of 0 reads the
	/// full-score column 3.
	/// </summary>
	public int GetGatherTarget(int slot)
	{
		// slot is not range-checked. Column 3 + slot must lie inside the array, so slot 2 reads
		// column 5 and a slot below -3 throws.
		return _dataGJ[GetStageRow(), 3 + slot];
	}

	/// <summary>
	/// Reads the four gather targets into out parameters from columns 4 to 7 of the settings row.
	/// The return value is always 0, so callers must use the outputs.
	/// </summary>
	public int GetStageGatherTarget(out int t1, out int t2, out int t3, out int t4)
	{
		t1 = _dataGJ[GetStageRow(), 4];
		t2 = _dataGJ[GetStageRow(), 5];
		t3 = _dataGJ[GetStageRow(), 6];
		t4 = _dataGJ[GetStageRow(), 7];
		return 0;
	}

	/// <summary>
	/// Reads the same cell as GetBirthSailBoatRate, column 7 of the spawn row, so any change to one
	/// column mapping affects both methods.
	/// </summary>
	public int GetStageCaseTarget()
	{
		return _dataGJ[GetStageRow() + 1, 7];
	}

	/// <summary>
	/// Returns the target score both as the result and through targetScore; stageFullScore comes
	/// from column 3, which is also what GetGatherTarget(0) reads.
	/// </summary>
	public int GetStageTargetScore(out int targetScore, out int stageFullScore)
	{
		targetScore = _dataGJ[GetStageRow(), 2];
		stageFullScore = _dataGJ[GetStageRow(), 3];
		return targetScore;
	}

	/// <summary>
	/// Counts every cell whose code lies in the inclusive range from BACKGROUND_CANDY_POT_1_1 to
	/// BACKGROUND_CANDY_POT_6_4, so it relies on those constants being numbered consecutively in
	/// that order.
	/// </summary>
	public int GetStageCandyPotNum()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] >= BACKGROUND_CANDY_POT_1_1 && _dataGJ[i, j] <= BACKGROUND_CANDY_POT_6_4)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Counts mud cells from two layers in one OR. A cell matches if its _dataGJ code is plain mud,
	/// one of the literals 14 to 16, or a muddy variant, or if _dataMudGJ holds a MUD_1 to MUD_4
	/// code. A cell whose two layers both match still adds only 1.
	/// </summary>
	public int GetStageTargetMud()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUD_4 || _dataGJ[i, j] == 14 || _dataGJ[i, j] == 15 || _dataGJ[i, j] == 16 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_1_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_1_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_1_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_1_MUD_4 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_2_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_2_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_2_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_2_MUD_4 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_3_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_3_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_3_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_3_MUD_4 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_4_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_4_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_4_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_4_MUD_4 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_5_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_5_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_5_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_5_MUD_4 || _dataGJ[i, j] == BACKGROUND_CHAIN_1_MUD_1 || _dataGJ[i, j] == BACKGROUND_CHAIN_1_MUD_2 || _dataGJ[i, j] == BACKGROUND_CHAIN_1_MUD_3 || _dataGJ[i, j] == BACKGROUND_CHAIN_1_MUD_4 || _dataGJ[i, j] == BACKGROUND_CHAIN_2_MUD_1 || _dataGJ[i, j] == BACKGROUND_CHAIN_2_MUD_2 || _dataGJ[i, j] == BACKGROUND_CHAIN_2_MUD_3 || _dataGJ[i, j] == BACKGROUND_CHAIN_2_MUD_4 || _dataGJ[i, j] == BACKGROUND_CHAIN_3_MUD_1 || _dataGJ[i, j] == BACKGROUND_CHAIN_3_MUD_2 || _dataGJ[i, j] == BACKGROUND_CHAIN_3_MUD_3 || _dataGJ[i, j] == BACKGROUND_CHAIN_3_MUD_4 || _dataGJ[i, j] == BACKGROUND_CHAIN_4_MUD_1 || _dataGJ[i, j] == BACKGROUND_CHAIN_4_MUD_2 || _dataGJ[i, j] == BACKGROUND_CHAIN_4_MUD_3 || _dataGJ[i, j] == BACKGROUND_CHAIN_4_MUD_4 || _dataGJ[i, j] == BACKGROUND_CHAIN_5_MUD_1 || _dataGJ[i, j] == BACKGROUND_CHAIN_5_MUD_2 || _dataGJ[i, j] == BACKGROUND_CHAIN_5_MUD_3 || _dataGJ[i, j] == BACKGROUND_CHAIN_5_MUD_4 || _dataGJ[i, j] == BACKGROUND_MUSK_1_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSK_1_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSK_1_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSK_1_MUD_4 || _dataGJ[i, j] == BACKGROUND_MUSK_2_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSK_2_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSK_2_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSK_2_MUD_4 || _dataGJ[i, j] == BACKGROUND_MUSK_3_MUD_1 || _dataGJ[i, j] == BACKGROUND_MUSK_3_MUD_2 || _dataGJ[i, j] == BACKGROUND_MUSK_3_MUD_3 || _dataGJ[i, j] == BACKGROUND_MUSK_3_MUD_4 || _dataGJ[i, j] == BACKGROUND_D_MUSK_MUD_1 || _dataGJ[i, j] == BACKGROUND_D_MUSK_MUD_2 || _dataGJ[i, j] == BACKGROUND_D_MUSK_MUD_3 || _dataGJ[i, j] == BACKGROUND_D_MUSK_MUD_4 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_1_MUD_1 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_1_MUD_2 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_1_MUD_3 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_1_MUD_4 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_2_MUD_1 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_2_MUD_2 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_2_MUD_3 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_2_MUD_4 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_3_MUD_1 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_3_MUD_2 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_3_MUD_3 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_3_MUD_4 || _dataGJ[i, j] == BACKGROUND_BLANK_NO_CUBE_MUD_4 || _dataGJ[i, j] == BACKGROUND_BUG_MUD_1 || _dataGJ[i, j] == BACKGROUND_BUG_MUD_2 || _dataGJ[i, j] == BACKGROUND_BUG_MUD_3 || _dataGJ[i, j] == BACKGROUND_BUG_MUD_4 || _dataGJ[i, j] == BACKGROUND_CLOUD_CHAIN_1_MUD_1 || _dataGJ[i, j] == BACKGROUND_CLOUD_CHAIN_1_MUD_2 || _dataGJ[i, j] == BACKGROUND_CLOUD_CHAIN_1_MUD_3 || _dataGJ[i, j] == BACKGROUND_CLOUD_CHAIN_1_MUD_4 || _dataGJ[i, j] == BACKGROUND_CLOUD_CHAIN_2_MUD_1 || _dataGJ[i, j] == BACKGROUND_CLOUD_CHAIN_2_MUD_2 || _dataGJ[i, j] == BACKGROUND_CLOUD_CHAIN_2_MUD_3 || _dataGJ[i, j] == BACKGROUND_CLOUD_CHAIN_2_MUD_4 || _dataGJ[i, j] == BACKGROUND_CLOUD_CHAIN_3_MUD_1 || _dataGJ[i, j] == BACKGROUND_CLOUD_CHAIN_3_MUD_2 || _dataGJ[i, j] == BACKGROUND_CLOUD_CHAIN_3_MUD_3 || _dataGJ[i, j] == BACKGROUND_CLOUD_CHAIN_3_MUD_4 || _dataGJ[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_1 || _dataGJ[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_2 || _dataGJ[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_3 || _dataGJ[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_4 || _dataGJ[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_1 || _dataGJ[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_2 || _dataGJ[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_3 || _dataGJ[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_4 || _dataGJ[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_1 || _dataGJ[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_2 || _dataGJ[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_3 || _dataGJ[i, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_4 || _dataMudGJ[i, j] == BACKGROUND_MUD_1 || _dataMudGJ[i, j] == BACKGROUND_MUD_2 || _dataMudGJ[i, j] == BACKGROUND_MUD_3 || _dataMudGJ[i, j] == BACKGROUND_MUD_4)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Returns true at the first washer cell found in row-major order, and false if none is found,
	/// including when the board has no rows.
	/// </summary>
	public bool HaveWasher()
	{
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_WASHER)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Stops at the first BACKGROUND_SOAP cell; the result only reports presence, not how many soap
	/// cells there are.
	/// </summary>
	public bool HaveSoap()
	{
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_SOAP)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Reports an enemy if a cell holds one of the three plain enemy codes, or any code in the
	/// inclusive muddy-enemy range from BACKGROUND_FRUIT_ENEMY_1_MUD_1 to
	/// BACKGROUND_FRUIT_ENEMY_3_MUD_4.
	/// </summary>
	public bool HaveEnemy()
	{
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_1 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_2 || _dataGJ[i, j] == BACKGROUND_FRUIT_ENEMY_3)
				{
					return true;
				}
				if (_dataGJ[i, j] >= BACKGROUND_FRUIT_ENEMY_1_MUD_1 && _dataGJ[i, j] <= BACKGROUND_FRUIT_ENEMY_3_MUD_4)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Either windmill code is enough; the scan returns on the first one it meets.
	/// </summary>
	public bool HaveWindmill()
	{
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_WINDMILL || _dataGJ[i, j] == BACKGROUND_WINDMILL_5)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns true as soon as one cell equals BACKGROUND_DRIFTING_BOTTLE.
	/// </summary>
	public bool HaveDriftingBottle()
	{
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_DRIFTING_BOTTLE)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Any of the four candy box codes counts as present, and the scan returns on the first match.
	/// </summary>
	public bool HaveCandyBox()
	{
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_CANDY_BOX_1 || _dataGJ[i, j] == BACKGROUND_CANDY_BOX_2 || _dataGJ[i, j] == BACKGROUND_CANDY_BOX_3 || _dataGJ[i, j] == BACKGROUND_CANDY_BOX_4)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns true on the first BACKGROUND_EGGY_POT cell and false once the whole board has been
	/// scanned without one.
	/// </summary>
	public bool HaveEggyPot()
	{
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_EGGY_POT)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Tests the same code as GetChainLockTarget, so it gives the same count for the same stage
	/// data.
	/// </summary>
	public int GetStageKeyLockNum()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_CHAIN_LOCK)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Counts cells equal to any of the three white mine codes, adding 1 per matching cell.
	/// </summary>
	public int GetStageMineNum()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_WHITE_MINE_1 || _dataGJ[i, j] == BACKGROUND_WHITE_MINE_2 || _dataGJ[i, j] == BACKGROUND_WHITE_MINE_3)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Matches an explicit list of 42 foam codes: the 36 coloured ones from 1_1 to 6_6 plus the six
	/// Normal ones. It does not depend on their numeric order. The fixed foam codes are counted
	/// separately by GetStageTargetFoamFix.
	/// </summary>
	public int GetStageTargetFoam()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_FOAMBLOCK_1_1 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_1_2 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_1_3 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_1_4 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_1_5 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_1_6 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_2_1 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_2_2 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_2_3 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_2_4 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_2_5 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_2_6 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_3_1 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_3_2 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_3_3 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_3_4 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_3_5 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_3_6 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_4_1 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_4_2 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_4_3 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_4_4 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_4_5 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_4_6 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_5_1 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_5_2 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_5_3 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_5_4 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_5_5 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_5_6 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_6_1 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_6_2 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_6_3 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_6_4 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_6_5 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_6_6 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_Normal_1 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_Normal_2 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_Normal_3 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_Normal_4 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_Normal_5 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_Normal_6)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Counts only exact BACKGROUND_BLANK_TRAPPED_FRUIT cells; the in-mud trapped code is counted
	/// by GetStageTargetTrappedInMud instead.
	/// </summary>
	public int GetStageTargetTrapped()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_BLANK_TRAPPED_FRUIT)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Counts only cells equal to BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT; this code is not among the
	/// values GetStageTargetMud checks.
	/// </summary>
	public int GetStageTargetTrappedInMud()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Counts cells equal to either UFO code, one per cell.
	/// </summary>
	public int GetStageTargetUFO()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_UFO_1 || _dataGJ[i, j] == BACKGROUND_UFO_2)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Counts the six fixed foam codes, which are not among the codes GetStageTargetFoam lists.
	/// </summary>
	public int GetStageTargetFoamFix()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == BACKGROUND_FOAMBLOCK_FIX_1 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_FIX_2 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_FIX_3 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_FIX_4 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_FIX_5 || _dataGJ[i, j] == BACKGROUND_FOAMBLOCK_FIX_6)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Uses an inclusive range from BACKGROUND_FOAMBLOCK_1_1 to BACKGROUND_FOAMBLOCK_6_6 instead of
	/// a list. Any value between those bounds counts, and the Normal foam codes count only if their
	/// values fall inside that range.
	/// </summary>
	public int GetStageFoamColorNum()
	{
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] >= BACKGROUND_FOAMBLOCK_1_1 && _dataGJ[i, j] <= BACKGROUND_FOAMBLOCK_6_6)
				{
					count++;
				}
			}
		}
		return count;
	}
}
