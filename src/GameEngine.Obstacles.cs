using UnityEngine;

/// <summary>
/// The stage's obstacles on the board: the cube each stage cell stands for (its type and the layers
/// on it: chains, honey, clouds, bomb counters, traps), the rules that run once per move (bomb
/// counters, spread ice sources) and once the board is still (diamonds at the bottom are gathered),
/// and the goals of the stage modes other than score and gather.
/// </summary>
public partial class GameEngine : MonoBehaviour
{
	// A layer on an ordinary cube, as a stage cell names it.
	private const int LAYER_NONE = 0;
	private const int LAYER_CHAIN_1 = 1;		// chain levels 1..5 are LAYER_CHAIN_1 + level - 1
	private const int LAYER_HONEY = 6;
	private const int LAYER_CLOUD_1 = 7;		// cloud chain levels 1..3
	private const int LAYER_LOCK = 10;
	private const int LAYER_TRAPPED = 11;
	private const int LAYER_SPIDER = 12;
	private const int LAYER_SPIDER_NET = 13;
	private const int LAYER_SPREAD_ICE = 14;

	// A spread ice source at this level is full: its next step spreads ice and starts it at 0.
	private const int SPREAD_ICE_SOURCE_FULL_LEVEL = 2;
	// A move was made and its spread ice sources have not taken their step yet.
	private bool _spreadIceSourcesPending;

	#region cubes from stage cells

	/// <summary>
	/// The cube a stage cell stands for: its type, or 0 for an ordinary cube of a random colour,
	/// and the layer on it. A bomb cell also gives its counter.
	/// </summary>
	private int StageCellCube(int xCo, int yCo, out int layer, out int bombCounter)
	{
		StageManager stage = StageManager.GetInstance();
		layer = LAYER_NONE;
		if (stage.BackgroundBomb1(xCo, yCo, out bombCounter)) return GameCube.CUBE_BOMB;
		if (stage.BackgroundBomb2(xCo, yCo, out bombCounter)) return GameCube.CUBE_BOMB_2;
		if (stage.BackgroundBomb3(xCo, yCo, out bombCounter)) return GameCube.CUBE_BOMB_3;
		if (stage.BackgroundBomb5(xCo, yCo, out bombCounter)) return GameCube.CUBE_BOMB_5;

		if (stage.BackgroundBlockChain1(xCo, yCo) || stage.BackgroundChain1Mud1(xCo, yCo) || stage.BackgroundChain1Mud2(xCo, yCo) || stage.BackgroundChain1Mud3(xCo, yCo) || stage.BackgroundChain1Mud4(xCo, yCo)) layer = LAYER_CHAIN_1;
		else if (stage.BackgroundBlockChain2(xCo, yCo) || stage.BackgroundChain2Mud1(xCo, yCo) || stage.BackgroundChain2Mud2(xCo, yCo) || stage.BackgroundChain2Mud3(xCo, yCo) || stage.BackgroundChain2Mud4(xCo, yCo)) layer = LAYER_CHAIN_1 + 1;
		else if (stage.BackgroundBlockChain3(xCo, yCo) || stage.BackgroundChain3Mud1(xCo, yCo) || stage.BackgroundChain3Mud2(xCo, yCo) || stage.BackgroundChain3Mud3(xCo, yCo) || stage.BackgroundChain3Mud4(xCo, yCo)) layer = LAYER_CHAIN_1 + 2;
		else if (stage.BackgroundBlockChain4(xCo, yCo) || stage.BackgroundChain4Mud1(xCo, yCo) || stage.BackgroundChain4Mud2(xCo, yCo) || stage.BackgroundChain4Mud3(xCo, yCo) || stage.BackgroundChain4Mud4(xCo, yCo)) layer = LAYER_CHAIN_1 + 3;
		else if (stage.BackgroundBlockChain5(xCo, yCo) || stage.BackgroundChain5Mud1(xCo, yCo) || stage.BackgroundChain5Mud2(xCo, yCo) || stage.BackgroundChain5Mud3(xCo, yCo) || stage.BackgroundChain5Mud4(xCo, yCo)) layer = LAYER_CHAIN_1 + 4;
		else if (stage.BackgroundHoney(xCo, yCo)) layer = LAYER_HONEY;
		else if (stage.BackgroundCloudChain1(xCo, yCo) || stage.BackgroundCloudChain1Mud1(xCo, yCo) || stage.BackgroundCloudChain1Mud2(xCo, yCo) || stage.BackgroundCloudChain1Mud3(xCo, yCo) || stage.BackgroundCloudChain1Mud4(xCo, yCo)) layer = LAYER_CLOUD_1;
		else if (stage.BackgroundCloudChain2(xCo, yCo) || stage.BackgroundCloudChain2Mud1(xCo, yCo) || stage.BackgroundCloudChain2Mud2(xCo, yCo) || stage.BackgroundCloudChain2Mud3(xCo, yCo) || stage.BackgroundCloudChain2Mud4(xCo, yCo)) layer = LAYER_CLOUD_1 + 1;
		else if (stage.BackgroundCloudChain3(xCo, yCo) || stage.BackgroundCloudChain3Mud1(xCo, yCo) || stage.BackgroundCloudChain3Mud2(xCo, yCo) || stage.BackgroundCloudChain3Mud3(xCo, yCo) || stage.BackgroundCloudChain3Mud4(xCo, yCo)) layer = LAYER_CLOUD_1 + 2;
		else if (stage.BackgroundChainLock(xCo, yCo)) layer = LAYER_LOCK;
		else if (stage.BackgroundBlockBlankTrappedFruit(xCo, yCo) || stage.BackgroundBlockTrappedInMudFruit(xCo, yCo)) layer = LAYER_TRAPPED;
		else if (stage.BackgroundSpider(xCo, yCo)) layer = LAYER_SPIDER;
		else if (stage.BackgroundSpiderNet(xCo, yCo)) layer = LAYER_SPIDER_NET;
		else if (stage.BackgroundSpreadIce(xCo, yCo)) layer = LAYER_SPREAD_ICE;
		if (layer != LAYER_NONE)
		{
			return 0;
		}

		if (stage.BackgroundMushroom1(xCo, yCo) || stage.BackgroundBlankMushroom1Mud1(xCo, yCo) || stage.BackgroundBlankMushroom1Mud2(xCo, yCo) || stage.BackgroundBlankMushroom1Mud3(xCo, yCo) || stage.BackgroundBlankMushroom1Mud4(xCo, yCo)) return GameCube.CUBE_MUSHROOM_1;
		if (stage.BackgroundMushroom2(xCo, yCo) || stage.BackgroundBlankMushroom2Mud1(xCo, yCo) || stage.BackgroundBlankMushroom2Mud2(xCo, yCo) || stage.BackgroundBlankMushroom2Mud3(xCo, yCo) || stage.BackgroundBlankMushroom2Mud4(xCo, yCo)) return GameCube.CUBE_MUSHROOM_2;
		if (stage.BackgroundMushroom3(xCo, yCo) || stage.BackgroundBlankMushroom3Mud1(xCo, yCo) || stage.BackgroundBlankMushroom3Mud2(xCo, yCo) || stage.BackgroundBlankMushroom3Mud3(xCo, yCo) || stage.BackgroundBlankMushroom3Mud4(xCo, yCo)) return GameCube.CUBE_MUSHROOM_3;
		if (stage.BackgroundMushroom4(xCo, yCo) || stage.BackgroundBlankMushroom4Mud1(xCo, yCo) || stage.BackgroundBlankMushroom4Mud2(xCo, yCo) || stage.BackgroundBlankMushroom4Mud3(xCo, yCo) || stage.BackgroundBlankMushroom4Mud4(xCo, yCo)) return GameCube.CUBE_MUSHROOM_4;
		if (stage.BackgroundMushroom5(xCo, yCo) || stage.BackgroundBlankMushroom5Mud1(xCo, yCo) || stage.BackgroundBlankMushroom5Mud2(xCo, yCo) || stage.BackgroundBlankMushroom5Mud3(xCo, yCo) || stage.BackgroundBlankMushroom5Mud4(xCo, yCo)) return GameCube.CUBE_MUSHROOM_5;
		if (stage.BackgroundBlockEnemy1(xCo, yCo) || stage.BackgroundEnemy1Mud1(xCo, yCo) || stage.BackgroundEnemy1Mud2(xCo, yCo) || stage.BackgroundEnemy1Mud3(xCo, yCo) || stage.BackgroundEnemy1Mud4(xCo, yCo)) return GameCube.CUBE_ENEMY_1;
		if (stage.BackgroundBlockEnemy2(xCo, yCo) || stage.BackgroundEnemy2Mud1(xCo, yCo) || stage.BackgroundEnemy2Mud2(xCo, yCo) || stage.BackgroundEnemy2Mud3(xCo, yCo) || stage.BackgroundEnemy2Mud4(xCo, yCo)) return GameCube.CUBE_ENEMY_2;
		if (stage.BackgroundBlockEnemy3(xCo, yCo) || stage.BackgroundEnemy3Mud1(xCo, yCo) || stage.BackgroundEnemy3Mud2(xCo, yCo) || stage.BackgroundEnemy3Mud3(xCo, yCo) || stage.BackgroundEnemy3Mud4(xCo, yCo)) return GameCube.CUBE_ENEMY_3;
		if (stage.BackgroundBlankFruitBug(xCo, yCo) || stage.BackgroundBugMud1(xCo, yCo) || stage.BackgroundBugMud2(xCo, yCo) || stage.BackgroundBugMud3(xCo, yCo) || stage.BackgroundBugMud4(xCo, yCo)) return GameCube.CUBE_BUG;
		if (stage.BackgroundBlockEgg1(xCo, yCo)) return GameCube.CUBE_EGG_1;
		int cell = stage.GetBackgroundBlockType(xCo, yCo);
		if (cell == StageData.BACKGROUND_EGG_2 || cell == StageData.BACKGROUND_EGG_3 || cell == StageData.BACKGROUND_EGG_4) return cell;
		if (stage.BackgroundFlower1(xCo, yCo)) return GameCube.CUBE_FLOWER_1;
		if (stage.BackgroundFlower2(xCo, yCo)) return GameCube.CUBE_FLOWER_2;
		if (stage.BackgroundFlower3(xCo, yCo)) return GameCube.CUBE_FLOWER_3;
		if (stage.BackgroundPumpkin1(xCo, yCo)) return GameCube.CUBE_PUMPKIN_1;
		if (stage.BackgroundPumpkin2(xCo, yCo)) return GameCube.CUBE_PUMPKIN_2;
		if (stage.BackgroundPumpkin3(xCo, yCo)) return GameCube.CUBE_PUMPKIN_3;
		if (stage.BackgroundPumpkin4(xCo, yCo)) return GameCube.CUBE_PUMPKIN_4;
		if (stage.BackgroundKey(xCo, yCo)) return GameCube.CUBE_LOCK;
		if (cell == StageData.BACKGROUND_PIG) return GameCube.CUBE_PIG;
		if (stage.BackgroundHoneyPot1(xCo, yCo)) return GameCube.CUBE_HONEY_POT_1;
		if (stage.BackgroundHoneyPot2(xCo, yCo)) return GameCube.CUBE_HONEY_POT_2;
		if (stage.BackgroundHoneyPot3(xCo, yCo)) return GameCube.CUBE_HONEY_POT_3;
		if (stage.BackgroundCloudWall1(xCo, yCo) || stage.BackgroundCloudWall1Mud1(xCo, yCo) || stage.BackgroundCloudWall1Mud2(xCo, yCo) || stage.BackgroundCloudWall1Mud3(xCo, yCo) || stage.BackgroundCloudWall1Mud4(xCo, yCo)) return GameCube.CUBE_CLOUD_WALL_1;
		if (stage.BackgroundCloudWall2(xCo, yCo) || stage.BackgroundCloudWall2Mud1(xCo, yCo) || stage.BackgroundCloudWall2Mud2(xCo, yCo) || stage.BackgroundCloudWall2Mud3(xCo, yCo) || stage.BackgroundCloudWall2Mud4(xCo, yCo)) return GameCube.CUBE_CLOUD_WALL_2;
		if (stage.BackgroundCloudWall3(xCo, yCo) || stage.BackgroundCloudWall3Mud1(xCo, yCo) || stage.BackgroundCloudWall3Mud2(xCo, yCo) || stage.BackgroundCloudWall3Mud3(xCo, yCo) || stage.BackgroundCloudWall3Mud4(xCo, yCo)) return GameCube.CUBE_CLOUD_WALL_3;
		// Foam (coloured, fixed and plain) keeps its cell id as its cube type.
		if ((cell >= StageData.BACKGROUND_FOAMBLOCK_1_1 && cell <= StageData.BACKGROUND_FOAMBLOCK_FIX_6)
			|| (cell >= StageData.BACKGROUND_FOAMBLOCK_Normal_1 && cell <= StageData.BACKGROUND_FOAMBLOCK_Normal_6))
		{
			return cell;
		}
		if (stage.BackgroundChainKey(xCo, yCo)) return StageData.BACKGROUND_CHAIN_KEY;
		// Candy boxes (717 to 720) and candy pots (721 to 744) keep their cell id as their type.
		if (cell >= StageData.BACKGROUND_CANDY_BOX_1 && cell <= StageData.BACKGROUND_CANDY_POT_6_4) return cell;
		int holeSize;
		int holeOrCase = HoleOrCaseCube(xCo, yCo, out holeSize);
		if (holeOrCase > 0) return holeOrCase;
		if (IsObstacleFamilyCell(cell)) return cell;
		return 0;
	}

	/// <summary>
	/// Obstacles whose stage cell id is their cube type: piggies, UFOs, balls, hats, fire, snow
	/// monsters, ice hearts, crossbows, darts, axes, sail boats, carriages, drifting bottles, soap,
	/// washers, two-lights, windmills and the spread ice source.
	/// </summary>
	private static bool IsObstacleFamilyCell(int cell)
	{
		return cell == GameCube.CUBE_BALL || (cell >= GameCube.CUBE_PIGGY_1 && cell <= GameCube.CUBE_HATS6)
			|| (cell >= GameCube.CUBE_FIREHOLDER1 && cell <= GameCube.CUBE_FIREHOLDER4)
			|| (cell >= GameCube.CUBE_DODGE_SNOW_MONSTER1 && cell <= GameCube.CUBE_DODGE_SNOW_MONSTER3)
			|| (cell >= GameCube.CUBE_DODGE_ICE_HEART1 && cell <= GameCube.CUBE_DODGE_ICE_HEART3)
			|| (cell >= GameCube.CUBE_SAILBOAT && cell <= GameCube.CUBE_DODGE_ICE_SOURCE)
			|| cell == GameCube.CUBE_DODGE_AX || cell == GameCube.CUBE_DRIFTING_BOTTLE
			|| cell == GameCube.CUBE_WASHER || cell == GameCube.CUBE_SOAP || cell == GameCube.CUBE_LIGHT
			|| cell == GameCube.CUBE_WINDMILL
			|| (cell >= GameCube.CUBE_STATIC_1 && cell <= GameCube.CUBE_BEAR_4);
	}

	/// <summary>
	/// The cube for stage cell (xCo, yCo): a special cube of its own type, or an ordinary cube of a
	/// colour making no line, with the cell's layer (chain, honey, cloud, lock or trap) on it.
	/// </summary>
	private void BuildStageCube(int xCo, int yCo)
	{
		int layer, bombCounter;
		int type = StageCellCube(xCo, yCo, out layer, out bombCounter);
		GameCube cube = SpawnCube(xCo, yCo, xCo, type > 0 ? type : RandomTypeWithoutLine(xCo, yCo));
		if (bombCounter > 0)
		{
			cube.SetBombCounter(bombCounter);
		}
		switch (layer)
		{
			case LAYER_CHAIN_1: cube.EnableChain1(); break;
			case LAYER_CHAIN_1 + 1: cube.EnableChain2(); break;
			case LAYER_CHAIN_1 + 2: cube.EnableChain3(); break;
			case LAYER_CHAIN_1 + 3: cube.EnableChain4(); break;
			case LAYER_CHAIN_1 + 4: cube.EnableChain5(); break;
			case LAYER_HONEY: cube.EnableChainHoney(); break;
			case LAYER_CLOUD_1: cube.EnableChainCloud1(); break;
			case LAYER_CLOUD_1 + 1: cube.EnableChainCloud2(); break;
			case LAYER_CLOUD_1 + 2: cube.EnableChainCloud3(); break;
			case LAYER_LOCK: cube.EnableChainLock(); break;
			case LAYER_SPIDER: cube.EnableChainSpider(0); break;
			case LAYER_SPIDER_NET: cube.EnableChainSpiderNet(); break;
			case LAYER_SPREAD_ICE: cube.EnableMuskSpreadIce(); break;
			case LAYER_TRAPPED:
				cube.Trapped = true;
				cube.TrappedType = StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo, yCo) ? StageData.BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT : StageData.BACKGROUND_BLANK_TRAPPED_FRUIT;
				cube.TargetTrappedCredit = Mathf.Max(1, StageManager.GetInstance().RescueCredit);
				break;
		}
		if (type == GameCube.CUBE_LOCK)
		{
			CurrentDiamondNum++;
		}
		EnableHoleOrCase(cube, xCo, yCo);
	}

	// The size of a plain black hole cell (868): the jewels it takes before it closes. The numbered
	// black hole cells (870 to 878) and holes (HOLE_n_k) carry their own size.
	private const int BLACK_HOLE_SIZE = 3;

	/// <summary>
	/// The cube a hole or case cell stands for, or 0: a black hole (868), a hole of colour n
	/// (800 + 11*(n-1)) or a case of its colour (881, 891, 901, 911, 921). size is the number of
	/// jewels it takes.
	/// </summary>
	private static int HoleOrCaseCube(int xCo, int yCo, out int size)
	{
		StageManager stage = StageManager.GetInstance();
		size = 0;
		if (stage.BackgroundBlackHole(xCo, yCo))
		{
			size = BLACK_HOLE_SIZE;
			return GameCube.CUBE_BLACK_HOLE;
		}
		size = stage.GetBackgroundBlackHoleNum(xCo, yCo);
		if (size > 0) return GameCube.CUBE_BLACK_HOLE;
		int[] holes = {
			stage.GetBackgroundHoleNum_1(xCo, yCo), stage.GetBackgroundHoleNum_2(xCo, yCo), stage.GetBackgroundHoleNum_3(xCo, yCo),
			stage.GetBackgroundHoleNum_4(xCo, yCo), stage.GetBackgroundHoleNum_5(xCo, yCo), stage.GetBackgroundHoleNum_6(xCo, yCo)
		};
		for (int n = 0; n < holes.Length; n++)
		{
			if (holes[n] > 0)
			{
				size = holes[n];
				return GameCube.CUBE_BLACK_HOLE_1 + 11 * n;
			}
		}
		int caseT, cubeT, caseN;
		stage.GetBackgroundCaseTypeAndNum(xCo, yCo, out caseT, out cubeT, out caseN);
		if (caseT > 0 && caseN > 0)
		{
			size = caseN;
			return caseT;
		}
		size = 0;
		return 0;
	}

	/// <summary>
	/// A hole or case cell: its cube opens as a hole (black hole, or hole of colour 1 to 6) or a
	/// case for its colour, with its size.
	/// </summary>
	private void EnableHoleOrCase(GameCube cube, int xCo, int yCo)
	{
		int size;
		int type = HoleOrCaseCube(xCo, yCo, out size);
		if (type == GameCube.CUBE_BLACK_HOLE)
		{
			cube.EnableBlackHole(size);
		}
		else if (type >= GameCube.CUBE_BLACK_HOLE_1 && type <= GameCube.CUBE_BLACK_HOLE_6)
		{
			switch ((type - GameCube.CUBE_BLACK_HOLE_1) / 11)
			{
				case 0: cube.EnableHole_1(size); break;
				case 1: cube.EnableHole_2(size); break;
				case 2: cube.EnableHole_3(size); break;
				case 3: cube.EnableHole_4(size); break;
				case 4: cube.EnableHole_5(size); break;
				case 5: cube.EnableHole_6(size); break;
			}
		}
		else if (type > 0)
		{
			int caseT, cubeT, caseN;
			StageManager.GetInstance().GetBackgroundCaseTypeAndNum(xCo, yCo, out caseT, out cubeT, out caseN);
			cube.EnableCase(caseT, caseN, cubeT);
		}
	}

	#endregion

	#region rules per move and per still board

	// Obstacles a line beside them has hit this step: each takes one hit per step.
	private System.Collections.Generic.HashSet<GameCube> _hitBeside = new System.Collections.Generic.HashSet<GameCube>();

	/// <summary>
	/// The colour a bomb makes lines with: bombs 1, 2, 3 and 5 are of the cube colours 1, 2, 3
	/// and 5.
	/// </summary>
	private static int BombColour(GameCube cube)
	{
		for (int c = 1; c <= MAX_MATCH_TYPE; c++)
		{
			if (cube.IsBombOfCubeType(c))
			{
				return c;
			}
		}
		return 0;
	}

	/// <summary>
	/// A line cleared a cube beside this obstacle: it takes its hit. An egg grows a stage, a trapped
	/// fruit takes a credit and is freed (rescued) once its credits are full, a pig leaves for the
	/// goal, and every other one takes the hit of its DestroyMe rule (an enemy or a flower loses a
	/// level, ...).
	/// </summary>
	private void HitBeside(GameCube cube)
	{
		if (!_hitBeside.Add(cube))
		{
			return;
		}
		StageManager stage = StageManager.GetInstance();
		if (cube.IsEggCube())
		{
			cube.DestroyMeEgg();
			return;
		}
		if (cube.Trapped)
		{
			cube.DestroyMe(0, true);
			return;
		}
		if (cube.IsFlowerCube()) { cube.DestroyMeFlower(); return; }
		if (cube.IsPumpkinCube()) { cube.DestroyMePumpkin(); return; }
		if (cube.IsHoneyPotCube()) { cube.DestroyMeHoneyPot(); return; }
		if (cube.IsCandyBoxCube()) { cube.DestroyMeCandyBox(); return; }
		if (cube.IsCandyPotCube()) { cube.DestroyMeCandyPot(); return; }
		if (IsObstacleFamilyCell(cube.GetCubeType()) || cube.IsBowlingCubeAll() || cube.IsPanCubeAll() || cube.IsBearCubeAll())
		{
			// The family's own DestroyMe rule, as a power hit runs it (DestroyMe does not dispatch these).
			cube.DestroyMeByPower(true);
			return;
		}
		bool pig = cube.IsPigCube();
		cube.DestroyMe(0, true);
		if (pig && !allCubes.Contains(cube.gameObject))
		{
			stage.AddGatherTypeN(GameCube.CUBE_PIG, 1);
		}
	}

	/// <summary>
	/// A trapped fruit whose credits are full (from lines beside it, power hits or the fruits
	/// flying into it) is freed and rescued for the goal. Returns true when one was.
	/// </summary>
	private bool FreeFilledTraps()
	{
		bool freed = false;
		foreach (GameObject go in allCubes.ToArray())
		{
			GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube != null && cube.Trapped && cube.TargetTrappedCredit > 0 && cube.TrappedCredit >= cube.TargetTrappedCredit)
			{
				cube.Trapped = false;
				StageManager.GetInstance().AddGatherTypeN(cube.TrappedType, 1);
				StageManager.GetInstance().AddRescueNum();
				freed = true;
			}
		}
		return freed;
	}

	/// <summary>
	/// A move was spent: every bomb's counter goes down by one (a bomb at 0 goes off).
	/// </summary>
	private void TickBombCounters()
	{
		foreach (GameObject go in allCubes.ToArray())
		{
			GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube != null && cube.IsBombCube() && !cube.IsDestroying())
			{
				cube.UpdateBombCounter();
			}
		}
	}

	/// <summary>
	/// A move starts: no spread ice has been broken in it yet, and the sources step once the
	/// board settles.
	/// </summary>
	private void StartMoveForSpreadIceSources()
	{
		SpreadIceDestroyed = false;
		_spreadIceSourcesPending = true;
	}

	/// <summary>
	/// Once the board is still after a move in which no spread ice was broken, each spread ice
	/// source goes up a level; a full source spreads ice onto a random cube instead and starts
	/// again at 0. A move that broke spread ice leaves the sources as they are.
	/// </summary>
	private void StepSpreadIceSources()
	{
		if (!_spreadIceSourcesPending)
		{
			return;
		}
		_spreadIceSourcesPending = false;
		if (SpreadIceDestroyed)
		{
			return;
		}
		foreach (GameObject go in allCubes.ToArray())
		{
			GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube == null || !cube.IsSpreadIceSourceCube() || cube.IsDestroying())
			{
				continue;
			}
			if (cube.SpreadIceSourceLevel >= SPREAD_ICE_SOURCE_FULL_LEVEL)
			{
				ChangeARandomCubeToSpreadIce();
				cube.SpreadIceSourceLevel = 0;
			}
			else
			{
				cube.SpreadIceSourceLevel++;
			}
		}
	}

	/// <summary>
	/// A diamond that has reached the lowest cell of its column leaves the board for the goal.
	/// Returns true while one is on its way.
	/// </summary>
	private bool GatherDiamondsAtBottom()
	{
		bool gathered = false;
		for (int j = 0; j < colum; j++)
		{
			for (int i = 0; i < row; i++)
			{
				if (IsNoCubeCell(i, j))
				{
					continue;
				}
				GameCube cube = cubesScriptReflection[i, j];
				if (cube != null && cube.IsDiamondCube() && !cube.IsDestroying() && !cube.IsFalling() && !cube.IsMoving())
				{
					if (!cube.IsDiamondGatherPending())
					{
						cube.PendingDiamondGather();
					}
					_matchIgnored.Add(cube);
					gathered = true;
				}
				break;
			}
		}
		return gathered;
	}

	// Locks a key is flying to: each takes one key.
	private System.Collections.Generic.HashSet<GameCube> _locksOpening = new System.Collections.Generic.HashSet<GameCube>();

	/// <summary>
	/// A cube of colour type was cleared beside a hole or a case (side 1..4 as CheckDestroyTypeWall
	/// gives it: the cleared cube is below, above, right of or left of it): a black hole swallows
	/// any jewel, a hole of colour n one of colour n, a case one of its colour, while it has room.
	/// The jewel flies in from the cleared cell.
	/// </summary>
	private void JewelIntoHoleOrCase(GameCube cube, int type, int side)
	{
		float xD = side == 3 ? tileWidth : side == 4 ? -tileWidth : 0f;
		float yD = side == 2 ? tileHeight : side == 1 ? -tileHeight : 0f;
		if (cube.IsBlackHole())
		{
			if (cube.TakeHoleJewel(type))
			{
				cube.BlackHoleJewelMoveInStart(xD, yD, type);
			}
		}
		else if (cube.TakeCaseJewel(type))
		{
			cube.CaseJewelMoveInStart(xD, yD);
		}
	}

	/// <summary>
	/// A key that has reached the lowest cell of its column leaves the board and flies to the
	/// nearest chain lock no other key is flying to; the lock opens when it lands. Returns true
	/// when one went.
	/// </summary>
	private bool KeysIntoLocks()
	{
		bool sent = false;
		for (int j = 0; j < colum; j++)
		{
			for (int i = 0; i < row; i++)
			{
				if (IsNoCubeCell(i, j))
				{
					continue;
				}
				GameCube key = cubesScriptReflection[i, j];
				if (key != null && key.IsKeyCube() && !key.IsDestroying() && !key.IsFalling() && !key.IsMoving())
				{
					GameCube lockCube = NearestFreeLock(i, j);
					if (lockCube != null)
					{
						_locksOpening.Add(lockCube);
						lockCube.LockKeyMoveInStart((j - lockCube.GetCOY()) * tileWidth, (i - lockCube.GetCOX()) * tileHeight);
						key.DestroyMeKey();
						sent = true;
					}
				}
				break;
			}
		}
		return sent;
	}

	private GameCube NearestFreeLock(int xCo, int yCo)
	{
		GameCube nearest = null;
		int best = int.MaxValue;
		foreach (GameObject go in allCubes)
		{
			GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube == null || !cube.IsChainLock() || _locksOpening.Contains(cube))
			{
				continue;
			}
			int d = Mathf.Abs(cube.GetCOX() - xCo) + Mathf.Abs(cube.GetCOY() - yCo);
			if (d < best)
			{
				best = d;
				nearest = cube;
			}
		}
		return nearest;
	}

	/// <summary>
	/// An obstacle that a line beside it hits (enemies, flowers, pigs, eggs, pumpkins, honey pots,
	/// piggies, eggies, UFOs, balls, candy boxes and pots, bugs) takes the hit through its DestroyMe rule.
	/// </summary>
	private static bool IsHitBesideCube(GameCube cube)
	{
		return cube.IsEnemyCube() || cube.IsFlowerCube() || cube.IsPigCube() || cube.IsEggCube() || cube.IsPumpkinCube()
			|| cube.IsHoneyPotCube() || cube.IsPiggyCube() || cube.IsEggyCube() || cube.IsUFOCube() || cube.IsBallCube()
			|| cube.IsCandyBoxCube() || cube.IsCandyPotCube() || cube.IsBugCube() || cube.Trapped
			|| (IsObstacleFamilyCell(cube.GetCubeType()) && !cube.IsWindmillCube() && !cube.IsDriftingBottleCube() && !cube.IsHatCube())
			|| cube.IsBowlingCubeAll() || cube.IsPanCubeAll() || cube.IsBearCubeAll();
	}

	/// <summary>
	/// A line of colour type cleared a cube beside a drifting bottle or a windmill: the bottle
	/// fills with that colour (one hit a step), the windmill lights that colour's section.
	/// Returns false for any other cube.
	/// </summary>
	private bool HitBesideWithColour(GameCube cube, int type)
	{
		if (cube.IsDriftingBottleCube())
		{
			if (_hitBeside.Add(cube))
			{
				cube.DestroyMeDriftingBottle(type);
			}
			return true;
		}
		if (cube.IsWindmillCube())
		{
			cube.DestroyMeWindmill(type);
			return true;
		}
		return false;
	}

	#endregion

	#region stage mode goals

	/// <summary>
	/// A cube of an ordinary colour was cleared: the boss takes damage when the colour is one the
	/// boss is hurt by, and the colour sequence moves on.
	/// </summary>
	private void CountModeGoalCube(int type)
	{
		StageManager stage = StageManager.GetInstance();
		if (stage.StageMode == StageManager.STAGE_MODE_BOSS && stage.IsCubeTypeForBoss(type))
		{
			stage.AddBossCubeNum(1);
		}
		else if (stage.StageMode == 9)
		{
			stage.AddColorSeqCube(type);
		}
	}

	/// <summary>
	/// The goal of the stage's mode is reached (modes other than score, which is decided when the
	/// moves run out).
	/// </summary>
	private bool StageModeGoalReached()
	{
		StageManager stage = StageManager.GetInstance();
		if (stage.CheckVictory() || stage.IsModeGoalReached())
		{
			return true;
		}
		return false;
	}

	#endregion
}
