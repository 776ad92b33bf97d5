using UnityEngine;

/// <summary>
/// Questions about cells and cubes, board-wide counts, and the flags that say whether something
/// is still flying.
/// </summary>
public partial class GameEngine : MonoBehaviour
{
	#region cells

	private bool InBoard(int xCo, int yCo)
	{
		return _cubeDataGJ != null && xCo >= 0 && xCo < row && yCo >= 0 && yCo < colum;
	}

	/// <summary>
	/// The script of the cube that owns the cell, or null off the board or on an empty cell.
	/// </summary>
	public GameCube GetCubeScriptWithTarget(int xCo, int yCo)
	{
		if (!InBoard(xCo, yCo))
		{
			return null;
		}
		return cubesScriptReflection[xCo, yCo];
	}

	public GameCube GetCubeWithTarget(int xCo, int yCo)
	{
		return GetCubeScriptWithTarget(xCo, yCo);
	}

	/// <summary>
	/// The type of the cube that owns the cell, 0 for none, -1 off the board.
	/// </summary>
	public int GetCubeTypeEx(int xCo, int yCo)
	{
		if (!InBoard(xCo, yCo))
		{
			return -1;
		}
		return _dataGJ[xCo, yCo];
	}

	/// <summary>
	/// True while a cube owns the cell but has not arrived in it yet.
	/// </summary>
	public bool HaveCubeWithTarget(int xCo, int yCo)
	{
		GameCube cube = GetCubeScriptWithTarget(xCo, yCo);
		if (cube == null)
		{
			return false;
		}
		return cube.IsMoving() || cube.IsFalling();
	}

	/// <summary>
	/// The y of the cube heading for (or standing in) the cell, in panel units; -1 when the cell
	/// has none. A falling cube stops one tile above it.
	/// </summary>
	public float GetCubePosYWithTargetEx(int xCo, int yCo)
	{
		GameCube cube = GetCubeScriptWithTarget(xCo, yCo);
		if (cube == null)
		{
			return -1f;
		}
		return cube.transform.localPosition.y;
	}

	/// <summary>
	/// Cell (row xCo, column yCo) in the game panel: columns go right, rows go up.
	/// </summary>
	public Vector3 GetCubePosition(int xCo, int yCo)
	{
		return new Vector3(yCo * tileWidth, xCo * tileHeight, 0f);
	}

	private Vector3 GetCubeWorldPosition(int xCo, int yCo)
	{
		Vector3 local = GetCubePosition(xCo, yCo);
		if (_gamePanel == null)
		{
			return local;
		}
		Transform t = _gamePanel.transform;
		return t.position + new Vector3(local.x * t.lossyScale.x, local.y * t.lossyScale.y, local.z * t.lossyScale.z);
	}

	public float GetCubeSpriteWidth()
	{
		return tileWidth;
	}

	public float GetCubeSpriteHeight()
	{
		return tileHeight;
	}

	/// <summary>
	/// Panel units a moving cube covers per frame. A falling cube stops short of the cube below it
	/// until it is less than one step from its cell, so the step must not divide the tile height
	/// (a cube exactly one step above its cell would wait there for ever).
	/// </summary>
	public float GetCubeMoveSpeed()
	{
		return tileHeight * 0.18f;
	}

	public float GetCubeFallSpeed()
	{
		return tileHeight * 0.18f;
	}

	public bool IsCubeOfType(int xCo, int yCo, int type)
	{
		GameCube cube = GetCubeScriptWithTarget(xCo, yCo);
		if (cube == null || _dataGJ[xCo, yCo] != type)
		{
			return false;
		}
		return !cube.IsMoving() && !cube.IsFalling() && !cube.IsDestroying();
	}

	/// <summary>
	/// Like IsCubeOfType, but the board data alone decides, and a chained or non-draggable cube
	/// still counts (it can complete a line though it cannot be moved).
	/// </summary>
	public bool IsCubeOfType2(int xCo, int yCo, int type)
	{
		if (!InBoard(xCo, yCo) || _cubeDataGJ[xCo, yCo] == null)
		{
			return false;
		}
		return _dataGJ[xCo, yCo] == type;
	}

	private bool CubeIs(int xCo, int yCo, System.Func<GameCube, bool> test)
	{
		GameCube cube = GetCubeScriptWithTarget(xCo, yCo);
		return cube != null && test(cube);
	}

	public bool IsCubeChained(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsChained()); }
	public bool IsCubeChainedSingle(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsChainedSingle()); }
	public bool IsCubeFixed(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsFixedCube()); }
	public bool IsCubeMushroom(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsMushroomCube()); }
	public bool IsCubeFoam(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsFoamCube()); }
	public bool IsCubeFoamFix(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsFoamCubeFix()); }
	public bool IsCubeHat(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsHatCube()); }
	public bool IsCubeEnemy(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsEnemyCube()); }
	public bool IsCubeBall(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsBallCube()); }
	public bool IsCubeEggy(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsEggyCube()); }
	public bool IsCubePiggy(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsPiggyCube()); }
	public bool IsCubeUFO(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsUFOCube()); }
	public bool IsCubeMusked(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsMusked()); }
	public bool IsCubeSpreadIce(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsMuskSpreadIce()); }
	public bool IsCubeCandyPot(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsCandyPotCube()); }
	public bool IsCubeDriftingBottle(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsDriftingBottleCube()); }
	public bool IsCubeTwoLight(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsTwoLightCube()); }
	public bool IsCubeFlower(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsFlowerCube()); }
	public bool IsCubeIceHeart(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.IsIceHeartCube()); }
	public bool IsCubeTrapped(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.Trapped); }

	/// <summary>
	/// A cube of colour 6 (the gather-6 goal).
	/// </summary>
	public bool IsCube6(int xCo, int yCo) { return CubeIs(xCo, yCo, c => c.GetCubeType() == 6); }

	public bool HaveBallSpot()
	{
		foreach (GameObject go in allCubes)
		{
			GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube != null && cube.IsBallSpotCube())
			{
				return true;
			}
		}
		return false;
	}

	#endregion

	#region counts

	/// <summary>
	/// A random ordinary cube a piggy can jump on (not yet a piggy target).
	/// </summary>
	public GameObject GetARandomFruitForPiggy(out int xCo, out int yCo)
	{
		xCo = yCo = 0;
		System.Collections.Generic.List<GameCube> candidates = new System.Collections.Generic.List<GameCube>();
		foreach (GameObject go in allCubes)
		{
			GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube == null || cube.IsNonNormalTargetCube() || cube.PiggyTarget)
			{
				continue;
			}
			candidates.Add(cube);
		}
		if (candidates.Count == 0)
		{
			return null;
		}
		GameCube picked = candidates[Random.Range(0, candidates.Count)];
		xCo = picked.GetCOX();
		yCo = picked.GetCOY();
		return picked.gameObject;
	}

	/// <summary>
	/// A trapped cube of the given type that the fruit of a destroyed cube can refill, or null.
	/// </summary>
	public GameObject GetRandomTrappedTarget(int type)
	{
		if (type <= 0 || type > _cubeTypeCount)
		{
			return null;
		}
		System.Collections.Generic.List<GameObject> candidates = new System.Collections.Generic.List<GameObject>();
		foreach (GameObject go in allCubes)
		{
			GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube != null && cube.Trapped && cube.GetCubeType() == type)
			{
				candidates.Add(go);
			}
		}
		if (candidates.Count == 0)
		{
			return null;
		}
		return candidates[Random.Range(0, candidates.Count)];
	}

	#endregion

	#region flying and busy flags

	public bool HaveBeansFlying() { return _flyingBeansNum > 0; }
	public bool HaveEggFlying() { return _flyingEggNum > 0; }
	public bool HaveMuskMoving() { return _moveMuskNum > 0; }
	public bool HavePropsFlying() { return _flyingPropsNum > 0; }
	public bool IsElevatorFlying() { return _cubeArrowMovingNum > 0; }
	public bool IsGamePause() { return _gamePause; }
	public bool IsGameReiniting() { return _gameReiniting; }

	public bool HaveDestroyingCubes()
	{
		if (DestroyingCubes)
		{
			return true;
		}
		foreach (GameObject go in allCubes)
		{
			GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube != null && cube.IsDestroying())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Logs every cube that is still being destroyed.
	/// </summary>
	public void TestHaveDestroyingCubes()
	{
		foreach (GameObject go in allCubes)
		{
			GameCube cube = go == null ? null : go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube != null && cube.IsDestroying())
			{
				Debug.Log("TestHaveDestroyingCubes [" + cube.GetCOX() + "," + cube.GetCOY() + "] type=" + cube.GetCubeType());
			}
		}
	}

	public bool InState(int state)
	{
		return _gameState == state;
	}

	#endregion
}
