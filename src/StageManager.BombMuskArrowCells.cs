/*
 * Classifies single cells of the stage grid by comparing the integer stored in _stageAsData
 * against fixed codes or blocks of codes. Arrow cells are read from _stageAsDataArrow instead.
 * Every query first rejects an x outside 0..row-1 or a y outside 0..colum-1 by returning false, so
 * callers can probe neighbours past the edge without guarding. The bomb queries match a block of
 * consecutive codes and report the position inside it as a 1-based counter. The arrow queries
 * unpack a signed value into a direction digit and a paired cell coordinate. No method here writes
 * to either grid, so the queries can run in any order once the arrays and their dimensions are
 * set.
 */
using UnityEngine;

public partial class StageManager : MonoBehaviour
{
	/// <summary>
	/// Matches code 108 only; the two methods that follow test 109 and 110 with the same guard and
	/// differ only in the constant.
	/// </summary>
	public bool BackgroundCloudWall3Mud2(int x,int y)
	{
		// x indexes the first dimension of _stageAsData, so it is bounded by row; a negative or
		// too-large x returns false instead of throwing IndexOutOfRangeException.
		if(x < 0 || x >= row){
			return false;
		}
		// y indexes the second dimension and is bounded by colum; every method below repeats this
		// two-step guard before touching an array.
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 108);
	}	

	/// <summary>
	/// True only for code 109.
	/// </summary>
	public bool BackgroundCloudWall3Mud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 109);
	}
	
	/// <summary>
	/// True only for code 110.
	/// </summary>
	public bool BackgroundCloudWall3Mud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 110);
	}	
	

	/// <summary>
	/// Treats codes 111 through 135 as one bomb block and turns the offset inside it into a
	/// counter: code 111 gives 1, code 120 gives 10, code 135 gives 25. Code 136 fails here and is
	/// taken by BackgroundBomb2.
	/// </summary>
	public bool BackgroundBomb1(int x,int y,out int bombCounter)
	{
		// An out parameter must be assigned on every path, so it is zeroed before the early
		// returns; a false result always comes with a counter of 0.
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// The upper bound is exclusive, so the block holds exactly 25 codes.
		isB = (_stageAsData[x,y] >= 111) && (_stageAsData[x,y] < (111 + 25));
		if(isB == true){
			// Adding 1 makes the counter start at 1, which leaves 0 to mean that the cell is not
			// in this block.
			bombCounter = _stageAsData[x,y] - 111 + 1;
		}
		
		return isB;
	}		
	
	/// <summary>
	/// Same scheme over 136..160; code 150 yields 150 - 136 + 1 = 15.
	/// </summary>
	public bool BackgroundBomb2(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		isB = (_stageAsData[x,y] >= 136) && (_stageAsData[x,y] < (136 + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - 136 + 1;
		}
		
		return isB;
	}		
	
	/// <summary>
	/// Block 161..185; code 185 yields 25.
	/// </summary>
	public bool BackgroundBomb3(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		isB = (_stageAsData[x,y] >= 161) && (_stageAsData[x,y] < (161 + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - 161 + 1;
		}
		
		return isB;
	}		
	
	/// <summary>
	/// Block 186..210. The four blocks from 111 sit back to back, each 25 codes wide, so a code
	/// matches at most one of these four methods.
	/// </summary>
	public bool BackgroundBomb5(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		isB = (_stageAsData[x,y] >= 186) && (_stageAsData[x,y] < (186 + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - 186 + 1;
		}
		
		return isB;
	}		
	
	/// <summary>
	/// Chain1 variants share base 217. The first three kinds take consecutive 25-code blocks
	/// (217..241, 242..266, 267..291), and the fifth kind takes the single code 292.
	/// </summary>
	public bool BackgroundBomb1Chain1(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Code 230 yields 230 - 217 + 1 = 14.
		isB = (_stageAsData[x,y] >= 217) && (_stageAsData[x,y] < (217 + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - 217 + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb2Chain1(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// The base is written as 217+25, i.e. 242, so this block starts right after
		// BackgroundBomb1Chain1's last code, 241.
		isB = (_stageAsData[x,y] >= (217+25)) && (_stageAsData[x,y] < ((217+25) + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (217+25) + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb3Chain1(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Base 217+25*2 = 267, giving block 267..291.
		isB = (_stageAsData[x,y] >= (217+25*2)) && (_stageAsData[x,y] < ((217+25*2) + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (217+25*2) + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb5Chain1(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// The exclusive upper bound is base + 1, so only code 292 passes and the counter is always
		// 1 when this returns true.
		isB = (_stageAsData[x,y] >= (217+25*3)) && (_stageAsData[x,y] < ((217+25*3) + 1));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (217+25*3) + 1;
		}
		
		return isB;
	}		
	
	/// <summary>
	/// Chain2 repeats the Chain1 layout with base 294, which is 77 above the Chain1 base: 294..318,
	/// 319..343, 344..368, then the single code 369.
	/// </summary>
	public bool BackgroundBomb1Chain2(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Code 300 yields 300 - 294 + 1 = 7.
		isB = (_stageAsData[x,y] >= 294) && (_stageAsData[x,y] < (294 + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - 294 + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb2Chain2(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Base 294+25 = 319, block 319..343.
		isB = (_stageAsData[x,y] >= (294+25)) && (_stageAsData[x,y] < ((294+25) + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (294+25) + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb3Chain2(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Base 294+50 = 344, block 344..368.
		isB = (_stageAsData[x,y] >= (294+25*2)) && (_stageAsData[x,y] < ((294+25*2) + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (294+25*2) + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb5Chain2(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Only code 369 passes, so the counter is 1 whenever the result is true.
		isB = (_stageAsData[x,y] >= (294+25*3)) && (_stageAsData[x,y] < ((294+25*3) + 1));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (294+25*3) + 1;
		}
		
		return isB;
	}		
	
	/// <summary>
	/// Chain3 uses base 371: 371..395, 396..420, 421..445, and the single code 446.
	/// </summary>
	public bool BackgroundBomb1Chain3(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		isB = (_stageAsData[x,y] >= 371) && (_stageAsData[x,y] < (371 + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - 371 + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb2Chain3(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Base 396, so code 400 yields counter 5.
		isB = (_stageAsData[x,y] >= (371+25)) && (_stageAsData[x,y] < ((371+25) + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (371+25) + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb3Chain3(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Base 421, block 421..445.
		isB = (_stageAsData[x,y] >= (371+25*2)) && (_stageAsData[x,y] < ((371+25*2) + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (371+25*2) + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb5Chain3(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Only code 446 passes, counter 1.
		isB = (_stageAsData[x,y] >= (371+25*3)) && (_stageAsData[x,y] < ((371+25*3) + 1));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (371+25*3) + 1;
		}
		
		return isB;
	}		
	
	/// <summary>
	/// Chain4 uses base 448: 448..472, 473..497, 498..522, and the single code 523.
	/// </summary>
	public bool BackgroundBomb1Chain4(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		isB = (_stageAsData[x,y] >= 448) && (_stageAsData[x,y] < (448 + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - 448 + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb2Chain4(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Base 473, block 473..497.
		isB = (_stageAsData[x,y] >= (448+25)) && (_stageAsData[x,y] < ((448+25) + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (448+25) + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb3Chain4(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Base 498, so code 522 yields counter 25.
		isB = (_stageAsData[x,y] >= (448+25*2)) && (_stageAsData[x,y] < ((448+25*2) + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (448+25*2) + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb5Chain4(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Only code 523 passes, counter 1.
		isB = (_stageAsData[x,y] >= (448+25*3)) && (_stageAsData[x,y] < ((448+25*3) + 1));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (448+25*3) + 1;
		}
		
		return isB;
	}		
	
	/// <summary>
	/// Chain5 uses base 525: 525..549, 550..574, 575..599, and the single code 600. The exact-code
	/// predicates that follow start at 602.
	/// </summary>
	public bool BackgroundBomb1Chain5(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		isB = (_stageAsData[x,y] >= 525) && (_stageAsData[x,y] < (525 + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - 525 + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb2Chain5(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Base 550, block 550..574.
		isB = (_stageAsData[x,y] >= (525+25)) && (_stageAsData[x,y] < ((525+25) + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (525+25) + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb3Chain5(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Base 575, block 575..599.
		isB = (_stageAsData[x,y] >= (525+25*2)) && (_stageAsData[x,y] < ((525+25*2) + 25));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (525+25*2) + 1;
		}
		
		return isB;
	}		
	public bool BackgroundBomb5Chain5(int x,int y,out int bombCounter)
	{
		bombCounter = 0;
		bool isB = false;
		if(x < 0 || x >= row){
			return isB;
		}
		if(y < 0 || y >= colum){
			return isB;
		}
		// Only code 600 passes, counter 1.
		isB = (_stageAsData[x,y] >= (525+25*3)) && (_stageAsData[x,y] < ((525+25*3) + 1));
		if(isB == true){
			bombCounter = _stageAsData[x,y] - (525+25*3) + 1;
		}
		
		return isB;
	}		
	
	/// <summary>
	/// From here on, each predicate tests one exact code. Codes 602 to 605 go to the four plain
	/// variants, in the order the methods appear.
	/// </summary>
	public bool BackgroundMusk1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 602);
	}
	public bool BackgroundMusk2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 603);
	}
	public bool BackgroundMusk3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 604);
	}
	public bool BackgroundDMusk(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 605);
	}
	
	/// <summary>
	/// The Musk1 suffixes Mud1 to Mud4 map to consecutive codes 607..610, so the suffix number
	/// equals the code minus 606.
	/// </summary>
	public bool BackgroundMusk1Mud1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 607);
	}
	public bool BackgroundMusk1Mud2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 608);
	}
	public bool BackgroundMusk1Mud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 609);
	}
	public bool BackgroundMusk1Mud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 610);
	}
	
	/// <summary>
	/// Musk2 uses 611..614, four codes above the Musk1 group.
	/// </summary>
	public bool BackgroundMusk2Mud1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 611);
	}
	public bool BackgroundMusk2Mud2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 612);
	}
	public bool BackgroundMusk2Mud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 613);
	}
	public bool BackgroundMusk2Mud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 614);
	}
	
	/// <summary>
	/// Musk3 uses 615..618.
	/// </summary>
	public bool BackgroundMusk3Mud1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 615);
	}
	public bool BackgroundMusk3Mud2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 616);
	}
	public bool BackgroundMusk3Mud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 617);
	}
	public bool BackgroundMusk3Mud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 618);
	}
	
	/// <summary>
	/// DMusk uses 619..622, which closes the run of four-code groups that started at 607.
	/// </summary>
	public bool BackgroundDMuskMud1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 619);
	}
	public bool BackgroundDMuskMud2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 620);
	}
	public bool BackgroundDMuskMud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 621);
	}
	public bool BackgroundDMuskMud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 622);
	}

	//background enemy
	public bool BackgroundEnemy1Mud1(int x,int y)
	{
		// Enemy codes continue in groups of four: Enemy1 at 623..626, Enemy2 at 627..630, Enemy3
		// at 631..634. The Mud suffix is the offset within the group plus one.
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 623);
	}	
	public bool BackgroundEnemy1Mud2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 624);
	}	
	public bool BackgroundEnemy1Mud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 625);
	}	
	public bool BackgroundEnemy1Mud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 626);
	}	

	/// <summary>
	/// Enemy2 group, codes 627..630.
	/// </summary>
	public bool BackgroundEnemy2Mud1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 627);
	}	
	public bool BackgroundEnemy2Mud2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 628);
	}	
	public bool BackgroundEnemy2Mud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 629);
	}	
	public bool BackgroundEnemy2Mud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 630);
	}	
	
	/// <summary>
	/// Enemy3 group, codes 631..634.
	/// </summary>
	public bool BackgroundEnemy3Mud1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 631);
	}	
	public bool BackgroundEnemy3Mud2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 632);
	}	
	public bool BackgroundEnemy3Mud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 633);
	}	
	public bool BackgroundEnemy3Mud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 634);
	}	

	/// <summary>
	/// CloudChain codes keep the four-per-group layout: 635..638, 639..642, 643..646.
	/// </summary>
	public bool BackgroundCloudChain1Mud1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 635);
	}	
	public bool BackgroundCloudChain1Mud2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 636);
	}	
	public bool BackgroundCloudChain1Mud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 637);
	}	
	public bool BackgroundCloudChain1Mud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 638);
	}	

	/// <summary>
	/// CloudChain2 group, codes 639..642.
	/// </summary>
	public bool BackgroundCloudChain2Mud1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 639);
	}	
	public bool BackgroundCloudChain2Mud2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 640);
	}	
	public bool BackgroundCloudChain2Mud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 641);
	}	
	public bool BackgroundCloudChain2Mud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 642);
	}	
	
	/// <summary>
	/// CloudChain3 group, codes 643..646.
	/// </summary>
	public bool BackgroundCloudChain3Mud1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 643);
	}	
	public bool BackgroundCloudChain3Mud2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 644);
	}	
	public bool BackgroundCloudChain3Mud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 645);
	}	
	public bool BackgroundCloudChain3Mud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 646);
	}	
	
	/// <summary>
	/// KeyCloudChain codes follow directly: 647..650, 651..654, 655..658.
	/// </summary>
	public bool BackgroundKeyCloudChain1Mud1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 647);
	}	
	public bool BackgroundKeyCloudChain1Mud2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 648);
	}	
	public bool BackgroundKeyCloudChain1Mud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 649);
	}	
	public bool BackgroundKeyCloudChain1Mud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 650);
	}	

	/// <summary>
	/// KeyCloudChain2 group, codes 651..654.
	/// </summary>
	public bool BackgroundKeyCloudChain2Mud1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 651);
	}	
	public bool BackgroundKeyCloudChain2Mud2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 652);
	}	
	public bool BackgroundKeyCloudChain2Mud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 653);
	}	
	public bool BackgroundKeyCloudChain2Mud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 654);
	}	
	
	/// <summary>
	/// KeyCloudChain3 group, codes 655..658, the last of the four-code groups.
	/// </summary>
	public bool BackgroundKeyCloudChain3Mud1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 655);
	}	
	public bool BackgroundKeyCloudChain3Mud2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 656);
	}	
	public bool BackgroundKeyCloudChain3Mud3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 657);
	}	
	public bool BackgroundKeyCloudChain3Mud4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 658);
	}	
	
	/// <summary>
	/// Returns true for any of the codes 659, 660, 661 or 662. This covers in one call what
	/// BackgroundCube6Chain1..5 and BackgroundCube6CloudChain1..3 test one at a time.
	/// </summary>
	public bool BackgroundCube6ChainAll(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return ((_stageAsData[x,y] == 659) ||
				(_stageAsData[x,y] == 659) ||
				(_stageAsData[x,y] == 659) ||
				(_stageAsData[x,y] == 659) ||
				(_stageAsData[x,y] == 659) ||
				(_stageAsData[x,y] == 660) ||
				(_stageAsData[x,y] == 661) ||
				(_stageAsData[x,y] == 662));
	}	
	/// <summary>
	/// Tests code 659. BackgroundCube6Chain2 through BackgroundCube6Chain5 compare against the same
	/// constant, so all five give the same answer for a given cell.
	/// </summary>
	public bool BackgroundCube6Chain1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 659);
	}	
	public bool BackgroundCube6Chain2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 659);
	}	
	public bool BackgroundCube6Chain3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 659);
	}		
	public bool BackgroundCube6Chain4(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 659);
	}	
	public bool BackgroundCube6Chain5(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 659);
	}	
	
	/// <summary>
	/// Codes 660, 661 and 662 map to CloudChain1, CloudChain2 and CloudChain3 in that order.
	/// </summary>
	public bool BackgroundCube6CloudChain1(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 660);
	}	
	public bool BackgroundCube6CloudChain2(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 661);
	}	
	public bool BackgroundCube6CloudChain3(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsData[x,y] == 662);
	}	
	
	//arrow
	public bool BackgroundFrameArrowLeft(int x,int y)
	{
		// Arrow queries read _stageAsDataArrow with the same row and colum bounds. A plain value
		// of 1 to 4 marks an arrow cell of one direction, and this method matches 1.
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsDataArrow[x,y] == 1);
	}
	/// <summary>
	/// Decodes a start cell stored as a positive value direction*10000 + pX*100 + pY. For example,
	/// 10305 passes because 10305/10000 == 1, which leaves pair 305, pX 3 and pY 5. A plain arrow
	/// value of 1 fails because 1/10000 is 0.
	/// </summary>
	public bool BackgroundFrameArrowLeftStart(int x,int y,out int pX,out int pY)
	{
		int pair = 0;
		// Both outputs are zeroed first, so pX and pY are 0 on every false path. A stored 10000
		// also gives 0 and 0 but returns true, so the bool result, not the coordinates, tells
		// success.
		pX = pY = 0;
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		if((_stageAsDataArrow[x,y] > 0) &&
			(_stageAsDataArrow[x,y]/10000 == 1)){
			// The remainder strips the direction digit. pY takes the last two decimal digits, so
			// each coordinate is limited to 0..99.
			pair =  _stageAsDataArrow[x,y]%10000;
			pX = pair/100;
			pY = pair%100;
			return true;
		}else{
			return false;
		}
	}	
	/// <summary>
	/// An end cell stores the same packing negated: -10305 becomes 10305 after negation and decodes
	/// to pX 3, pY 5. The value is negated before / and % because C# integer division truncates
	/// toward zero and % keeps the dividend's sign, so -10305 % 10000 would be -305.
	/// </summary>
	public bool BackgroundFrameArrowLeftEnd(int x,int y,out int pX,out int pY)
	{
		int pair = 0;
		pX = pY = 0;
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		// The sign test runs first so that a start value with the same direction digit is never
		// read as an end.
		if((_stageAsDataArrow[x,y] < 0) &&
			(-_stageAsDataArrow[x,y]/10000 == 1)){
			pair =  -_stageAsDataArrow[x,y]%10000;
			pX = pair/100;
			pY = pair%100;
			return true;
		}else{
			return false;
		}
	}	
	/// <summary>
	/// Value 2 marks the plain cell of this direction.
	/// </summary>
	public bool BackgroundFrameArrowRight(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsDataArrow[x,y] == 2);
	}
	/// <summary>
	/// Direction digit 2: value 20710 gives pair 710, pX 7 and pY 10.
	/// </summary>
	public bool BackgroundFrameArrowRightStart(int x,int y,out int pX,out int pY)
	{
		int pair = 0;
		pX = pY = 0;
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		if((_stageAsDataArrow[x,y] > 0) &&
			(_stageAsDataArrow[x,y]/10000 == 2)){
			pair =  _stageAsDataArrow[x,y]%10000;
			pX = pair/100;
			pY = pair%100;
			return true;
		}else{
			return false;
		}
	}	
	/// <summary>
	/// Value -20710 decodes to pX 7 and pY 10, pairing with the start value 20710 when both name
	/// each other's cell.
	/// </summary>
	public bool BackgroundFrameArrowRightEnd(int x,int y,out int pX,out int pY)
	{
		int pair = 0;
		pX = pY = 0;
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		if((_stageAsDataArrow[x,y] < 0) &&
			(-_stageAsDataArrow[x,y]/10000 == 2)){
			pair =  -_stageAsDataArrow[x,y]%10000;
			pX = pair/100;
			pY = pair%100;
			return true;
		}else{
			return false;
		}
	}	
	/// <summary>
	/// Value 3 marks the plain cell of this direction.
	/// </summary>
	public bool BackgroundFrameArrowUp(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsDataArrow[x,y] == 3);
	}
	
	/// <summary>
	/// Direction digit 3: value 30102 gives pX 1 and pY 2.
	/// </summary>
	public bool BackgroundFrameArrowUpStart(int x,int y,out int pX,out int pY)
	{
		int pair = 0;
		pX = pY = 0;
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		if((_stageAsDataArrow[x,y] > 0) &&
			(_stageAsDataArrow[x,y]/10000 == 3)){
			pair =  _stageAsDataArrow[x,y]%10000;
			pX = pair/100;
			pY = pair%100;
			return true;
		}else{
			return false;
		}
	}	
	/// <summary>
	/// Value -30102 decodes to pX 1 and pY 2 after negation.
	/// </summary>
	public bool BackgroundFrameArrowUpEnd(int x,int y,out int pX,out int pY)
	{
		int pair = 0;
		pX = pY = 0;
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		if((_stageAsDataArrow[x,y] < 0) &&
			(-_stageAsDataArrow[x,y]/10000 == 3)){
			pair =  -_stageAsDataArrow[x,y]%10000;
			pX = pair/100;
			pY = pair%100;
			return true;
		}else{
			return false;
		}
	}	
	
	/// <summary>
	/// Value 4 marks the plain cell of this direction.
	/// </summary>
	public bool BackgroundFrameArrowDown(int x,int y)
	{
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		return (_stageAsDataArrow[x,y] == 4);
	}	
	
	/// <summary>
	/// Direction digit 4: value 41203 gives pX 12 and pY 3.
	/// </summary>
	public bool BackgroundFrameArrowDownStart(int x,int y,out int pX,out int pY)
	{
		int pair = 0;
		pX = pY = 0;
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		if((_stageAsDataArrow[x,y] > 0) &&
			(_stageAsDataArrow[x,y]/10000 == 4)){
			pair =  _stageAsDataArrow[x,y]%10000;
			pX = pair/100;
			pY = pair%100;
			return true;
		}else{
			return false;
		}
	}	
	/// <summary>
	/// Value -41203 decodes to pX 12 and pY 3. A positive value in the same cell always returns
	/// false here.
	/// </summary>
	public bool BackgroundFrameArrowDownEnd(int x,int y,out int pX,out int pY)
	{
		int pair = 0;
		pX = pY = 0;
		if(x < 0 || x >= row){
			return false;
		}
		if(y < 0 || y >= colum){
			return false;
		}
		if((_stageAsDataArrow[x,y] < 0) &&
			(-_stageAsDataArrow[x,y]/10000 == 4)){
			pair =  -_stageAsDataArrow[x,y]%10000;
			pX = pair/100;
			pY = pair%100;
			return true;
		}else{
			return false;
		}
	}	
}
