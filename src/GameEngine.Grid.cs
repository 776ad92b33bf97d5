using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board's grid bookkeeping: cubes report where they go, arrive, fall and are destroyed, and
/// the engine keeps _dataGJ/_cubeDataGJ and the reflections in step and fills the gaps.
/// </summary>
public partial class GameEngine : MonoBehaviour
{
	#region grid bookkeeping

	private void SetCell(int xCo, int yCo, GameObject cube, int type)
	{
		if (!InBoard(xCo, yCo))
		{
			return;
		}
		_cubeDataGJ[xCo, yCo] = cube;
		_dataGJ[xCo, yCo] = type;
		cubesTypeReflection[xCo, yCo] = type;
		cubesScriptReflection[xCo, yCo] = cube == null ? null : cube.GetComponent(typeof(GameCube)) as GameCube;
	}

	private void ClearCell(int xCo, int yCo)
	{
		SetCell(xCo, yCo, null, 0);
	}

	/// <summary>
	/// A cube now owns a new cell (it is on its way there): the old cell is freed if this cube
	/// still owned it.
	/// </summary>
	public void NotifyMoveCubes(int lastX, int lastY, GameObject cube, int type, int newX, int newY)
	{
		if (InBoard(lastX, lastY) && _cubeDataGJ[lastX, lastY] == cube)
		{
			ClearCell(lastX, lastY);
		}
		SetCell(newX, newY, cube, type);
	}

	/// <summary>
	/// A cube arrived in its cell: the cell is registered again (a swap may have left it with the
	/// other cube) and the board is looked at for new lines.
	/// </summary>
	public void CubeAtPosition(int xCo, int yCo, int type, GameObject cube)
	{
		if (!InBoard(xCo, yCo))
		{
			return;
		}
		if (_cubeDataGJ[xCo, yCo] == null || _cubeDataGJ[xCo, yCo] == cube)
		{
			SetCell(xCo, yCo, cube, type);
		}
		_pendingCheckDisappear = true;
		_pendingCheckDisappearFrameIndex = 0;
	}

	public void NotifyCubeReinitAtPosition(int xCo, int yCo, int type, GameObject cube)
	{
		CubeAtPosition(xCo, yCo, type, cube);
		NotifyPendingCheckIfCanSwitch();
	}

	public void NotifyFalling(int xCo, int yCo, GameObject cube)
	{
		_hintValid = false;
	}

	public void NotifyCubeDragSwipeFinished(int xCo, int yCo, GameObject cube)
	{
		_pendingCheckDisappear = true;
		_pendingCheckDisappearFrameIndex = 0;
	}

	/// <summary>
	/// The cell's cube is gone: the cell is freed, a cleared ordinary cube is scored and counted
	/// for its goal.
	/// </summary>
	public void NotifyDestroyCubes(int xCo, int yCo, GameObject cube)
	{
		if (InBoard(xCo, yCo) && (_cubeDataGJ[xCo, yCo] == cube || _cubeDataGJ[xCo, yCo] == null))
		{
			ClearCell(xCo, yCo);
		}
		allCubes.Remove(cube);
		GameCube script = cube == null ? null : cube.GetComponent(typeof(GameCube)) as GameCube;
		if (script == null)
		{
			return;
		}
		int type = script.GetCubeType();
		if (type > 0 && type <= _cubeTypeCount)
		{
			AddScore(CUBE_SCORE * Mathf.Max(1, matchCombo));
			CountModeGoalCube(type);
			if (StageManager.GetInstance().IsCubeTypeInGather(type))
			{
				StageManager.GetInstance().AddGatherType(type);
			}
		}
		lastMatchTime = System.DateTime.Now;
	}

	/// <summary>
	/// A cube started its destroy effect.
	/// </summary>
	public void NotifyDestroying(int xCo, int yCo, GameObject effect)
	{
		lastMatchTime = System.DateTime.Now;
		_hintValid = false;
	}

	public void NotifyBallDestroyed(int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		NotifyCubeDestroyed(xCo, yCo, cube, lastX, lastY, false);
	}

	public void NotifyMushroomDestroyed(int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		NotifyCubeDestroyed(xCo, yCo, cube, lastX, lastY, false);
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}

	/// <summary>
	/// A chain, cloud, honey or net came off a cube: the cube can move and match again.
	/// </summary>
	public void NotifyCubeNChained(int xCo, int yCo, int type, GameObject cube)
	{
		if (InBoard(xCo, yCo) && _cubeDataGJ[xCo, yCo] == cube)
		{
			SetCell(xCo, yCo, cube, type);
		}
		GameTopBannerView.GetInstance().UpdateTargetObj();
		NotifyPendingCheckIfCanSwitch();
	}

	public void NotifyCubeTypeChange(int xCo, int yCo, GameObject cube, int type)
	{
		if (InBoard(xCo, yCo) && (_cubeDataGJ[xCo, yCo] == cube || _cubeDataGJ[xCo, yCo] == null))
		{
			SetCell(xCo, yCo, cube, type);
		}
	}

	/// <summary>
	/// A cube changed its type: the board data follows, the goals are redrawn, and the board is
	/// looked at for new lines.
	/// </summary>
	public void NotifyCubeTypeChanged(int xCo, int yCo, int type, GameCube cube)
	{
		NotifyCubeTypeChangedNoCheck(xCo, yCo, type, cube);
		GameTopBannerView.GetInstance().UpdateTargetObj();
		_pendingCheckDisappear = true;
		_pendingCheckDisappearFrameIndex = 0;
		NotifyPendingCheckIfCanSwitch();
	}

	public void NotifyCubeTypeChangedNoCheck(int xCo, int yCo, int type, GameCube cube)
	{
		if (cube == null)
		{
			return;
		}
		// A bomb that went off leaves its cell empty: the cube goes and the column falls, unless a
		// chain now holds the cell.
		if (type == GameDefine.TYPE_GJ_EMPTY && !cube.IsChained())
		{
			DestroyCubeIm(xCo, yCo);
			return;
		}
		NotifyCubeTypeChange(xCo, yCo, cube.gameObject, type);
	}

	/// <summary>
	/// A white jewel landed on the cell: its tile turns gold.
	/// </summary>
	public void NotifyWhiteJewelsAt(int xCo, int yCo)
	{
		if (!NotifyMudDestroyed(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundGold(xCo, yCo);
		}
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}

	public void NotifyPendingCheckIfCanSwitch()
	{
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
	}

	/// <summary>
	/// A cleared cube hits a layered neighbour from one side (side 1..4): mushrooms, foam, cloud
	/// walls and hats next to a line lose a layer.
	/// </summary>
	public void CheckDestroyTypeWall(int xCo, int yCo, int type, int side)
	{
		GameCube cube = GetCubeScriptWithTarget(xCo, yCo);
		if (cube == null || cube.IsDestroying() || cube.IsMoving() || cube.IsFalling())
		{
			return;
		}
		if (cube.IsMushroomCube() || cube.IsFoamCube() || cube.IsFoamCubeFix() || cube.IsCloudWallCube() || cube.IsHatCube())
		{
			if (cube.IsHatCube())
			{
				// The hat hops: one of its colour lands on a random cube as this one leaves.
				cube.DestroyMeHat();
			}
			cube.DestroyMe(0, true);
		}
		else if (cube.IsBlackHole() || cube.IsCaseCube())
		{
			JewelIntoHoleOrCase(cube, type, side);
		}
		else if (IsHitBesideCube(cube))
		{
			HitBeside(cube);
		}
		else
		{
			HitBesideWithColour(cube, type);
		}
	}

	/// <summary>
	/// Every border may lose a layer again: called once per move step.
	/// </summary>
	public void ResetBackgroundBlockFlags()
	{
		if (_backgroundFrameBorderBottomDestroyFlagGJ == null)
		{
			return;
		}
		System.Array.Clear(_backgroundFrameBorderBottomDestroyFlagGJ, 0, _backgroundFrameBorderBottomDestroyFlagGJ.Length);
		System.Array.Clear(_backgroundFrameBorderRightDestroyFlagGJ, 0, _backgroundFrameBorderRightDestroyFlagGJ.Length);
	}

	/// <summary>
	/// Hides (or shows again) every cube sprite, e.g. while a dialog covers the board.
	/// </summary>
	public void HideAllJewels(bool hide)
	{
		if (_gamePanel != null)
		{
			_gamePanel.gameObject.SetActive(!hide);
		}
	}

	/// <summary>
	/// The time prop: seconds become extra moves (one per ten seconds). No stage is played against
	/// a clock (every stage mode counts moves, and the time prop lands on the moves counter).
	/// </summary>
	public void AddTime(float seconds)
	{
		int moves = Mathf.Max(1, Mathf.RoundToInt(seconds / 10f));
		StageManager.GetInstance().AddMoves(moves);
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}

	#endregion

	#region falling and refilling

	/// <summary>
	/// A cell that holds no cube ever: a wall or a blank without a cube.
	/// </summary>
	private bool IsNoCubeCell(int xCo, int yCo)
	{
		return StageManager.GetInstance().BackgroundBlockWall(xCo, yCo) || StageManager.GetInstance().BackgroundBlockBlankNoCube(xCo, yCo);
	}

	// Cells (row * colum + column) that lost their cube this frame: their columns fall at the end
	// of the frame, once the clears of the frame have hit their neighbours where they stand.
	private List<int> _pendingFalls = new List<int>();

	/// <summary>
	/// The cell (xCo, yCo) has lost its cube: its column falls at the end of this frame. A clear
	/// hits the cubes beside it first (NotifyCubeDestroyed checks the neighbours after asking for
	/// the fall), so an obstacle right above a cleared cube takes its hit before it falls.
	/// </summary>
	public void FallOneLevel(int xCo, int yCo)
	{
		if (!InBoard(xCo, yCo) || !_boardBuilt)
		{
			return;
		}
		_pendingFalls.Add(xCo * colum + yCo);
		_pendingCheckEmpty = true;
		_pendingCheckEmptyFrameIndex = 0;
	}

	void LateUpdate()
	{
		while (_pendingFalls.Count > 0)
		{
			int[] cells = _pendingFalls.ToArray();
			_pendingFalls.Clear();
			foreach (int cell in cells)
			{
				FallColumn(cell / colum, cell % colum);
			}
		}
	}

	/// <summary>
	/// The cubes above (xCo, yCo) in the column move down into the gaps, up to the first wall or
	/// fixed cube, and when the column is open to the top new cubes come in from above the board
	/// for the cells still empty.
	/// </summary>
	private void FallColumn(int xCo, int yCo)
	{
		if (!InBoard(xCo, yCo))
		{
			return;
		}
		int empty = 0;
		int i;
		for (i = xCo; i < row; i++)
		{
			if (IsNoCubeCell(i, yCo))
			{
				break;
			}
			GameCube cube = cubesScriptReflection[i, yCo];
			if (cube == null)
			{
				empty++;
				continue;
			}
			if (cube.IsFixedCube() || cube.IsChained() || cube.Trapped)
			{
				// A fixed cube holds the cubes above it; the gaps below are filled by sliding.
				empty = 0;
				break;
			}
			if (empty > 0)
			{
				cube.FallNLevel(empty);
			}
		}
		if (i >= row && empty > 0)
		{
			for (int k = 0; k < empty; k++)
			{
				SpawnCube(row - empty + k, yCo, row + k);
			}
		}
		_pendingCheckEmpty = true;
		_pendingCheckEmptyFrameIndex = 0;
	}

	/// <summary>
	/// Fills every gap of the board: each column falls, then cubes slide sideways into gaps under
	/// walls.
	/// </summary>
	public void CheckEmptyCubeAll()
	{
		if (_cubeDataGJ == null)
		{
			return;
		}
		for (int j = 0; j < colum; j++)
		{
			for (int i = 0; i < row; i++)
			{
				if (_cubeDataGJ[i, j] == null && !IsNoCubeCell(i, j))
				{
					FallOneLevel(i, j);
				}
			}
		}
		CheckEmptyCubeSlide();
	}

	/// <summary>
	/// A gap that nothing can fall into from above takes a settled cube from the cell diagonally
	/// above it, which then leaves its own gap for its column to fill.
	/// </summary>
	public void CheckEmptyCubeSlide()
	{
		if (_cubeDataGJ == null)
		{
			return;
		}
		for (int i = 0; i < row - 1; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (_cubeDataGJ[i, j] != null || IsNoCubeCell(i, j))
				{
					continue;
				}
				if (CanFillFromAbove(i, j))
				{
					continue;
				}
				int[] sides = { j - 1, j + 1 };
				foreach (int sj in sides)
				{
					GameCube cube = GetCubeScriptWithTarget(i + 1, sj);
					if (cube == null || cube.IsMoving() || cube.IsFalling() || cube.IsDestroying() || cube.IsFixedCube() || cube.IsChained() || cube.Trapped)
					{
						continue;
					}
					cube.SetGameCoordinate(i, j);
					cube.StartMove();
					FallOneLevel(i + 1, sj);
					break;
				}
			}
		}
	}

	/// <summary>
	/// True when a cube can still come down the column into the cell: a cube somewhere above it
	/// before a wall, or the top of the board.
	/// </summary>
	private bool CanFillFromAbove(int xCo, int yCo)
	{
		for (int i = xCo + 1; i < row; i++)
		{
			if (IsNoCubeCell(i, yCo))
			{
				return false;
			}
			GameCube cube = cubesScriptReflection[i, yCo];
			if (cube == null)
			{
				continue;
			}
			return !(cube.IsFixedCube() || cube.IsChained() || cube.Trapped);
		}
		return true;
	}

	#endregion
}
