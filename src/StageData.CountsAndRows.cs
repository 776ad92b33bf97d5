/*
 * Counts cells of the _dataGJ stage grid whose codes fall in fixed sets, and finds the lowest and
 * highest rows that hold anything besides codes 1 or 59. The first index is the row. GetStageRow
 * leaves off the array's last three rows, so row scans never reach them, but
 * DiamondForbiddenBirthInColum reads one of them directly. Column bounds come from GameEngine's
 * colum in some methods and from the array width in others, and GetStageWallNum uses a fixed 11 by
 * 9 area.
 */
using UnityEngine;
public partial class StageData
{
	public int GetStageCaseNum()
	{
		// Counts cells coded 881 through 929, except the codes ending in zero (890, 900, 910,
		// 920).
		int result = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == 881 || _dataGJ[i, j] == 882 || _dataGJ[i, j] == 883 || _dataGJ[i, j] == 884 || _dataGJ[i, j] == 885 || _dataGJ[i, j] == 886 || _dataGJ[i, j] == 887 || _dataGJ[i, j] == 888 || _dataGJ[i, j] == 889 || _dataGJ[i, j] == 891 || _dataGJ[i, j] == 892 || _dataGJ[i, j] == 893 || _dataGJ[i, j] == 894 || _dataGJ[i, j] == 895 || _dataGJ[i, j] == 896 || _dataGJ[i, j] == 897 || _dataGJ[i, j] == 898 || _dataGJ[i, j] == 899 || _dataGJ[i, j] == 901 || _dataGJ[i, j] == 902 || _dataGJ[i, j] == 903 || _dataGJ[i, j] == 904 || _dataGJ[i, j] == 905 || _dataGJ[i, j] == 906 || _dataGJ[i, j] == 907 || _dataGJ[i, j] == 908 || _dataGJ[i, j] == 909 || _dataGJ[i, j] == 911 || _dataGJ[i, j] == 912 || _dataGJ[i, j] == 913 || _dataGJ[i, j] == 914 || _dataGJ[i, j] == 915 || _dataGJ[i, j] == 916 || _dataGJ[i, j] == 917 || _dataGJ[i, j] == 918 || _dataGJ[i, j] == 919 || _dataGJ[i, j] == 921 || _dataGJ[i, j] == 922 || _dataGJ[i, j] == 923 || _dataGJ[i, j] == 924 || _dataGJ[i, j] == 925 || _dataGJ[i, j] == 926 || _dataGJ[i, j] == 927 || _dataGJ[i, j] == 928 || _dataGJ[i, j] == 929)
				{
					result++;
				}
			}
		}
		return result;
	}

	public bool IsBlockNeedToGolden(int xCo, int yCo)
	{
		// Coordinates outside the stage rows or GameEngine's column count answer false instead of
		// indexing the array.
		if (xCo < 0 || xCo >= GetStageRow()) return false;
		if (yCo < 0 || yCo >= GameEngine.GetInstance().colum) return false;
		// The test works by exclusion: any code absent from this list gives true, so a cell coded
		// 1 gives false and a cell coded 2 gives true.
		if (_dataGJ[xCo, yCo] != 1 && _dataGJ[xCo, yCo] != 870 && _dataGJ[xCo, yCo] != 871 && _dataGJ[xCo, yCo] != 872 && _dataGJ[xCo, yCo] != 873 && _dataGJ[xCo, yCo] != 874 && _dataGJ[xCo, yCo] != 875 && _dataGJ[xCo, yCo] != 876 && _dataGJ[xCo, yCo] != 877 && _dataGJ[xCo, yCo] != 878 && _dataGJ[xCo, yCo] != 802 && _dataGJ[xCo, yCo] != 803 && _dataGJ[xCo, yCo] != 804 && _dataGJ[xCo, yCo] != 805 && _dataGJ[xCo, yCo] != 806 && _dataGJ[xCo, yCo] != 807 && _dataGJ[xCo, yCo] != 808 && _dataGJ[xCo, yCo] != 809 && _dataGJ[xCo, yCo] != 810 && _dataGJ[xCo, yCo] != 813 && _dataGJ[xCo, yCo] != 814 && _dataGJ[xCo, yCo] != 815 && _dataGJ[xCo, yCo] != 816 && _dataGJ[xCo, yCo] != 817 && _dataGJ[xCo, yCo] != 818 && _dataGJ[xCo, yCo] != 819 && _dataGJ[xCo, yCo] != 820 && _dataGJ[xCo, yCo] != 821 && _dataGJ[xCo, yCo] != 824 && _dataGJ[xCo, yCo] != 825 && _dataGJ[xCo, yCo] != 826 && _dataGJ[xCo, yCo] != 827 && _dataGJ[xCo, yCo] != 828 && _dataGJ[xCo, yCo] != 829 && _dataGJ[xCo, yCo] != 830 && _dataGJ[xCo, yCo] != 831 && _dataGJ[xCo, yCo] != 832 && _dataGJ[xCo, yCo] != 835 && _dataGJ[xCo, yCo] != 836 && _dataGJ[xCo, yCo] != 837 && _dataGJ[xCo, yCo] != 838 && _dataGJ[xCo, yCo] != 839 && _dataGJ[xCo, yCo] != 840 && _dataGJ[xCo, yCo] != 841 && _dataGJ[xCo, yCo] != 842 && _dataGJ[xCo, yCo] != 843 && _dataGJ[xCo, yCo] != 846 && _dataGJ[xCo, yCo] != 847 && _dataGJ[xCo, yCo] != 848 && _dataGJ[xCo, yCo] != 849 && _dataGJ[xCo, yCo] != 850 && _dataGJ[xCo, yCo] != 851 && _dataGJ[xCo, yCo] != 852 && _dataGJ[xCo, yCo] != 853 && _dataGJ[xCo, yCo] != 854 && _dataGJ[xCo, yCo] != 857 && _dataGJ[xCo, yCo] != 858 && _dataGJ[xCo, yCo] != 859 && _dataGJ[xCo, yCo] != 860 && _dataGJ[xCo, yCo] != 861 && _dataGJ[xCo, yCo] != 862 && _dataGJ[xCo, yCo] != 863 && _dataGJ[xCo, yCo] != 864 && _dataGJ[xCo, yCo] != 865 && _dataGJ[xCo, yCo] != 931 && _dataGJ[xCo, yCo] != 932 && _dataGJ[xCo, yCo] != 933 && _dataGJ[xCo, yCo] != 59 && _dataGJ[xCo, yCo] != 60 && _dataGJ[xCo, yCo] != 61 && _dataGJ[xCo, yCo] != 62 && _dataGJ[xCo, yCo] != 63 && _dataGJ[xCo, yCo] != 746 && _dataGJ[xCo, yCo] != 951 && _dataGJ[xCo, yCo] != 952 && _dataGJ[xCo, yCo] != 953 && _dataGJ[xCo, yCo] != 963 && _dataGJ[xCo, yCo] != 964 && _dataGJ[xCo, yCo] != 965 && _dataGJ[xCo, yCo] != 954 && _dataGJ[xCo, yCo] != 764 && _dataGJ[xCo, yCo] != 753 && _dataGJ[xCo, yCo] != 754 && _dataGJ[xCo, yCo] != 755 && _dataGJ[xCo, yCo] != 756 && _dataGJ[xCo, yCo] != 757 && _dataGJ[xCo, yCo] != 758 && _dataGJ[xCo, yCo] != 788 && _dataGJ[xCo, yCo] != 934 && _dataGJ[xCo, yCo] != 935 && _dataGJ[xCo, yCo] != 936 && _dataGJ[xCo, yCo] != 937)
		{
			return true;
		}
		return false;
	}

	public int GetStageJewelsNum()
	{
		// Tallies every in-range cell whose code is outside IsBlockNeedToGolden's exclusion list.
		int count = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (IsBlockNeedToGolden(i, j))
				{
					count++;
				}
			}
		}
		return count;
	}

	public int GetStageKeyNum()
	{
		// Counts cells coded 64, 93 to 95, or 647 to 658.
		int result = 0;
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i, j] == 64 || _dataGJ[i, j] == 93 || _dataGJ[i, j] == 94 || _dataGJ[i, j] == 95 || _dataGJ[i, j] == 647 || _dataGJ[i, j] == 648 || _dataGJ[i, j] == 649 || _dataGJ[i, j] == 650 || _dataGJ[i, j] == 651 || _dataGJ[i, j] == 652 || _dataGJ[i, j] == 653 || _dataGJ[i, j] == 654 || _dataGJ[i, j] == 655 || _dataGJ[i, j] == 656 || _dataGJ[i, j] == 657 || _dataGJ[i, j] == 658)
				{
					result++;
				}
			}
		}
		return result;
	}

	public int GetStageWallNum()
	{
		int result = 0;
		if (_dataGJ == null)
		{
			return 0;
		}
		// This fixed 11 by 9 area ignores GetStageRow and the column count, so the array must be
		// at least that large or indexing throws, and cells beyond it are never counted. Counted
		// codes are 1, 8 to 12 and 59.
		for (int i = 0; i < 11; i++)
		{
			for (int j = 0; j < 9; j++)
			{
				if (_dataGJ[i, j] == 1 || _dataGJ[i, j] == 8 || _dataGJ[i, j] == 9 || _dataGJ[i, j] == 10 || _dataGJ[i, j] == 11 || _dataGJ[i, j] == 12 || _dataGJ[i, j] == 59)
				{
					result++;
				}
			}
		}
		return result;
	}

	public int GetToppestRow()
	{
		// Scans downward from the top stage row. With 8 stage rows where rows 7 and 6 hold only 1s
		// and row 5 holds a 3, the result is 5.
		for (int row = GetStageRow() - 1; row >= 0; row--)
		{
			for (int i = 0; i < GetStageColum(); i++)
			{
				if (_dataGJ[row, i] != 1 && _dataGJ[row, i] != 59)
				{
					return row;
				}
			}
		}
		// When every row holds only 1 or 59, the top stage row is returned. A null grid makes
		// GetStageRow 0, so this gives -1.
		return GetStageRow() - 1;
	}

	public int GetBottomRow(int colIndex)
	{
		// colIndex must lie within the array width, or indexing throws.
		for (int i = 0; i < GetStageRow(); i++)
		{
			if (_dataGJ[i, colIndex] != 1 && _dataGJ[i, colIndex] != 59)
			{
				return i;
			}
		}
		// Returns 0 both when row 0 qualifies and when no row does, so callers cannot tell these
		// two cases apart.
		return 0;
	}

	public int GetBottomRow()
	{
		// Searches from row 0 upward across all columns and returns the lowest row that holds any
		// cell other than 1 or 59.
		for (int i = 0; i < GetStageRow(); i++)
		{
			for (int j = 0; j < GetStageColum(); j++)
			{
				if (_dataGJ[i, j] != 1 && _dataGJ[i, j] != 59)
				{
					return i;
				}
			}
		}
		return 0;
	}

	public int GetStageRow()
	{
		if (_dataGJ == null)
		{
			return 0;
		}
		// A 14-row array gives 11 stage rows, indices 0 to 10, which leaves indices 11 to 13
		// outside every row scan here.
		return _dataGJ.GetLength(0) - 3;
	}

	public int GetStageColum()
	{
		if (_dataGJ == null)
		{
			return 0;
		}
		return _dataGJ.GetLength(1);
	}

	public bool DiamondForbiddenBirthInColum(int c)
	{
		// Columns out of range always count as forbidden.
		if (c < 0 || c >= GetStageColum())
		{
			return true;
		}
		// Reads the second of the three extra rows, which is index 12 in a 14-row array. Code 1
		// there forbids the column.
		if (_dataGJ[GetStageRow() + 1, c] == 1)
		{
			return true;
		}
		return false;
	}
}
