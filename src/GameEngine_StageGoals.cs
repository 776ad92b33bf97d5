using System.Collections;
using UnityEngine;

/// <summary>
/// The board's side of the stage rules: its size, the goal types it gathers for, the counts of goal
/// cubes on the board, and what happens when StageManager finds the stage won or lost.
/// </summary>
public partial class GameEngine : MonoBehaviour
{
	// The board's size in cells. StageManager sets it from the stage it loads.
	public int row;
	public int colum;

	// The goal types the board gathers for (slots 1 to 4), taken from StageManager the first time
	// they are asked for after it has gone to another stage.
	private int[] _gatherTypes = new int[5];
	private int _gatherTypesStage = -1;

	/// <summary>
	/// The goal type of slot index (1 to 4), or -1 for any other index.
	/// </summary>
	public int GetGatherType(int index)
	{
		if (index < 1 || index > 4)
		{
			return -1;
		}
		StageManager stage = StageManager.GetInstance();
		if (_gatherTypesStage != stage.CurrentStage)
		{
			for (int i = 1; i <= 4; i++)
			{
				_gatherTypes[i] = stage.GetGatherType(i);
			}
			_gatherTypesStage = stage.CurrentStage;
		}
		return _gatherTypes[index];
	}

	/// <summary>
	/// A power effect is under way, or a bullet is still carrying a power to its cube
	/// (PowerGenNumIncrease / PowerGenNumDecrease).
	/// </summary>
	public bool HavePowerFlying()
	{
		return _powerFlyNum > 0 || _powerGenNum > 0;
	}

	public bool HaveGatherBulletFlying()
	{
		return FlyingGatherBulletNum > 0;
	}

	/// <summary>
	/// True while the stage is being played: moves are taken and the clock runs.
	/// </summary>
	public bool GameTimePlaying()
	{
		return _gamePlaying;
	}

	/// <summary>
	/// The stage's goal is reached. Play stops taking moves, and once the board is at rest the
	/// victory sequence runs. The stage stays won (further calls change nothing) until the board
	/// starts a stage again and clears _victoryPending and _losePending.
	/// </summary>
	public void GameVictoryPending()
	{
		if (_victoryPending)
		{
			return;
		}
		_victoryPending = true;
		_losePending = false;
		_gamePlaying = false;
		StartCoroutine(GameVictoryPendingCo());
	}

	private IEnumerator GameVictoryPendingCo()
	{
		while (Splashing || HaveMovingCubes())
		{
			yield return null;
		}
		yield return StartCoroutine(ShowVictoryDialogCo());
	}

	/// <summary>
	/// The stage is lost. Play stops, and once the board is at rest the lose dialog shows, unless
	/// the stage has been won in the meantime.
	/// </summary>
	public void GameLosePending()
	{
		if (_losePending || _victoryPending)
		{
			return;
		}
		_losePending = true;
		_gamePlaying = false;
		StartCoroutine(GameLosePendingCo());
	}

	private IEnumerator GameLosePendingCo()
	{
		while (Splashing || HaveMovingCubes())
		{
			yield return null;
		}
		if (!_losePending)
		{
			yield break;
		}
		ShowLoseDialog();
	}

	// The counts below are of the cubes now on the board; StageManager sets them against the
	// stage's targets.

	public int GetFlowerNum()
	{
		return GetCurrentFlowerNum();
	}

	public int GetMuskNum()
	{
		int total = 0;
		GameCube cube;
		foreach (GameObject go in this.allCubes)
		{
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube.IsMusk1() || cube.IsMusk2() || cube.IsMusk3() || cube.IsDMusk())
			{
				total++;
			}
		}
		return total;
	}

	public int GetChainedNum()
	{
		int total = 0;
		GameCube cube;
		foreach (GameObject go in this.allCubes)
		{
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube.IsChainedSingle())
			{
				total++;
			}
		}
		return total;
	}

	public int GetMushroomNum()
	{
		int total = 0;
		GameCube cube;
		foreach (GameObject go in this.allCubes)
		{
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube.IsMushroomCube())
			{
				total++;
			}
		}
		return total;
	}

	public int GetFoamNum()
	{
		int total = 0;
		GameCube cube;
		foreach (GameObject go in this.allCubes)
		{
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube.IsFoamCube())
			{
				total++;
			}
		}
		return total;
	}

	public int GetFoamFixNum()
	{
		int total = 0;
		GameCube cube;
		foreach (GameObject go in this.allCubes)
		{
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube.IsFoamCubeFix())
			{
				total++;
			}
		}
		return total;
	}

	public int GetCloudWallNum()
	{
		int total = 0;
		GameCube cube;
		foreach (GameObject go in this.allCubes)
		{
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube.IsCloudWallCube())
			{
				total++;
			}
		}
		return total;
	}

	/// <summary>
	/// The cubes under spread ice.
	/// </summary>
	public int CubeSpreadIceNum()
	{
		int total = 0;
		GameCube cube;
		foreach (GameObject go in this.allCubes)
		{
			cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube.IsMuskSpreadIce())
			{
				total++;
			}
		}
		return total;
	}
}
