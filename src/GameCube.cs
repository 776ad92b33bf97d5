/*
 * Answers questions about one board cell from its integer type code _typeGJ, and drives the cell's
 * black holes, white mines, cases and chain locks. Most members are predicates that compare
 * _typeGJ with fixed codes; the "All" variants and the unsuffixed family checks are unions of the
 * single-code checks beside them. The Enable methods record counters and call SetCubeType, and
 * create a counter label or sprite child only once per cell. The MoveInStart methods spawn a
 * sprite at an offset, tween it to the cell centre, and let a private completion callback destroy
 * it and update the shared counters. BlackHoleJewelMoveInStart relies on an earlier
 * EnableBlackHole or EnableHole_N call, because its callback writes to _blackHoleNumLabel.
 */
using UnityEngine;

public partial class GameCube : MonoBehaviour 
{
	/// <summary>
	/// The foam predicates from here to IsFoamCube_Fix2_6 each test one code, and those codes run
	/// consecutively from 700 to 713, so no two foam predicates are true at once.
	/// </summary>
	public bool IsFoamCube_6_5()
	{
		if(_typeGJ == 700)
		{
			return true;
		}
		return false;
	}
	public bool IsFoamCube_6_6()
	{
		if(_typeGJ == 701)
		{
			return true;
		}
		return false;
	}

	public bool IsFoamCube_Fix_1()
	{
		if(_typeGJ == 702)
		{
			return true;
		}
		return false;
	}
	public bool IsFoamCube_Fix_2()
	{
		if(_typeGJ == 703)
		{
			return true;
		}
		return false;
	}
	public bool IsFoamCube_Fix_3()
	{
		if(_typeGJ == 704)
		{
			return true;
		}
		return false;
	}

	public bool IsFoamCube_Fix_4()
	{
		if(_typeGJ == 705)
		{
			return true;
		}
		return false;
	}
	public bool IsFoamCube_Fix_5()
	{
		if(_typeGJ == 706)
		{
			return true;
		}
		return false;
	}
	public bool IsFoamCube_Fix_6()
	{
		if(_typeGJ == 707)
		{
			return true;
		}
		return false;
	}

	public bool IsFoamCube_Fix2_1()
	{
		if(_typeGJ == 708)
		{
			return true;
		}
		return false;
	}
	
	public bool IsFoamCube_Fix2_2()
	{
		if(_typeGJ == 709)
		{
			return true;
		}
		return false;
	}
	public bool IsFoamCube_Fix2_3()
	{
		if(_typeGJ == 710)
		{
			return true;
		}
		return false;
	}
	public bool IsFoamCube_Fix2_4()
	{
		if(_typeGJ == 711)
		{
			return true;
		}
		return false;
	}
	
	public bool IsFoamCube_Fix2_5()
	{
		if(_typeGJ == 712)
		{
			return true;
		}
		return false;
	}
	public bool IsFoamCube_Fix2_6()
	{
		if(_typeGJ == 713)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// This is the union of IsBomb1Cube, IsBomb2Cube, IsBomb3Cube and IsBomb5Cube below, so it is
	/// true exactly when one of those four is.
	/// </summary>
	public bool IsBombCube()
	{
		if(_typeGJ==111||_typeGJ==136||_typeGJ==161 || _typeGJ==186)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// This is the union of the four bowling codes, 765 to 768, and each of those codes is also
	/// tested alone by the next four methods. A cell with code 766, for example, passes both this
	/// check and IsBowlingTopCube.
	/// </summary>
	public bool IsBowlingCubeAll()
	{
		if(_typeGJ==765||_typeGJ==766||_typeGJ==767 || _typeGJ==768)
		{
			return true;
		}
		return false;
	}
	public bool IsBowlingCube()
	{
		if(_typeGJ==765)
		{
			return true;
		}
		return false;
	}
	public bool IsBowlingTopCube()
	{
		if(_typeGJ==766)
		{
			return true;
		}
		return false;
	}
	public bool IsBowlingRightCube()
	{
		if(_typeGJ==767)
		{
			return true;
		}
		return false;
	}
	
	
	public bool IsBowlingTopRightCube()
	{
		if(_typeGJ==768)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Pan codes 769 to 772 follow the same pattern as bowling: this method is the union, and the
	/// four methods after it each accept exactly one code.
	/// </summary>
	public bool IsPanCubeAll()
	{
		if(_typeGJ==769||_typeGJ==770||_typeGJ==771 || _typeGJ==772)
		{
			return true;
		}
		return false;
	}
	public bool IsPanCube()
	{
		if(_typeGJ==769)
		{
			return true;
		}
		return false;
	}
	public bool IsPanTopCube()
	{
		if(_typeGJ==770)
		{
			return true;
		}
		return false;
	}
	public bool IsPanRightCube()
	{
		if(_typeGJ==771)
		{
			return true;
		}
		return false;
	}
	
	
	public bool IsPanTopRightCube()
	{
		if(_typeGJ==772)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Bear codes 773 to 776 follow the same union-plus-singles pattern as the bowling and pan
	/// groups above.
	/// </summary>
	public bool IsBearCubeAll()
	{
		if(_typeGJ==773||_typeGJ==774||_typeGJ==775 || _typeGJ==776)
		{
			return true;
		}
		return false;
	}
	public bool IsBearCube()
	{
		if(_typeGJ==773)
		{
			return true;
		}
		return false;
	}
	public bool IsBearTopCube()
	{
		if(_typeGJ==774)
		{
			return true;
		}
		return false;
	}
	public bool IsBearRightCube()
	{
		if(_typeGJ==775)
		{
			return true;
		}
		return false;
	}

	
	
	public bool IsBearTopRightCube()
	{
		if(_typeGJ==776)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Each of these single bomb checks accepts one of the codes used by IsBombCube. The suffixes
	/// are 1, 2, 3 and 5, and there is no method with suffix 4.
	/// </summary>
	public bool IsBomb1Cube()
	{
		
		if(_typeGJ==111)
		{
			return true;
		}
		return false;
	}
	public bool IsBomb2Cube()
	{
		if(_typeGJ==136)
		{
			return true;
		}
		return false;
	}
	public bool IsBomb3Cube()
	{
		if(_typeGJ==161)
		{
			return true;
		}
		return false;
	}
	public bool IsBomb5Cube()
	{
		if(_typeGJ==186)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Checks the pairing between a bomb code and a plain number from either side. For example, a
	/// cell with code 111 asked with targetType 1 returns true, and so does a cell with code 136
	/// asked with 2. Any other pairing falls through to false.
	/// </summary>
	public bool IsBombOfCubeType(int targetType)
	{
		if(_typeGJ==111 && targetType == 1)
		{
			return true;
		}
		if(_typeGJ==136 && targetType == 2)
		{
			return true;
		}
		if(_typeGJ==161 && targetType == 3)
		{
			return true;
		}
		if(_typeGJ==186 && targetType == 5)
		{
			return true;
		}


		// These four tests reverse the roles of the first four. A cell whose own code is 1, asked
		// with targetType 111, also returns true, so callers may pass the bomb code as the
		// argument instead.
		if(targetType==111 && _typeGJ == 1)
		{
			return true;
		}
		if(targetType==136 && _typeGJ == 2)
		{
			return true;
		}
		if(targetType==161 && _typeGJ == 3)
		{
			return true;
		}
		if(targetType==186 && _typeGJ == 5)
		{
			return true;
		}
		return false;
	}

	

	public bool IsCloudWall1()
	{
		if(_typeGJ==96)
		{
			return true;
		}
		return false;
	}
	public bool IsCloudWall2()
	{
		if(_typeGJ==97)
		{
			return true;
		}
		return false;
	}
	public bool IsCloudWall3()
	{
		if(_typeGJ==98)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// This is the union of IsCloudWall1, IsCloudWall2 and IsCloudWall3, which use codes 96, 97 and
	/// 98.
	/// </summary>
	public bool IsCloudWallCube()
	{
		if(_typeGJ==96||_typeGJ==97||_typeGJ==98)
		{
			return true;
		}
		return false;
	}

	public bool IsPigCube()
	{
		if(_typeGJ==65)
		{
			return true;
		}
		return false;
	}

	public bool IsWasherCube()
	{
		if(_typeGJ==714)
		{
			return true;
		}
		return false;
	}
	public bool IsSoapCube()
	{
		if(_typeGJ==715)
		{
			return true;
		}
		return false;
	}

	

	/// <summary>
	/// This is the union of the four fire codes, 934 to 937, and IsFireCube1 to IsFireCube4 each
	/// test one of them.
	/// </summary>
	public bool IsFireCube()
	{
		if(_typeGJ==934||_typeGJ==935||_typeGJ==936||_typeGJ==937)
		{
			return true;
		}
		return false;
	}
	public bool IsFireCube1()
	{
		if(_typeGJ==934)
		{
			return true;
		}
		return false;
	}
	public bool IsFireCube2()
	{
		if(_typeGJ==935)
		{
			return true;
		}
		return false;
	}
	public bool IsFireCube3()
	{
		if(_typeGJ==936)
		{
			return true;
		}
		return false;
	}
	public bool IsFireCube4()
	{
		if(_typeGJ==937)
		{
			return true;
		}
		return false;
	}

	
	
	public bool IsFlowerCube()
	{
		if(_typeGJ==36||_typeGJ==37||_typeGJ==38)
		{
			return true;
		}
		return false;
	}


	

	public bool IsPumpkinCube()
	{
		if(_typeGJ==60||_typeGJ==61||_typeGJ==62||_typeGJ==63)
		{
			return true;
		}
		return false;
	}


	public bool IsHoneyPotCube()
	{
		if(_typeGJ==87||_typeGJ==88||_typeGJ==89)
		{
			return true;
		}
		return false;
	}

	public bool IsCandyBoxCube()
	{
		if(_typeGJ==717 || _typeGJ==718 || _typeGJ==719 || _typeGJ==720)
		{
			return true;
		}
		return false;
	}
	public bool IsTwoLightCube()
	{
		if(_typeGJ==947)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// The candy pot codes form six blocks of four, starting at 721. The LevelN checks select the
	/// Nth code inside each block, while IsCandyPotCube1 to 6 select a whole block. For example,
	/// code 730 is the second code of the third block, so it passes IsCandyPotCubeLevel2 and
	/// IsCandyPotCube3.
	/// </summary>
	public bool IsCandyPotCubeLevel1()
	{
		if(_typeGJ==721 || _typeGJ == 725 || _typeGJ == 729 || _typeGJ == 733
		   || _typeGJ == 737 || _typeGJ == 741)
		{
			return true;
		}
		return false;
	}
	public bool IsCandyPotCubeLevel2()
	{
		if(_typeGJ==722 || _typeGJ == 726 || _typeGJ == 730 || _typeGJ == 734
		   || _typeGJ == 738 || _typeGJ == 742)
		{
			return true;
		}
		return false;
	}
	public bool IsCandyPotCubeLevel3()
	{
		if(_typeGJ==723 || _typeGJ == 727 || _typeGJ == 731 || _typeGJ == 735
		   || _typeGJ == 739 || _typeGJ == 743)
		{
			return true;
		}
		return false;
	}
	public bool IsCandyPotCubeLevel4()
	{
		if(_typeGJ==724 || _typeGJ == 728 || _typeGJ == 732 || _typeGJ == 736
		   || _typeGJ == 740 || _typeGJ == 744)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The block checks cover 721–724, 725–728, and so on up to 741–744, so every code from 721 to
	/// 744 falls in exactly one block.
	/// </summary>
	public bool IsCandyPotCube1()
	{
		if(_typeGJ == 721 || _typeGJ == 722 || _typeGJ == 723 || _typeGJ == 724)
		{
			return true;
		}
		return false;
	}
	public bool IsCandyPotCube2()
	{
		if(_typeGJ == 725 || _typeGJ == 726 || _typeGJ == 727 || _typeGJ == 728)
		{
			return true;
		}
		return false;
	}
	public bool IsCandyPotCube3()
	{
		if(_typeGJ == 729 || _typeGJ == 730 || _typeGJ == 731 || _typeGJ == 732)
		{
			return true;
		}
		return false;
	}
	public bool IsCandyPotCube4()
	{
		if(_typeGJ == 733 || _typeGJ == 734 || _typeGJ == 735 || _typeGJ == 736)
		{
			return true;
		}
		return false;
	}
	public bool IsCandyPotCube5()
	{
		if(_typeGJ == 737 || _typeGJ == 738 || _typeGJ == 739 || _typeGJ == 740)
		{
			return true;
		}
		return false;
	}
	public bool IsCandyPotCube6()
	{
		if(_typeGJ == 741 || _typeGJ == 742 || _typeGJ == 743 || _typeGJ == 744)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// This tests the whole range 721 to 744, so it is true exactly when one of IsCandyPotCube1 to
	/// IsCandyPotCube6 is true.
	/// </summary>
	public bool IsCandyPotCube()
	{
		if(_typeGJ == 721 || _typeGJ == 722 || _typeGJ == 723 || _typeGJ == 724
		   || _typeGJ == 725 || _typeGJ == 726 || _typeGJ == 727 || _typeGJ == 728
		   || _typeGJ == 729 || _typeGJ == 730 || _typeGJ == 731 || _typeGJ == 732
		   || _typeGJ == 733 || _typeGJ == 734 || _typeGJ == 735 || _typeGJ == 736
		   || _typeGJ == 737 || _typeGJ == 738 || _typeGJ == 739 || _typeGJ == 740
		   || _typeGJ == 741 || _typeGJ == 742 || _typeGJ == 743 || _typeGJ == 744)
		{
			return true;
		}
		return false;
	}

	public bool IsDriftingBottleCube()
	{
		if(_typeGJ==960)
		{
			return true;
		}
		return false;
	}


	public bool IsEggCube()
	{
		if(_typeGJ==32||_typeGJ==33||_typeGJ==34||_typeGJ==35)
		{
			return true;
		}
		return false;
	}


	public bool IsBallCube()
	{
		if(_typeGJ==745)
		{
			return true;
		}
		return false;
	}

	public bool IsSailBoatCube()
	{
		if(_typeGJ == 949)
		{
			return true;
		}
		return false;
	}

	public bool IsDartsCube()
	{
		if(_typeGJ == 950)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// This accepts two codes, 951 and 952, and no single-code variants are shown for them.
	/// </summary>
	public bool IsCrossBowCube()
	{
		if(_typeGJ == 951 || _typeGJ == 952)
		{
			return true;
		}
		return false;
	}

	public bool IsAXCube()
	{
		if(_typeGJ == 959)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// This is the union of IsIceHeartCube1, IsIceHeartCube2 and IsIceHeartCube3, which use codes
	/// 956, 957 and 958.
	/// </summary>
	public bool IsIceHeartCube()
	{
		if(_typeGJ==956||_typeGJ==957||_typeGJ==958)
		{
			return true;
		}
		return false;
	}
	public bool IsIceHeartCube1()
	{
		if(_typeGJ==956)
		{
			return true;
		}
		return false;
	}
	public bool IsIceHeartCube2()
	{
		if(_typeGJ==957)
		{
			return true;
		}
		return false;
	}
	public bool IsIceHeartCube3()
	{
		if(_typeGJ==958)
		{
			return true;
		}
		return false;
	}
	public bool IsCarriageCube()
	{
		if(_typeGJ==953)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// This is the union of the three snow monster codes, 963 to 965, each of which is tested alone
	/// by the next three methods.
	/// </summary>
	public bool IsSnowMonsterCube()
	{
		if(_typeGJ==963||_typeGJ==964||_typeGJ==965)
		{
			return true;
		}
		return false;
	}
	public bool IsSnowMonsterCube1()
	{
		if(_typeGJ==963)
		{
			return true;
		}
		return false;
	}
	public bool IsSnowMonsterCube2()
	{
		if(_typeGJ==964)
		{
			return true;
		}
		return false;
	}
	public bool IsSnowMonsterCube3()
	{
		if(_typeGJ==965)
		{
			return true;
		}
		return false;
	}
	public bool IsSpreadIceSourceCube()
	{
		if(_typeGJ==954)
		{
			return true;
		}
		return false;
	}
	public bool IsBallSpotCube()
	{
		if(_typeGJ==746)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The two accepted codes, 759 and 790, are not adjacent, so a range test cannot replace this
	/// check.
	/// </summary>
	public bool IsWindmillCube()
	{
		if(_typeGJ==759||_typeGJ==790)
		{
			return true;
		}
		return false;
	}


	public bool IsEnemyCube()
	{
		if(_typeGJ==24||_typeGJ==25||_typeGJ==26)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// This is the union of codes 747 to 749, and IsPiggyCube1 to IsPiggyCube3 further down each
	/// test one of them.
	/// </summary>
	public bool IsPiggyCube()
	{
		if(_typeGJ==747||_typeGJ==748||_typeGJ==749)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// This is the union of IsUFOCube1 and IsUFOCube2, which use codes 750 and 751.
	/// </summary>
	public bool IsUFOCube()
	{
		if(_typeGJ==750 || _typeGJ==751)
		{
			return true;
		}
		return false;
	}
	
	public bool IsUFOCube1()
	{
		if(_typeGJ==750)
		{
			return true;
		}
		return false;
	}
	public bool IsUFOCube2()
	{
		if(_typeGJ==751)
		{
			return true;
		}
		return false;
	}
	public bool IsEggyPotCube()
	{
		if(_typeGJ==764)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// This is the union of codes 760 to 762, which IsEggyCube1 to IsEggyCube3 test singly. It does
	/// not include 764, which IsEggyPotCube checks on its own.
	/// </summary>
	public bool IsEggyCube()
	{
		if(_typeGJ==760||_typeGJ==761||_typeGJ==762)
		{
			return true;
		}
		return false;
	}
	public bool IsEggyCube1()
	{
		if(_typeGJ==760)
		{
			return true;
		}
		return false;
	}
	public bool IsEggyCube2()
	{
		if(_typeGJ==761)
		{
			return true;
		}
		return false;
	}
	public bool IsEggyCube3()
	{
		if(_typeGJ==762)
		{
			return true;
		}
		return false;
	}
	public bool IsPiggyCube1()
	{
		if(_typeGJ==747)
		{
			return true;
		}
		return false;
	}
	public bool IsPiggyCube2()
	{
		if(_typeGJ==748)
		{
			return true;
		}
		return false;
	}
	public bool IsPiggyCube3()
	{
		if(_typeGJ==749)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// The message reports only the column, row, bomb and this-type power flags, each printed as
	/// True or False.
	/// </summary>
	public string GetPowerDebugMessage()
	{
		return "ColumPower:"+(_powerDestroyColum)+",RowPower:"+(_powerDestroyRow)+",BombPower:"+(_powerBomb)+",TypePower:"+(_powerDestroyThisType);
	}
	public bool IsPowerCube()
	{
		// This is true when any of the six power flags is set, including the cross flag and the
		// five-bomb flag.
		return _powerDestroyColum ||_powerDestroyCross|| _powerDestroyRow || _powerBomb || _powerBomb5 || _powerDestroyThisType;
	}
	public int GetPowerType()
	{

        // The order of these tests sets the precedence when several flags are set: five-bomb wins
        // and returns 6, then bomb returns 1, column 3, row 2 and this-type 5. If none of these
        // five flags is set, the result is -1.
        if (_powerBomb5)
            return 6;
		if(_powerBomb)
			return 1;
		if(_powerDestroyColum)
			return 3;
		if(_powerDestroyRow)
			return 2;
		if(_powerDestroyThisType)
			return 5;
		return -1;
	}
	/// <summary>
	/// Returns the stored direction value unchanged.
	/// </summary>
	public int GetPowerDirect()
	{
		return _cubePowerDirection;
	}

	/// <summary>
	/// Reads and writes the backing field directly, with no range check.
	/// </summary>
	public int TargetTrappedCredit
	{
		get{return _targetTrappedCredit;}
		set{_targetTrappedCredit = value;}
	}

	/// <summary>
	/// This is read-only here. The Enable hole methods set the value, and
	/// BlackHoleJewelsMoveComplete decrements it.
	/// </summary>
	public int BlackHoleSize
	{
		get{return _blackHoleSize;}
	}
	public int GetHoleType()
	{
		return _holeType;
	}
	public void EnableWhiteMine1()
	{
		// The second argument to SetCubeType is false in every call in this file.
		SetCubeType(CUBE_MINE1,false);
		if(_mineParticle==null)
		{
			// The particle is created only while _mineParticle is null, so repeated calls reuse
			// one child. It is attached to this cell's transform with unit scale at the origin, so
			// it follows the cell.
			_mineParticle = (GameObject)Instantiate(mineParticlePrefab);
			_mineParticle.transform.parent = transform;
			_mineParticle.transform.localScale = new Vector3(1,1,1);
			_mineParticle.transform.localPosition = new Vector3(0,0,0);
		}


	}
	/// <summary>
	/// Unlike EnableWhiteMine1, this only changes the type. Any mine particle created earlier stays
	/// attached.
	/// </summary>
	public void EnableWhiteMine2()
	{
		SetCubeType(CUBE_MINE2,false);

	}
	public void EnableWhiteMine3()
	{
		SetCubeType(CUBE_MINE3,false);
	}
	public void EnableBlackHole(int sSize)
	{
		// Stores the counter before creating the label, so the label text set at the end shows the
		// new size.
		_blackHole = true;
		_blackHoleSize = sSize;
		// A hole type of -1 matches no case in BlackHoleJewelsMoveComplete, so this hole closes to
		// CUBE_BLACK_HOLE_CLOSE through the default branch.
		_holeType = -1;
		SetCubeType(CUBE_BLACK_HOLE,false);
		// The label is created once per cell and kept. A second Enable call on the same cell only
		// refreshes its text.
		if(_blackHoleNumLabel == null)
		{
			GameObject labelObject = (GameObject)Instantiate(blackHoleNumPrefab);
			labelObject.transform.parent = transform;
			labelObject.transform.localPosition = new Vector3(0.0f, 00.0f, -1.0f);
			_blackHoleNumLabel = labelObject.GetComponent(typeof(UILabel)) as UILabel;
			_blackHoleNumLabel.transform.localScale = new Vector3(25.0f, 25.0f, 1.0f*10.0f);
			_blackHoleNumLabel.depth = 72;
		}
		// Refreshes the label text through the property, so it reflects sSize from this call.
		_blackHoleNumLabel.text = BlackHoleSize.ToString();
	}
	/// <summary>
	/// EnableHole_1 to EnableHole_6 repeat EnableBlackHole but store hole type N and use cube type
	/// CUBE_BLACK_HOLE_N. That N later selects CUBE_BLACK_HOLE_CLOSE_N when the counter runs out.
	/// </summary>
	public void EnableHole_1(int sSize)
	{
		_blackHole = true;
		_blackHoleSize = sSize;
		_holeType = 1;
		SetCubeType(CUBE_BLACK_HOLE_1,false);
		if(_blackHoleNumLabel == null)
		{
			GameObject labelObject = (GameObject)Instantiate(blackHoleNumPrefab);
			labelObject.transform.parent = transform;
			labelObject.transform.localPosition = new Vector3(0.0f, 00.0f, -1.0f);
			_blackHoleNumLabel = labelObject.GetComponent(typeof(UILabel)) as UILabel;
			_blackHoleNumLabel.transform.localScale = new Vector3(25.0f, 25.0f, 1.0f*10.0f);
			_blackHoleNumLabel.depth = 72;
		}
		_blackHoleNumLabel.text = BlackHoleSize.ToString();
	}
	public void EnableHole_2(int sSize)
	{
		_blackHole = true;
		_blackHoleSize = sSize;
		_holeType = 2;
		SetCubeType(CUBE_BLACK_HOLE_2,false);
		if(_blackHoleNumLabel == null)
		{
			GameObject labelObject = (GameObject)Instantiate(blackHoleNumPrefab);
			labelObject.transform.parent = transform;
			labelObject.transform.localPosition = new Vector3(0.0f, 00.0f, -1.0f);
			_blackHoleNumLabel = labelObject.GetComponent(typeof(UILabel)) as UILabel;
			_blackHoleNumLabel.transform.localScale = new Vector3(25.0f, 25.0f, 1.0f*10.0f);
			_blackHoleNumLabel.depth = 72;
		}
		_blackHoleNumLabel.text = BlackHoleSize.ToString();
	}
	public void EnableHole_3(int sSize)
	{
		_blackHole = true;
		_blackHoleSize = sSize;
		_holeType = 3;
		SetCubeType(CUBE_BLACK_HOLE_3,false);
		if(_blackHoleNumLabel == null)
		{
			GameObject labelObject = (GameObject)Instantiate(blackHoleNumPrefab);
			labelObject.transform.parent = transform;
			labelObject.transform.localPosition = new Vector3(0.0f, 00.0f, -1.0f);
			_blackHoleNumLabel = labelObject.GetComponent(typeof(UILabel)) as UILabel;
			_blackHoleNumLabel.transform.localScale = new Vector3(25.0f, 25.0f, 1.0f*10.0f);
			_blackHoleNumLabel.depth = 72;
		}
		_blackHoleNumLabel.text = BlackHoleSize.ToString();
	}
	public void EnableHole_4(int sSize)
	{
		_blackHole = true;
		_blackHoleSize = sSize;
		_holeType = 4;
		SetCubeType(CUBE_BLACK_HOLE_4,false);
		if(_blackHoleNumLabel == null)
		{
			GameObject labelObject = (GameObject)Instantiate(blackHoleNumPrefab);
			labelObject.transform.parent = transform;
			labelObject.transform.localPosition = new Vector3(0.0f, 00.0f, -1.0f);
			_blackHoleNumLabel = labelObject.GetComponent(typeof(UILabel)) as UILabel;
			_blackHoleNumLabel.transform.localScale = new Vector3(25.0f, 25.0f, 1.0f*10.0f);
			_blackHoleNumLabel.depth = 72;
		}
		_blackHoleNumLabel.text = BlackHoleSize.ToString();
	}
	public void EnableHole_5(int sSize)
	{
		_blackHole = true;
		_blackHoleSize = sSize;
		_holeType = 5;
		SetCubeType(CUBE_BLACK_HOLE_5,false);
		if(_blackHoleNumLabel == null)
		{
			GameObject labelObject = (GameObject)Instantiate(blackHoleNumPrefab);
			labelObject.transform.parent = transform;
			labelObject.transform.localPosition = new Vector3(0.0f, 00.0f, -1.0f);
			_blackHoleNumLabel = labelObject.GetComponent(typeof(UILabel)) as UILabel;
			_blackHoleNumLabel.transform.localScale = new Vector3(25.0f, 25.0f, 1.0f*10.0f);
			_blackHoleNumLabel.depth = 72;
		}
		_blackHoleNumLabel.text = BlackHoleSize.ToString();
	}
	public void EnableHole_6(int sSize)
	{
		_blackHole = true;
		_blackHoleSize = sSize;
		_holeType = 6;
		SetCubeType(CUBE_BLACK_HOLE_6,false);
		if(_blackHoleNumLabel == null)
		{
			GameObject labelObject = (GameObject)Instantiate(blackHoleNumPrefab);
			labelObject.transform.parent = transform;
			labelObject.transform.localPosition = new Vector3(0.0f, 00.0f, -1.0f);
			_blackHoleNumLabel = labelObject.GetComponent(typeof(UILabel)) as UILabel;
			_blackHoleNumLabel.transform.localScale = new Vector3(25.0f, 25.0f, 1.0f*10.0f);
			_blackHoleNumLabel.depth = 72;
		}
		_blackHoleNumLabel.text = BlackHoleSize.ToString();
	}

	
	/// <summary>
	/// xD and yD are offsets local to this cell. The piece flies to the cell centre over 0.3 s,
	/// then BlackHoleJewelsMoveComplete runs on this object with the flying piece.
	/// </summary>
	public void BlackHoleJewelMoveInStart(float xD,float yD,int bulletType)
	{
		// The flying piece is a fresh instance of the counter prefab, parented to this cell so
		// that the local offsets and the tween target are relative to it.
		GameObject jewel = (GameObject)Instantiate(caseNumPrefab);
		jewel.transform.parent = transform;
		jewel.transform.localPosition = new Vector3(xD, yD,0);

		_caseBulletSprite = jewel.GetComponent(typeof(UISprite)) as UISprite;
		_caseBulletSprite.MakePixelPerfect();
		// Scales the sprite to one board tile, using the width and height read from the GameEngine
		// singleton.
		_caseBulletSprite.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth,
		                                                     GameEngine.GetInstance().tileHeight,
		                                                     1);
		_caseBulletSprite.depth = 72;
		// The two egg codes have fixed sprite names. Any other bullet type builds its name from
		// the number, so bulletType 3 gives "Cube3Gather".
		if( bulletType == CUBE_EGG_1 )
		{
			_caseBulletSprite.spriteName = "cubeEgg1";
		}
		else if( bulletType == CUBE_EGG_2 )
		{
			_caseBulletSprite.spriteName = "cubeEgg2";
            
		}
		else
		{	
			_caseBulletSprite.spriteName = "Cube"+bulletType+"Gather";	
		}
		
		// Moves the piece linearly to local (0,0,0) over 0.3 seconds. The completion method is
		// named as a string and receives the spawned object as its parameter, so renaming
		// BlackHoleJewelsMoveComplete requires changing this string too.
		iTween.MoveTo(_caseBulletSprite.gameObject,iTween.Hash("position",new Vector3(0,0,0),"time",0.3f,"easetype",iTween.EaseType.linear,"islocal",true,
		                                                       "onComplete","BlackHoleJewelsMoveComplete","onCompleteTarget",gameObject,"onCompleteParams",jewel));
		
		MusicManager.GetInstance().PlaySE(39, 100, 3 );
	}


	private void BlackHoleJewelsMoveComplete(GameObject jewel)
	{
		// Destroys the object passed by the tween rather than the shared _caseBulletSprite field,
		// so the piece that finished is the one removed.
		Destroy(jewel);
		_caseBulletSprite = null;
		if(UserManager.GetInstance().Stage==101)
		{
			Debug.Log("BlackHoleJewelsMoveComplete   CheckNextTrainingStep");
			MessageWindow.GetInstance().CheckNextTrainingStep();
		}


		
		// Each arriving piece lowers the counter by one. For example, a hole enabled with size 3
		// shows 2, then 1, then 0, and closes on the third arrival. A size of 0 drops to -1 on the
		// first arrival, which still satisfies the test below.
		_blackHoleSize--;
		_blackHoleNumLabel.text = BlackHoleSize.ToString();
		
		if(BlackHoleSize<=0)
		{
			_blackHoleNumLabel.alpha = 0;
			// _holeType was set by the Enable method that opened this hole. Values 1 to 6 pick the
			// matching closed type, and -1, from EnableBlackHole, takes the default branch.
			switch(_holeType)
			{
			case 1:

				SetCubeType(CUBE_BLACK_HOLE_CLOSE_1,false);
				break;
			case 2:

				SetCubeType(CUBE_BLACK_HOLE_CLOSE_2,false);
				break;
			case 3:
				SetCubeType(CUBE_BLACK_HOLE_CLOSE_3,false);
				break;
			case 4:

				SetCubeType(CUBE_BLACK_HOLE_CLOSE_4,false);
				break;
			case 5:

				SetCubeType(CUBE_BLACK_HOLE_CLOSE_5,false);
				break;
			case 6:
				SetCubeType(CUBE_BLACK_HOLE_CLOSE_6,false);
				break;
			default:
				SetCubeType(CUBE_BLACK_HOLE_CLOSE,false);
				break;				
			}
			// The top banner is told to refresh only when a hole closes, not on every arrival.
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
	}
	/// <summary>
	/// Starts the case with zero credit toward cTarget and keeps the cube type it holds. The
	/// counter sprite is created once, 20 units below the cell centre.
	/// </summary>
	public void EnableCase(int caseType,int cTarget,int cubeType)
	{
		_case = true;
		_caseCubeType = cubeType;
		_caseCredit = 0;
		_caseTargetCredit = cTarget;
		
		SetCubeType(caseType,false);
		if(_caseNumSprite == null)
		{
			GameObject counterObject = (GameObject)Instantiate(caseNumPrefab);
			counterObject.transform.parent = transform;
			counterObject.transform.localPosition = new Vector3(0.0f, -20.0f, 0.0f);
			_caseNumSprite = counterObject.GetComponent(typeof(UISprite)) as UISprite;
			_caseNumSprite.MakePixelPerfect();
			_caseNumSprite.depth = 72;
		}
		// The sprite name is "+" followed by the remaining credit, so cTarget 5 with zero credit
		// selects "+5".
		_caseNumSprite.spriteName = "+"+(_caseTargetCredit - _caseCredit).ToString();
	}

	/// <summary>
	/// The key sprite uses the same prefab, scale, tween and sound as the jewel fly-in, but its
	/// completion unchains this cell.
	/// </summary>
	public void LockKeyMoveInStart(float xD,float yD)
	{
		GameObject key = (GameObject)Instantiate(caseNumPrefab);
		key.transform.parent = transform;
		key.transform.localPosition = new Vector3(xD, yD,0);
		
		_caseBulletSprite = key.GetComponent(typeof(UISprite)) as UISprite;
		_caseBulletSprite.MakePixelPerfect();
		_caseBulletSprite.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth,
		                                                     GameEngine.GetInstance().tileHeight,
		                                                     1);
		_caseBulletSprite.depth = 72;
		
		_caseBulletSprite.spriteName = "ChainKey";
		
		// No completion parameter is passed, so LockKeyMoveComplete finds the key through
		// _caseBulletSprite. Starting another fly-in on this cell before the tween ends would
		// replace that reference.
		iTween.MoveTo(_caseBulletSprite.gameObject,iTween.Hash("position",new Vector3(0,0,0),"time",0.3f,"easetype",iTween.EaseType.linear,"islocal",true,
		                                                       "onComplete","LockKeyMoveComplete","onCompleteTarget",gameObject));
		if(UserManager.GetInstance().Stage == 91)
		{
			MessageWindow.GetInstance().CloseTrainingBanner();
			GameHint.GetInstance().Hide();
		}
		
		MusicManager.GetInstance().PlaySE(39, 100, 3 );
	}

	private void LockKeyMoveComplete()
	{
		// Removes the key that LockKeyMoveInStart stored, then clears the field.
		Destroy(_caseBulletSprite.gameObject);
		_caseBulletSprite = null;
		
		
		// Spawns the rock-destroy effect as a child at z -100, at unit scale, over the cell.
		GameObject effect= (GameObject)Instantiate(DestroyRockEffectPrefab);
		effect.transform.parent = transform;
		effect.transform.localPosition = new Vector3(0,0,-100.0f);
		effect.transform.localScale = new Vector3(1,1,1);
		
		// The chain is removed and the background cleared before selection is reset. Only then is
		// GameEngine notified, with this cell's grid position and current type code.
		DisableChain();
		StageManager.GetInstance().SetBackgroundBlank(gridX,gridY);
		
		SetSelectedType(0);
		Selected = false;
		GameEngine.GetInstance().NotifyCubeNChained(gridX,gridY,_typeGJ,gameObject);

		// A training step on stage 61 advances here, after the engine has been notified.
		if(UserManager.GetInstance().Stage==61)
		{
			Debug.Log("CaseJewelsMoveComplete   CheckNextTrainingStep");
			MessageWindow.GetInstance().CheckNextTrainingStep();
		}
		
	}
	/// <summary>
	/// The flying sprite is chosen from this cell's own case jewel code, not from an argument. If
	/// _typeGJ matches none of the codes tested below, the sprite keeps the prefab's sprite name.
	/// </summary>
	public void CaseJewelMoveInStart(float xD,float yD)
	{
		GameObject jewel = (GameObject)Instantiate(caseNumPrefab);
		jewel.transform.parent = transform;
		jewel.transform.localPosition = new Vector3(xD, yD,0);
		
		_caseBulletSprite = jewel.GetComponent(typeof(UISprite)) as UISprite;
		_caseBulletSprite.MakePixelPerfect();
		_caseBulletSprite.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth,
		                                                     GameEngine.GetInstance().tileHeight,
		                                                     1);
		_caseBulletSprite.depth = 72;

		// These are separate if statements rather than else-if, but at most one can match a single
		// code.
		if( _typeGJ == CUBE_CASE_JEWEL_1)
		{
			_caseBulletSprite.spriteName = "Cube1Gather";
		}

		if( _typeGJ == CUBE_CASE_JEWEL_2)
		{
			_caseBulletSprite.spriteName = "Cube2Gather";
		}

		if( _typeGJ == CUBE_CASE_JEWEL_4)
		{
			_caseBulletSprite.spriteName = "Cube4Gather";
		}

		if( _typeGJ == CUBE_CASE_JEWEL_5)
		{
			_caseBulletSprite.spriteName = "Cube5Gather";
		}

		if( _typeGJ == CUBE_CASE_JEWEL_6)
		{
			_caseBulletSprite.spriteName = "Cube6Gather";
		}

		// Moves the jewel linearly to the cell centre over 0.3 seconds, with
		// CaseJewelsMoveComplete as the completion method.
		iTween.MoveTo(_caseBulletSprite.gameObject,iTween.Hash("position",new Vector3(0,0,0),"time",0.3f,"easetype",iTween.EaseType.linear,"islocal",true,
		                                                       "onComplete","CaseJewelsMoveComplete","onCompleteTarget",gameObject));
		// On stage 61 the training banner and hint are hidden as soon as the jewel starts moving.
		if(UserManager.GetInstance().Stage == 61)
		{
			MessageWindow.GetInstance().CloseTrainingBanner();
			GameHint.GetInstance().Hide();
		}
		
		MusicManager.GetInstance().PlaySE(39, 100, 3 );
	}
	private void CaseJewelsMoveComplete()
	{
		// Destroys the arrived jewel through the shared field, then hands the credit to
		// CaseAddJewel.
		Destroy(_caseBulletSprite.gameObject);
		_caseBulletSprite = null;
		CaseAddJewel();
	}

}
