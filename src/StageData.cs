/*
 * Loads a stage's tile grid from GetStageDataArray into _dataGJ, then either writes it out as C#
 * source text for an int[,] field or answers gameplay queries about it. Each grid holds
 * GetStageRow() board rows followed by extra rows: row R (R = GetStageRow()) holds mode, moves and
 * a target at column 4, row R+1 holds a color sequence or rescue and boss parameters, and row R+2
 * holds the cube type count and per-slot gather types. The converters and GetStageData overwrite
 * _dataGJ. Every getter from GetGatherType on reads the stage loaded last, so one of those must
 * run first.
 */
using System.IO;
public partial class StageData {
	/// <summary>
	/// Maps one tile value to another through an ordered chain of checks where the first match
	/// wins, so each value is remapped exactly once and the result is never fed back in. For
	/// example BACKGROUND_MUD_4 becomes BACKGROUND_BLANK_NO_CUBE, while BACKGROUND_BLANK_NO_CUBE
	/// itself becomes BACKGROUND_MUD_1. Because of this, applying the method twice to the same cell
	/// gives a different value than applying it once.
	/// </summary>
	private int ConvertSingle(int t) {
		if (t == BACKGROUND_BLANK_NO_CUBE) {
			return BACKGROUND_MUD_1;
		}
		if (t == 14) {
			return BACKGROUND_MUD_2;
		}
		else if (t == 15) {
			return BACKGROUND_MUD_3;
		}
		else if (t == 16) {
			return BACKGROUND_MUD_4;
		}
		
		if (t == BACKGROUND_BLANK_NO_CUBE_MUD_4) {
			return BACKGROUND_TARGET_CHAIN;
		}
		
		if (t == BACKGROUND_MUD_1) {
			return BACKGROUND_FRUIT_ENEMY_1;
		}
		else if (t == BACKGROUND_MUD_2) {
			return BACKGROUND_FRUIT_ENEMY_2;
		}
		else if (t == BACKGROUND_MUD_3) {
			return BACKGROUND_FRUIT_ENEMY_3;
		}
		else if (t == BACKGROUND_MUD_4) {
			return BACKGROUND_BLANK_NO_CUBE;
		}
		
		if (t == BACKGROUND_BLANK_TRAPPED_FRUIT) {
			return 14;
		}
		else if (t == BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT) {
			return 15;
		}
		else if (t == BACKGROUND_FRUIT_ENEMY_1) {
			return 16;
		}
		else if (t == BACKGROUND_FRUIT_ENEMY_2) {
			return BACKGROUND_BLANK_NO_CUBE_MUD_4;
		}
		else if (t == BACKGROUND_FRUIT_ENEMY_3) {
			return BACKGROUND_BUG;
		}
		else if (t == BACKGROUND_BUG) {
			return BACKGROUND_BUG_MUD_1;
		}
		else if (t == BACKGROUND_BUG_MUD_1) {
			return BACKGROUND_BUG_MUD_2;
		}
		else if (t == BACKGROUND_BUG_MUD_2) {
			return BACKGROUND_BUG_MUD_3;
		}
		else if (t == BACKGROUND_BUG_MUD_3) {
			return BACKGROUND_BUG_MUD_4;
		}
		else if (t == BACKGROUND_BUG_MUD_4) {
			return BACKGROUND_EGG_2;
		}
		else if (t == BACKGROUND_EGG_1) {
			return BACKGROUND_EGG_3;
		}
		else if (t == BACKGROUND_EGG_2) {
			return BACKGROUND_EGG_4;
		}
		else if (t == BACKGROUND_EGG_3) {
			return BACKGROUND_FLOWER_1;
		}
		else if (t == BACKGROUND_EGG_4) {
			return BACKGROUND_FLOWER_2;
		}
		else if (t == BACKGROUND_FLOWER_1) {
			return BACKGROUND_FLOWER_3;
		}
		else if (t == BACKGROUND_FLOWER_2) {
			return BACKGROUND_PIG;
		}
		else if(t == BACKGROUND_FLOWER_3) {
			return BACKGROUND_SPREAD_ICE;
		}
		else if (t == BACKGROUND_MUSHROOM_1_MUD_1) {
			return BACKGROUND_KEY;
		}
		else if (t == BACKGROUND_MUSHROOM_4_MUD_4) {
			return BACKGROUND_PUMPKIN_2;
		}
		else if (t == BACKGROUND_MUSHROOM_5_MUD_1) {
			return BACKGROUND_PUMPKIN_3;
		}
		else if (t == BACKGROUND_MUSHROOM_5_MUD_2) {
			return BACKGROUND_PUMPKIN_4;
		}
		else if (t == BACKGROUND_MUSHROOM_5_MUD_3) {
			return BACKGROUND_BLANK_TRAPPED_FRUIT;
		}
		else if (t == BACKGROUND_MUSHROOM_5_MUD_4) {
			return BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT;
		}
		else if (t == BACKGROUND_SUN) {
			return BACKGROUND_MUSHROOM_1_MUD_1;
		}
		else if (t == BACKGROUND_PUMPKIN_1) {
			return BACKGROUND_MUSHROOM_1_MUD_2;
		}
		else if (t == BACKGROUND_PUMPKIN_2) {
			return BACKGROUND_MUSHROOM_1_MUD_3;
		}
		else if (t == BACKGROUND_PUMPKIN_3) {
			return BACKGROUND_MUSHROOM_1_MUD_4;
		}
		else if (t == BACKGROUND_PUMPKIN_4) {
			return BACKGROUND_MUSHROOM_2_MUD_1;
		}
		else if (t == BACKGROUND_KEY) {
			return BACKGROUND_MUSHROOM_2_MUD_2;
		}
		else if (t == BACKGROUND_PIG) {
			return BACKGROUND_MUSHROOM_2_MUD_3;
		}
		else if (t == BACKGROUND_CHAIN_1_MUD_1) {
			return BACKGROUND_MUSHROOM_2_MUD_4;
		}
		else if (t == BACKGROUND_CHAIN_1_MUD_2) {
			return BACKGROUND_MUSHROOM_3_MUD_1;
		}
		else if (t == BACKGROUND_CHAIN_1_MUD_3) {
			return BACKGROUND_MUSHROOM_3_MUD_2;
		}
		else if (t == BACKGROUND_CHAIN_1_MUD_4) {
			return BACKGROUND_MUSHROOM_3_MUD_3;
		}
		else if (t == BACKGROUND_CHAIN_2_MUD_1) {
			return BACKGROUND_MUSHROOM_3_MUD_4;
		}
		else if (t == BACKGROUND_CHAIN_2_MUD_2) {
			return BACKGROUND_MUSHROOM_4_MUD_1;
		}
		else if (t == BACKGROUND_CHAIN_2_MUD_3) {
			return BACKGROUND_MUSHROOM_4_MUD_2;
		}
		else if (t == BACKGROUND_CHAIN_2_MUD_4) {
			return BACKGROUND_MUSHROOM_4_MUD_3;
		}
		else if (t == BACKGROUND_CHAIN_3_MUD_1) {
			return BACKGROUND_MUSHROOM_4_MUD_4;
		}
		else if (t == BACKGROUND_CHAIN_3_MUD_2) {
			return BACKGROUND_MUSHROOM_5_MUD_1;
		}
		else if (t == BACKGROUND_CHAIN_3_MUD_3) {
			return BACKGROUND_MUSHROOM_5_MUD_2;
		}
		else if (t == BACKGROUND_CHAIN_3_MUD_4) {
			return BACKGROUND_MUSHROOM_5_MUD_3;
		}
		else if (t == BACKGROUND_CHAIN_4_MUD_1) {
			return BACKGROUND_MUSHROOM_5_MUD_4;
		}
		else if (t == BACKGROUND_CHAIN_4_MUD_2) {
			return BACKGROUND_CHAIN_1_MUD_1;
		}
		else if (t == BACKGROUND_CHAIN_4_MUD_3) {
			return BACKGROUND_CHAIN_1_MUD_2;
		}
		else if (t == BACKGROUND_CHAIN_4_MUD_4) {
			return BACKGROUND_CHAIN_1_MUD_3;
		}
		else if (t == BACKGROUND_CHAIN_5_MUD_1) {
			return BACKGROUND_CHAIN_1_MUD_4;
		}
		else if (t == BACKGROUND_CHAIN_5_MUD_2) {
			return BACKGROUND_CHAIN_2_MUD_1;
		}
		else if (t == BACKGROUND_CHAIN_5_MUD_3) {
			return BACKGROUND_CHAIN_2_MUD_2;
		}
		else if (t == BACKGROUND_CHAIN_5_MUD_4) {
			return BACKGROUND_CHAIN_2_MUD_3;
		}
		else if (t == BACKGROUND_HONEY) {
			return BACKGROUND_CHAIN_2_MUD_4;
		}
		else if (t == BACKGROUND_HONEY_POT_1) {
			return BACKGROUND_CHAIN_3_MUD_1;
		}
		else if (t == BACKGROUND_HONEY_POT_2) {
			return BACKGROUND_CHAIN_3_MUD_2;
		}
		else if (t == BACKGROUND_HONEY_POT_3) {
			return BACKGROUND_CHAIN_3_MUD_3;
		}
		else if (t == BACKGROUND_CLOUD_CHAIN_1) {
			return BACKGROUND_CHAIN_3_MUD_4;
		}
		else if (t == BACKGROUND_CLOUD_CHAIN_2) {
			return BACKGROUND_CHAIN_4_MUD_1;
		}
		else if (t == BACKGROUND_CLOUD_CHAIN_3) {
			return BACKGROUND_CHAIN_4_MUD_2;
		}
		else if (t == BACKGROUND_KEY_CLOUD_CHAIN_1) {
			return BACKGROUND_CHAIN_4_MUD_3;
		}
		else if (t == BACKGROUND_KEY_CLOUD_CHAIN_2) {
			return BACKGROUND_CHAIN_4_MUD_4;
		}
		else if (t == BACKGROUND_KEY_CLOUD_CHAIN_3) {
			return BACKGROUND_CHAIN_5_MUD_1;
		}
		else if (t == BACKGROUND_CLOUD_WALL_1) {
			return BACKGROUND_CHAIN_5_MUD_2;
		}
		else if (t == BACKGROUND_CLOUD_WALL_2) {
			return BACKGROUND_CHAIN_5_MUD_3;
		}
		else if (t == BACKGROUND_CLOUD_WALL_3) {
			return BACKGROUND_CHAIN_5_MUD_4;
		}
		else if (t >= 200 && t <= 265) {
			return t + BACKGROUND_BOMB_5_CHAIN_5;
		}
		else if (t == BACKGROUND_MUSHROOM_1_MUD_2) {
			return BACKGROUND_CHAIN_LOCK;
		}
		else if (t == BACKGROUND_MUSHROOM_1_MUD_3) {
			return BACKGROUND_CHAIN_KEY;
		}
		else if (t == BACKGROUND_MUSHROOM_1_MUD_4) {
			return BACKGROUND_BLACK_HOLE;
		}
		else if (t == BACKGROUND_MUSHROOM_2_MUD_1) {
			return BACKGROUND_BLACK_HOLE_CLOSE;
		}
		else if (t == BACKGROUND_MUSHROOM_2_MUD_2) {
			return BACKGROUND_BLACK_HOLE_1;
		}
		else if (t == BACKGROUND_MUSHROOM_2_MUD_3) {
			return BACKGROUND_BLACK_HOLE_2;
		}
		else if (t == BACKGROUND_MUSHROOM_2_MUD_4) {
			return BACKGROUND_BLACK_HOLE_3;
		}
		else if (t == BACKGROUND_MUSHROOM_3_MUD_1) {
			return BACKGROUND_BLACK_HOLE_4;
		}
		else if (t == BACKGROUND_MUSHROOM_3_MUD_2) {
			return BACKGROUND_BLACK_HOLE_5;
		}
		else if (t == BACKGROUND_MUSHROOM_3_MUD_3) {
			return BACKGROUND_BLACK_HOLE_6;
		}
		else if (t == BACKGROUND_MUSHROOM_3_MUD_4) {
			return BACKGROUND_BLACK_HOLE_7;
		}
		else if (t == BACKGROUND_MUSHROOM_4_MUD_1) {
			return BACKGROUND_BLACK_HOLE_8;
		}
		else if (t == BACKGROUND_MUSHROOM_4_MUD_2) {
			return BACKGROUND_BLACK_HOLE_9;
		}
		else if (t == BACKGROUND_MUSHROOM_4_MUD_3) {
			return BACKGROUND_GOLDEN;
		}
		
		else if (t >= BACKGROUND_BOMB_5_CHAIN_5 && t <= BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_4) {
			return t + 280;
		}
		
		else if (t == BACKGROUND_MUSHROOM_4_MUD_4) {
			return BACKGROUND_WHITE_MINE_1;
		}
		else if (t == BACKGROUND_MUSHROOM_5_MUD_1) {
			return BACKGROUND_WHITE_MINE_2;
		}
		else if (t == BACKGROUND_MUSHROOM_5_MUD_2) {
			return BACKGROUND_WHITE_MINE_3;
		}
		
		// Values matched by no branch pass through unchanged.
		return t;
	}
	
	/// <summary>
	/// Variant used for the gather-type row. BACKGROUND_CLOUD_WALL_1_MUD_2 gets its own target, and
	/// BACKGROUND_EGG_2 is kept as is, where ConvertSingle would turn it into BACKGROUND_EGG_4.
	/// Every other value goes through ConvertSingle.
	/// </summary>
	private int ConvertSingleTarget(int t) {
		if (t == BACKGROUND_CLOUD_WALL_1_MUD_2) {
			return BACKGROUND_KEY;
		}
		else if (t == BACKGROUND_EGG_2) {
			return t;
		}
		return ConvertSingle(t);
	}
	
	/// <summary>
	/// Forces the gather count to 1 when the slot's gather type is BACKGROUND_MUSHROOM_3; otherwise
	/// it returns the stored count.
	/// </summary>
	private int ConvertGatherNum(int t, int targetType) {
		if (targetType == BACKGROUND_MUSHROOM_3) {
			return 1;
		}
		return t;
	}
	
	/// <summary>
	/// Writes the stage as C# source with board tiles remapped by ConvertSingle. The three extra
	/// rows are copied mostly raw, apart from the gather counts and gather types, which are
	/// remapped.
	/// </summary>
	public void ConvertStage (int stage, StreamWriter sw) {
		_dataGJ = GetStageDataArray(stage);
		
		sw.WriteLine("    private int[,] stage" + stage + "Data = {");
		int temp;
		for (int i=0; i<(int)GetStageRow(); i++) {
			sw.Write("        {");
			for (int j=0; j<(int)GetStageColum(); j++) {
				temp = ConvertSingle(_dataGJ[i, j]);
				// Pads values below BACKGROUND_MUSHROOM_3 with two spaces and values below
				// BACKGROUND_CLOUD_WALL_1_MUD_2 with one, so narrower values line up in columns
				// with wider ones in the generated text.
				if (temp < BACKGROUND_MUSHROOM_3) {
					sw.Write("  ");
				}
				else if (temp < BACKGROUND_CLOUD_WALL_1_MUD_2)
				{
					sw.Write(" ");
				}
				sw.Write(temp);
				if (j < GetStageColum()-1)
				{
					sw.Write(",");
				}
			}
			sw.WriteLine("},");
		}
		
		int row = GetStageRow();
		sw.Write("        {");
		for (int j=0; j<(int)GetStageColum(); j++)
		{
			// Columns 0 to 3 of row R, including mode and moves, are written raw; from column 4
			// on, each count is adjusted by the gather type it pairs with.
			if (j >= 4)
			{
				// Column j pairs with gather slot j-3 in row R+2, so column 4 goes with slot 1 and
				// column 5 with slot 2.
				temp = ConvertGatherNum(_dataGJ[row,j],_dataGJ[row + 2, j-3]);
			if (temp < BACKGROUND_MUSHROOM_3)
			{
					sw.Write("  ");
				}
				else if (temp < BACKGROUND_CLOUD_WALL_1_MUD_2)
				{
					sw.Write(" ");
				}
				sw.Write(temp);
			}
			else {
				temp = _dataGJ[row,j];
				if (temp < BACKGROUND_MUSHROOM_3)
				{
					sw.Write("  ");
				}
				else if (temp < BACKGROUND_CLOUD_WALL_1_MUD_2)
				{
					sw.Write(" ");
				}
				sw.Write(_dataGJ[row, j]);
			}
			if (j < GetStageColum()-1)
			{
				sw.Write(",");
			}
		}
		sw.WriteLine("},");
		
		row ++;
		sw.Write("        {");
		for (int j=0; j<(int)GetStageColum(); j++)
		{
			temp = _dataGJ[row, j];
			if (temp < BACKGROUND_MUSHROOM_3)
			{
				sw.Write("  ");
			}
			else if (temp < BACKGROUND_CLOUD_WALL_1_MUD_2)
			{
				sw.Write(" ");
			}
			sw.Write(_dataGJ[row, j]);
			if (j < GetStageColum()-1)
			{
				sw.Write(",");
			}
		}
		sw.WriteLine("},");
		row ++;
		sw.Write("        {");
		for (int j=0; j<(int)GetStageColum(); j++)
		{
			// Column 0 of row R+2 is the cube type count that GetStageData reads, so it is written
			// raw rather than mapped as a tile type.
			if (j == 0)
			{
				temp = _dataGJ[row, j];
				if (temp < BACKGROUND_MUSHROOM_3)
				{
					sw.Write("  ");
				}
				else if (temp < BACKGROUND_CLOUD_WALL_1_MUD_2)
				{
					sw.Write(" ");
				}
				sw.Write(_dataGJ[row, j]);
			}
			else {
				temp = ConvertSingleTarget(_dataGJ[row, j]);
				if (temp < BACKGROUND_MUSHROOM_3) {
					sw.Write("  ");
				}
				else if (temp < BACKGROUND_CLOUD_WALL_1_MUD_2)
				{
					sw.Write(" ");
				}
				sw.Write(temp);
			}
			if (j < GetStageColum()-1)
			{
				sw.Write(",");
			}
		}
		// The final row has no trailing comma, so the array initializer is closed correctly.
		sw.WriteLine("}");
		
		sw.WriteLine("    };");
	}
	
	/// <summary>
	/// Rewrites the stage with no value mapping. Board rows keep the two-level padding, but the
	/// three extra rows use only one space before values below BACKGROUND_MUSHROOM_3 and none
	/// otherwise.
	/// </summary>
	public void ConvertStage2BitTo3Bit (int stage, StreamWriter sw) {
		_dataGJ = GetStageDataArray(stage);
		
		sw.WriteLine("    private int[,] stage" + stage + "Data = {");
		int temp;
		for (int i=0; i<(int)GetStageRow(); i++) {
			sw.Write("        {");
			for (int j=0; j<(int)GetStageColum(); j++) {
				temp = _dataGJ[i, j];
				if (temp < BACKGROUND_MUSHROOM_3) {
					sw.Write("  ");
				}
				else if (temp < BACKGROUND_CLOUD_WALL_1_MUD_2) {
					sw.Write(" ");
				}
				sw.Write(temp);
				if (j < GetStageColum()-1)
				{
					sw.Write(",");
				}
			}
			sw.WriteLine("},");
		}
		
		int row = GetStageRow();
		sw.Write("        {");
		for (int j=0; j<(int)GetStageColum(); j++)
		{
			if (j >= 4)
			{
				temp = _dataGJ[row, j];
				if (temp < BACKGROUND_MUSHROOM_3) {
					sw.Write(" ");
				}
				sw.Write(temp);
			}
			else
			{
				if (_dataGJ[row, j] < BACKGROUND_MUSHROOM_3) {
					sw.Write(" ");
				}
				sw.Write(_dataGJ[row, j]);
			}
			if (j < GetStageColum()-1)
			{
				sw.Write(",");
			}
		}
		sw.WriteLine("},");
		
		row ++;
		sw.Write("        {");
		for (int j=0; j<(int)GetStageColum(); j++)
		{
			if (_dataGJ[row, j] < BACKGROUND_MUSHROOM_3) {
				sw.Write(" ");
			}
			sw.Write(_dataGJ[row, j]);
			if (j < GetStageColum()-1)
			{
				sw.Write(",");
			}
		}
		sw.WriteLine("},");
		row ++;
		sw.Write("        {");
		for (int j=0; j<(int)GetStageColum(); j++)
		{
			if (j == 0)
			{
				if (_dataGJ[row, j] < BACKGROUND_MUSHROOM_3) {
					sw.Write(" ");
				}
				sw.Write(_dataGJ[row, j]);
			}
			else {
				temp = _dataGJ[row, j];
				if (temp < BACKGROUND_MUSHROOM_3) {
					sw.Write(" ");
				}
				sw.Write(temp);
			}
			if (j < GetStageColum()-1)
			{
				sw.Write(",");
			}
		}
		sw.WriteLine("}");
		
		sw.WriteLine("    };");
	}
	
	/// <summary>
	/// Writes rows 0 to 8 of the stage regardless of GetStageRow(), so the grid must have at least
	/// nine rows. Each row gets an extra trailing 1 column. The stage's own extra rows are
	/// discarded and replaced by the fixed rows written below.
	/// </summary>
	public void ConvertStage8ColumTo9ColumForSuperJewels (int stage, StreamWriter sw) {
		_dataGJ = GetStageDataArray(stage);
		
		sw.WriteLine("    private int[,] stage" + stage + "Data = {");
		int temp;
		for (int i=0; i<(int)9; i++) {
			sw.Write("        {");
			for (int j=0; j<(int)GetStageColum(); j++) {
				temp = _dataGJ[i, j];
				if (temp < BACKGROUND_MUSHROOM_3) {
					sw.Write("  ");
				}
				else if (temp < BACKGROUND_CLOUD_WALL_1_MUD_2)
				{
					sw.Write(" ");
				}
				sw.Write(temp);
				if (j < GetStageColum()-1)
				{
					sw.Write(",");
				}
			}
			sw.Write(",  1");
			sw.WriteLine("},");
		}
		
		// These four rows are written verbatim for every stage this method handles.
		sw.WriteLine("        {  1,  1,  1,  1,  1,  1,  1,  1,  1},");
		sw.WriteLine("        {  3, 15,25000,25000,  1,  0,  0,  0,  0},");
		sw.WriteLine("        {  0,  0,  0,  0,  0,  0,  0,  0,  0},");
		sw.WriteLine("        {  6,879,  0,  0,  0,  0,  0,  0,  0}");
		sw.WriteLine("    };");
	}
	
	/// <summary>
	/// Adds a ninth column: 1 on each board row and 0 on each extra row. If the board has nine rows
	/// or fewer, it also inserts a row of nine 1s before the extra rows.
	/// </summary>
	public void ConvertStage8ColumTo9Colum (int stage, StreamWriter sw) {
		_dataGJ = GetStageDataArray(stage);
		
		// A stage that already has nine or more columns produces no output at all, not even the
		// field header.
		if (GetStageColum() >= 9) return;
		
		sw.WriteLine("    private int[,] stage" + stage + "Data = {");
		int temp;
		for (int i=0; i<(int)GetStageRow(); i++) {
			sw.Write("        {");
			for (int j=0; j<(int)GetStageColum(); j++) {
				temp = _dataGJ[i, j];
				if (temp < BACKGROUND_MUSHROOM_3) {
					sw.Write("  ");
				}
				else if (temp < BACKGROUND_CLOUD_WALL_1_MUD_2)
				{
					sw.Write(" ");
				}
				sw.Write(temp);
				if (j < GetStageColum()-1)
				{
					sw.Write(",");
				}
			}
			sw.Write(",  1");
			sw.WriteLine("},");
		}
		if (GetStageRow() <= 9) {
			// This inserted row always has nine entries, so it only fits when the stage had eight
			// columns.
			sw.WriteLine("        {  1,  1,  1,  1,  1,  1,  1,  1,  1},");
		}
		
		int row = GetStageRow();
		sw.Write("        {");
		for (int j=0; j<(int)GetStageColum(); j++)
		{
			if (j >= 4)
			{
				temp = _dataGJ[row,j];
				if (temp < BACKGROUND_MUSHROOM_3) {
					sw.Write(" ");
				}
				sw.Write(temp);
			}
			else {
				if (_dataGJ[row, j] < BACKGROUND_MUSHROOM_3) {
					sw.Write(" ");
				}
				sw.Write(_dataGJ[row, j]);
			}
			if (j < GetStageColum()-1)
			{
				sw.Write(",");
			}
		}
		sw.Write(",  0");
		sw.WriteLine("},");

		row ++;
		sw.Write("        {");
		for (int j=0; j<(int)GetStageColum(); j++)
		{
			if (_dataGJ[row, j] < BACKGROUND_MUSHROOM_3) {
				sw.Write(" ");
			}
			sw.Write(_dataGJ[row, j]);
			if (j < GetStageColum()-1)
			{
				sw.Write(",");
			}
		}
		sw.Write(",  0");
		sw.WriteLine("},");
		row ++;
		sw.Write("        {");
		for (int j=0; j<(int)GetStageColum(); j++)
		{
			if (j == 0)
			{
				if (_dataGJ[row, j] < BACKGROUND_MUSHROOM_3) {
					sw.Write(" ");
				}
				sw.Write(_dataGJ[row, j]);
			}
			else {
				temp = _dataGJ[row, j];
				// The old last column of row R+2 is replaced by 0 before the new 0 column is
				// appended. With eight columns, column 7 is zeroed and column 8 is added as 0.
				if ( j == GetStageColum()-1) {
					temp = 0;
				}
				
				if (temp < BACKGROUND_MUSHROOM_3) {
					sw.Write(" ");
				}
				sw.Write(temp);
			}
			if (j < GetStageColum()-1)
			{
				sw.Write(",");
			}
		}
		sw.Write(",  0");
		sw.WriteLine("}");
		
		sw.WriteLine("    };");
	}
	
    /// <summary>
    /// Fills the caller's arrays with the loaded stage and returns the count of board cells whose
    /// value is in the jewel set checked below. The caller's arrays must be at least GetStageRow()
    /// by GetStageColum().
    /// </summary>
    public int GetStageData(int stage, ref int[,] targetData, 
                            ref int[,] targetDataArrow, ref int[,] targetDataBorder,
                            ref int[,] targetDataColor, ref int[,] targetDataVolution,
                            ref int[,] targetDataSand, ref int[,] targetDataMud,
                            out int stageMode, out int moves, out int cubeTypeCount) {
        int jewelCount = 0;
        _dataGJ = GetStageDataArray(stage);

		// The six layer arrays are copied before the null check below, so they are filled even
		// when the tile grid is null.
		for (int i=0; i<GetStageRow(); i++) {
            for (int j=0; j<GetStageColum(); j++) {
                targetDataArrow[i,j] = _dataArrowGJ[i,j];
                targetDataBorder[i,j] = _dataBorderGJ[i,j];
                targetDataColor[i,j] = _dataColorGJ[i,j];
                targetDataVolution[i, j] = _dataVolutionGJ[i, j];
				targetDataSand[i,j] = _dataSandGJ[i,j];
				targetDataMud[i,j] = _dataMudGJ[i,j];
            }
        }

		// When the grid is null the method returns fixed defaults: mode 0, moves 0 and five cube
		// types, with a count of 0.
		if (_dataGJ == null)
		{
			stageMode = 0;
			moves = 0;
			cubeTypeCount = 5;
			return 0;
		}
		
        for (int i=0; i<GetStageRow(); i++) {
            for (int j=0; j<GetStageColum(); j++) {
                targetData[i,j] = _dataGJ[i,j];
                // A cell counts if its value is 1, 8, 9, BACKGROUND_MUSHROOM_3,
                // BACKGROUND_MUSHROOM_4, BACKGROUND_MUSHROOM_5 or BACKGROUND_SUN.
                if (_dataGJ[i, j] == 1 || _dataGJ[i, j] ==  8 || _dataGJ[i, j] ==  9 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_3
                    || _dataGJ[i, j] == BACKGROUND_MUSHROOM_4 || _dataGJ[i, j] == BACKGROUND_MUSHROOM_5 || _dataGJ[i ,j] == BACKGROUND_SUN) {
                    jewelCount ++;
                }
            }
        }
		// Mode and moves come from row R, columns 0 and 1. The cube type count comes from row R+2,
		// column 0.
		stageMode = _dataGJ[GetStageRow(), 0];
		moves = _dataGJ[GetStageRow(), 1];
		cubeTypeCount = _dataGJ[GetStageRow()+2, 0];
        return jewelCount;
    }

	/// <summary>
	/// Reads the stage array directly and does not touch _dataGJ, so it can be called without
	/// changing the loaded stage.
	/// </summary>
	public bool IsBossStage(int stage)
	{
		// Stage numbers outside 1 to MapPanel.STAGE_NUM are reported as not boss stages, so the
		// array is never fetched for them.
		if (stage < 1 || stage > MapPanel.STAGE_NUM) return false;
		int[,] data = GetStageDataArray(stage);
		// Checks column 0 of the third-from-last row. When the array ends at row R+2, this is the
		// same mode cell that GetStageData reads.
		if (data[data.GetLength(0) - 3, 0] == BACKGROUND_BLANK_NO_CUBE)
		{
			return true;
		}
		return false;
	}
	
	public int GetGatherType(int slot)
	{
		int type = _dataGJ[GetStageRow()+2, slot];
		// All four egg variants are reported as BACKGROUND_EGG_4, so callers can compare against
		// one value; GetGatherTypeEx returns the stored value unchanged.
		if (type == BACKGROUND_EGG_1 || type == BACKGROUND_EGG_2 || type == BACKGROUND_EGG_3 || type == BACKGROUND_EGG_4) type = BACKGROUND_EGG_4;
		return type;
	}
	
	public int GetGatherTypeEx(int slot)
	{
		return _dataGJ[GetStageRow()+2, slot];
	}

    /// <summary>
    /// Scans columns from 8 down to 0 and returns one past the rightmost column that holds any
    /// value other than 1. If columns 7 and 8 are all 1 and column 6 is not, it returns 7. It
    /// assumes at least nine columns, and a grid made entirely of 1s returns 9, not 0.
    /// </summary>
    public int GetActualColumNum() {
        for (int i=8; i>=0; i--) {
            for (int j=0; j<GetStageRow(); j++) {
                if (_dataGJ[j,i] != 1) {
                    return i + 1;
                }
            }
        }
        return 9;
    }

    public int GetActualRowNum() {
		// Row counts above BACKGROUND_MUSHROOM_3 are capped at that value without scanning.
		if (GetStageRow() > BACKGROUND_MUSHROOM_3) return BACKGROUND_MUSHROOM_3;

        // Scans from the bottom board row upward. It returns one past the lowest row holding a
        // value other than 1, or the full row count if every cell is 1.
        for (int i=GetStageRow()-1; i>=0; i--) {
            for (int j=0; j<GetStageColum(); j++) {
                if (_dataGJ[i,j] != 1) {
                    return i + 1;
                }
            }
        }
        return GetStageRow();
    }

	public int GetColorSeq() {
		// Copies the first seven entries of row R+1 into the shared StageManager color sequence,
		// so both the grid and _colorSeq need at least seven columns.
		for (int i=0; i<7; i++)
			StageManager.GetInstance()._colorSeq[i] = _dataGJ[GetStageRow() + 1, i];
		// Column 4 of row R is also returned by the rescue, pig, egg and boss target getters;
		// which meaning applies depends on the stage type.
		return _dataGJ[GetStageRow(), 4];
	}
	
	public int GetRescueTarget(out int rescueCredit1, out int rescueCredit2, out int rescueCredit3, out int rescueCredit4) {
		// The four rescue credits share row R+1 with the color sequence and the boss attack
		// parameters, so only one of these readings fits a given stage.
		rescueCredit1 = _dataGJ[GetStageRow() + 1, 0];
		rescueCredit2 = _dataGJ[GetStageRow() + 1, 1];
		rescueCredit3 = _dataGJ[GetStageRow() + 1, 2];
		rescueCredit4 = _dataGJ[GetStageRow() + 1, 3];
		return  _dataGJ[GetStageRow(), 4];
	}
	
	public int GetPigTarget() {
		return _dataGJ[GetStageRow(), 4];
	}
	
	public int GetEggTarget() {
		return _dataGJ[GetStageRow(), 4];
	}
	
	public int GetBossTarget() {
		return _dataGJ[GetStageRow(), 4];
	}
	
	/// <summary>
	/// Boss cube types occupy the same row R+2 slots as the gather types.
	/// </summary>
	public int GetBossCubeType(int index) {
		return _dataGJ[GetStageRow()+2, index];
	}
	
	public int GetBossAttackGap() {
		return _dataGJ[GetStageRow()+1, 0];
	}
	
	public int GetBossAttackTargetNum() {
		return _dataGJ[GetStageRow()+1, 1];
	}
	
	public int GetBossAttackTypeNum() {
		return _dataGJ[GetStageRow()+1, 2];
	}
	
	/// <summary>
	/// Counts fruit-enemy cells of all three kinds, plain and at each of four mud levels. Rows come
	/// from GetStageRow(), but columns are bounded by GameEngine's colum, which must not exceed the
	/// grid's width.
	/// </summary>
	public int GetEnemyTarget ()
	{
		int count = 0;
		for (int i=0; i<GetStageRow(); i++)
		{
			for (int j=0; j<GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_1 || _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_2 || _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_3
					|| _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_1_MUD_1 || _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_1_MUD_2 || _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_1_MUD_3 || _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_1_MUD_4
					|| _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_2_MUD_1 || _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_2_MUD_2 || _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_2_MUD_3 || _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_2_MUD_4
					|| _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_3_MUD_1 || _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_3_MUD_2 || _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_3_MUD_3 || _dataGJ[i,j] == BACKGROUND_FRUIT_ENEMY_3_MUD_4)
				{
					count ++;
				}
			}
		}
		return count;
	}
	
	/// <summary>
	/// Counts only the three plain flower values, using the same row and column bounds as
	/// GetEnemyTarget.
	/// </summary>
	public int GetFlowerTarget ()
	{
		int count = 0;
		for (int i=0; i<GetStageRow(); i++)
		{
			for (int j=0; j<GameEngine.GetInstance().colum; j++)
			{
				if (_dataGJ[i,j] == BACKGROUND_FLOWER_1 || _dataGJ[i,j] == BACKGROUND_FLOWER_2 || _dataGJ[i,j] == BACKGROUND_FLOWER_3)
				{
					count ++;
				}
			}
		}
		return count;
	}
}
