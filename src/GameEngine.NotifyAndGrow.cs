/*
 * Keeps the board in step when a cell's cube is destroyed or changed, and launches the bullets
 * that spread mud, fire, pumpkins, piggies, balls and eggs from one cell to others. The destroy
 * handlers clear the cube's entry in _dataGJ, peel one level of mud, sand or border off the cell
 * the hit is reported at, check walls on the four neighbours, and let the column fall. Most of
 * them then set _pendingCheckIfCanSwitch and reset _pendingCheckFrameIndex to 0 so a deferred
 * check runs later. Level state lives in StageManager, and the matching UISprite objects live in
 * this class's grids, so each downgrade updates both. Each launched bullet adds one to
 * FlyingBeansNum.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Clears the bug's cell and removes its cube, then lets the column settle. lastX and lastY are
	/// not read here. If the cell at xCo-1 can take a cube, the cell and every free cell below it
	/// fall one level. Otherwise only the bug's own cell falls.
	/// </summary>
	public void NotifyBugDestroyed(int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		this._dataGJ[xCo, yCo] = 0;
		this.allCubes.Remove(cube);
		GameEngine.GetInstance().NotifyDestroyCubes(xCo, yCo, cube);
		// The cell below must lie inside the current window and must have no blocking wall, no
		// fixed cube, no target cube and an empty entry in _dataGJ. If any of these fails, the
		// else branch makes only the bug's cell fall.
		if (xCo > this._currentWindowStartRow && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo) && !this.IsCubeFixed(xCo - 1, yCo) && !this.HaveCubeWithTarget(xCo - 1, yCo) && this._dataGJ[xCo - 1, yCo] == 0)
		{
			this._dataGJ[xCo, yCo] = 0;
			this.FallOneLevel(xCo, yCo);
			// Walks down from xCo-1 and stops at the first cell that is filled, walled, fixed or
			// targeted. Example: bug at row 5, window start 2, rows 4 and 3 empty, row 2 filled:
			// FallOneLevel runs for rows 5, 4 and 3, and the loop breaks at row 2.
			for (int i = xCo - 1; i >= this._currentWindowStartRow; i--)
			{
				if (this._dataGJ[i, yCo] == 0 && !StageManager.GetInstance().BackgroundBlockWall(i, yCo) && !this.IsCubeFixed(i, yCo) && !this.HaveCubeWithTarget(i, yCo))
				{
					this.FallOneLevel(i, yCo);
				}
				else
				{
					break;
				}
			}
		}
		else
		{
			this.FallOneLevel(xCo, yCo);
		}
	}

	/// <summary>
	/// Same removal as for a bug, but the enemy's cell always falls just one level, with no look at
	/// the cells below. It also schedules the deferred switch check.
	/// </summary>
	public void NotifyEnemyDestroyed(int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		this._dataGJ[xCo, yCo] = 0;
		this.allCubes.Remove(cube);
		GameEngine.GetInstance().NotifyDestroyCubes(xCo, yCo, cube);
		this.FallOneLevel(xCo, yCo);
		this._pendingCheckIfCanSwitch = true;
		this._pendingCheckFrameIndex = 0;
	}

	/// <summary>
	/// An out-of-range lastX or lastY falls back to the egg's own cell, and only the mud, sand or
	/// border there is hit. The result of NotifyMudDestroyed is discarded, so a bare cell is not
	/// gilded here.
	/// </summary>
	public void NotifyEggGrownAt(int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		if (lastX < 0 || lastX > this.row)
		{
			lastX = xCo;
			lastY = yCo;
		}
		if (lastY < 0 || lastY > this.colum)
		{
			lastX = xCo;
			lastY = yCo;
		}
		this.NotifyMudDestroyed(lastX, lastY);
	}

	/// <summary>
	/// Only the walls beside lastX/lastY are checked. Neither coordinate is range-checked first,
	/// and the cube's data, fall state and background are left unchanged.
	/// </summary>
	public void NotifyTrappedCubeDestroyed(int xCo, int yCo, GameCube cube, int lastX, int lastY)
	{
		this.CheckDestroyTypeWall(lastX - 1, lastY, cube.GetCubeType(), 2);
		this.CheckDestroyTypeWall(lastX + 1, lastY, cube.GetCubeType(), 1);
		this.CheckDestroyTypeWall(lastX, lastY - 1, cube.GetCubeType(), 3);
		this.CheckDestroyTypeWall(lastX, lastY + 1, cube.GetCubeType(), 4);
	}

	/// <summary>
	/// Bounds are checked against row and colum before the array is written. The cube's current
	/// type goes into _dataGJ and is passed on to NotifyCubeTypeChange, so the data grid and the
	/// listeners agree on the new type.
	/// </summary>
	public void NotifyCubeChangeToMushroom(int xCo, int yCo, GameObject cube)
	{
		if (xCo < 0 || xCo > this.row)
		{
			return;
		}
		if (yCo < 0 || yCo > this.colum)
		{
			return;
		}
		GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
		this._dataGJ[xCo, yCo] = gameCube.GetCubeType();
		this.NotifyCubeTypeChange(xCo, yCo, cube, gameCube.GetCubeType());
		this._pendingCheckIfCanSwitch = true;
		this._pendingCheckFrameIndex = 0;
	}

	/// <summary>
	/// Handles the background like NotifyCubeDestroyed, but the cube stays on the board: it is not
	/// removed from allCubes and nothing falls. checkWall lets a caller skip the four wall checks.
	/// </summary>
	public void NotifyCubeChangeToPowerCube(int xCo, int yCo, GameCube cube, int lastX, int lastY, bool checkWall = true)
	{
		if (lastX < 0 || lastX > this.row)
		{
			lastX = xCo;
			lastY = yCo;
		}
		if (lastY < 0 || lastY > this.colum)
		{
			lastX = xCo;
			lastY = yCo;
		}
		// A cell with no mud or sand left to peel turns gold. If a tile sprite exists, it is set
		// to full white, and to "CubeBg4" in SJQMode.
		if (!this.NotifyMudDestroyed(lastX, lastY))
		{
			StageManager.GetInstance().SetBackgroundGold(lastX, lastY);
			if (this._backgroundTileBlockSpriteGJ[lastX, lastY] != null)
			{
				if (this.SJQMode)
				{
					this._backgroundTileBlockSpriteGJ[lastX, lastY].spriteName = "CubeBg4";
				}
				this._backgroundTileBlockSpriteGJ[lastX, lastY].color = new Color(1f, 1f, 1f, 1f);
				this._backgroundTileBlockSpriteGJ[lastX, lastY].MarkAsChanged();
			}
		}
		// The direction codes pair with positions: lastX-1 passes 2, lastX+1 passes 1, lastY-1
		// passes 3 and lastY+1 passes 4. NotifyCubeDestroyed and NotifyTrappedCubeDestroyed use
		// the same pairing.
		if (checkWall)
		{
			this.CheckDestroyTypeWall(lastX - 1, lastY, cube.GetCubeType(), 2);
			this.CheckDestroyTypeWall(lastX + 1, lastY, cube.GetCubeType(), 1);
			this.CheckDestroyTypeWall(lastX, lastY - 1, cube.GetCubeType(), 3);
			this.CheckDestroyTypeWall(lastX, lastY + 1, cube.GetCubeType(), 4);
		}
		this._pendingCheckIfCanSwitch = true;
		this._pendingCheckFrameIndex = 0;
	}

	/// <summary>
	/// Lowers the bottom border of one cell by one level, from 4 to 3, 3 to 2, 2 to 1 or 1 to 0. At
	/// level 0 the border object is destroyed; at the other levels its sprite is swapped for the
	/// "-A" variant of the new level.
	/// </summary>
	public void NotifyBorderDestroyedBottom(int xCo, int yCo)
	{
		if (xCo < 0 || xCo > this.row)
		{
			return;
		}
		if (yCo < 0 || yCo > this.colum)
		{
			return;
		}
		// Once this flag is set for a cell, later calls for that cell return here. While it stays
		// set, the border drops at most one level, even if several hits in the same pass report
		// the cell.
		if (this._backgroundFrameBorderBottomDestroyFlagGJ[xCo, yCo])
		{
			return;
		}
		this._backgroundFrameBorderBottomDestroyFlagGJ[xCo, yCo] = true;
		// The level 1 test comes first and the branches are exclusive, so each call lowers the
		// border by only one step. Example: a level 3 border becomes level 2 with sprite
		// "CubeBlockBorder2-A".
		if (StageManager.GetInstance().BackgroundFrameBorderBottom1(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameBorderBottom0(xCo, yCo);
			UISprite borderSprite = this._backgroundFrameBorderBottomGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			this.PlayBorderDowngradeEffect(borderSprite.transform.position);
			UnityEngine.Object.Destroy(borderSprite.gameObject);
		}
		else if (StageManager.GetInstance().BackgroundFrameBorderBottom2(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameBorderBottom1(xCo, yCo);
			UISprite borderSprite = this._backgroundFrameBorderBottomGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			borderSprite.spriteName = "CubeBlockBorder1-A";
			this.PlayBorderDowngradeEffect(borderSprite.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundFrameBorderBottom3(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameBorderBottom2(xCo, yCo);
			UISprite borderSprite = this._backgroundFrameBorderBottomGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			borderSprite.spriteName = "CubeBlockBorder2-A";
			this.PlayBorderDowngradeEffect(borderSprite.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundFrameBorderBottom4(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameBorderBottom3(xCo, yCo);
			UISprite borderSprite = this._backgroundFrameBorderBottomGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			borderSprite.spriteName = "CubeBlockBorder3-A";
			this.PlayBorderDowngradeEffect(borderSprite.transform.position);
		}
	}

	/// <summary>
	/// Same stepping as NotifyBorderDestroyedBottom, using the right-border levels, its own flag
	/// grid, and sprite names without the "-A" suffix.
	/// </summary>
	public void NotifyBorderDestroyedRight(int xCo, int yCo)
	{
		if (xCo < 0 || xCo > this.row)
		{
			return;
		}
		if (yCo < 0 || yCo > this.colum)
		{
			return;
		}
		if (this._backgroundFrameBorderRightDestroyFlagGJ[xCo, yCo])
		{
			return;
		}
		this._backgroundFrameBorderRightDestroyFlagGJ[xCo, yCo] = true;
		if (StageManager.GetInstance().BackgroundFrameBorderRight1(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameBorderRight0(xCo, yCo);
			UISprite borderSprite = this._backgroundFrameBorderRightGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			this.PlayBorderDowngradeEffect(borderSprite.transform.position);
			UnityEngine.Object.Destroy(borderSprite.gameObject);
		}
		else if (StageManager.GetInstance().BackgroundFrameBorderRight2(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameBorderRight1(xCo, yCo);
			UISprite borderSprite = this._backgroundFrameBorderRightGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			borderSprite.spriteName = "CubeBlockBorder1";
			this.PlayBorderDowngradeEffect(borderSprite.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundFrameBorderRight3(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameBorderRight2(xCo, yCo);
			UISprite borderSprite = this._backgroundFrameBorderRightGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			borderSprite.spriteName = "CubeBlockBorder2";
			this.PlayBorderDowngradeEffect(borderSprite.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundFrameBorderRight4(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameBorderRight3(xCo, yCo);
			UISprite borderSprite = this._backgroundFrameBorderRightGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			borderSprite.spriteName = "CubeBlockBorder3";
			this.PlayBorderDowngradeEffect(borderSprite.transform.position);
		}
	}

	/// <summary>
	/// Applies one hit to the cell's background. All four border calls run first, whatever else the
	/// cell holds. Then exactly one of mud or sand loses a level. Returns true if mud or sand
	/// absorbed the hit, and false if there was none, which callers take as the signal to gild the
	/// cell.
	/// </summary>
	public bool NotifyMudDestroyed(int xCo, int yCo)
	{
		this.NotifyBorderDestroyedRight(xCo, yCo);
		this.NotifyBorderDestroyedBottom(xCo, yCo);
		// These two calls reach the borders stored on the neighbours at yCo-1 and xCo+1, so the
		// cell's other two edges are hit as well. The bounds checks inside turn a neighbour off
		// the board into a no-op.
		this.NotifyBorderDestroyedRight(xCo, yCo - 1);
		this.NotifyBorderDestroyedBottom(xCo + 1, yCo);
		// Mud is tested before sand, so a cell holding both loses mud first. Level 1 mud is
		// cleared completely: the cell goes blank and the sprite object is destroyed after the
		// gather effect is started from its position.
		if (StageManager.GetInstance().BackgroundMud1(xCo, yCo))
		{
			UISprite mudSprite = this._backgroundBlockGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			mudSprite.spriteName = "CubeMud1";
			mudSprite.alpha = 0f;
			mudSprite.MarkAsChanged();
			GameEngine.GetInstance().GatherWithTypeSprite(mudSprite.transform.position, 18);
			StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);
			UnityEngine.Object.Destroy(mudSprite.gameObject);
			return true;
		}
		// Levels 2 to 4 each step down once and reuse the same sprite, at alpha 1 and depth 11,
		// which matches the depth ChangeBlockToMud gives new mud.
		if (StageManager.GetInstance().BackgroundMud2(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundMud1(xCo, yCo);
			UISprite mudSprite = this._backgroundBlockGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			mudSprite.spriteName = "CubeMud1";
			mudSprite.alpha = 1f;
			mudSprite.MarkAsChanged();
			mudSprite.transform.localPosition = new Vector3(mudSprite.transform.localPosition.x, mudSprite.transform.localPosition.y, mudSprite.transform.localPosition.z);
			mudSprite.depth = 11;
			this.PlayMudDowngradeEffect(mudSprite.transform.position);
			return true;
		}
		if (StageManager.GetInstance().BackgroundMud3(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundMud2(xCo, yCo);
			UISprite mudSprite = this._backgroundBlockGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			mudSprite.spriteName = "CubeMud2";
			mudSprite.alpha = 1f;
			mudSprite.MarkAsChanged();
			mudSprite.transform.localPosition = new Vector3(mudSprite.transform.localPosition.x, mudSprite.transform.localPosition.y, mudSprite.transform.localPosition.z);
			mudSprite.depth = 11;
			this.PlayMudDowngradeEffect(mudSprite.transform.position);
			return true;
		}
		if (StageManager.GetInstance().BackgroundMud4(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundMud3(xCo, yCo);
			UISprite mudSprite = this._backgroundBlockGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			mudSprite.spriteName = "CubeMud3";
			mudSprite.alpha = 1f;
			mudSprite.MarkAsChanged();
			mudSprite.transform.localPosition = new Vector3(mudSprite.transform.localPosition.x, mudSprite.transform.localPosition.y, mudSprite.transform.localPosition.z);
			mudSprite.depth = 11;
			this.PlayMudDowngradeEffect(mudSprite.transform.position);
			return true;
		}
		// Sand at level 2 only has its sprite changed. Sand at level 1 is destroyed, its grid slot
		// is nulled, and the top banner updates its target display.
		if (StageManager.GetInstance().BackgroundFrameSand2(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameSand1(xCo, yCo);
			UISprite sandSprite = this._backgroundFrameSandGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			sandSprite.spriteName = "CubeSand1";
			sandSprite.alpha = 1f;
			sandSprite.MarkAsChanged();
			this.PlaySandDowngradeEffect(sandSprite.transform.position);
			return true;
		}
		if (StageManager.GetInstance().BackgroundFrameSand1(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameSand0(xCo, yCo);
			UISprite sandSprite = this._backgroundFrameSandGJ[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			this.PlaySandDowngradeEffect(sandSprite.transform.position);
			UnityEngine.Object.Destroy(this._backgroundFrameSandGJ[xCo, yCo]);
			this._backgroundFrameSandGJ[xCo, yCo] = null;
			GameTopBannerView.GetInstance().UpdateTargetObj();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Main handler for a destroyed cube. The data cell is zeroed before anything else, even when
	/// the object carries no GameCube and the method ends early.
	/// </summary>
	public void NotifyCubeDestroyed(int xCo, int yCo, GameObject cube, int lastX, int lastY, bool checkWall = true)
	{
		this._dataGJ[xCo, yCo] = 0;
		GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
		if (gameCube == null)
		{
			// The hammer's background tile reports its cell: the cube there is knocked out.
			this.DestroyByPowerAt(xCo, yCo);
			return;
		}
		// Any out-of-range lastX or lastY resets both to the cube's cell, so the background and
		// wall work below always uses one valid pair.
		if (lastX < 0 || lastX > this.row)
		{
			lastX = xCo;
			lastY = yCo;
		}
		if (lastY < 0 || lastY > this.colum)
		{
			lastX = xCo;
			lastY = yCo;
		}
		// Cubes flagged by IsNonCanDestroyMudCube leave mud, sand, borders and gold untouched.
		// Falling and wall checks still run for them.
		if (!gameCube.IsNonCanDestroyMudCube())
		{
			if (!this.NotifyMudDestroyed(lastX, lastY))
			{
				StageManager.GetInstance().SetBackgroundGold(lastX, lastY);
				if (this._backgroundTileBlockSpriteGJ[lastX, lastY] != null)
				{
					if (this.SJQMode)
					{
						this._backgroundTileBlockSpriteGJ[lastX, lastY].spriteName = "CubeBg4";
					}
					this._backgroundTileBlockSpriteGJ[lastX, lastY].color = new Color(1f, 1f, 1f, 1f);
					this._backgroundTileBlockSpriteGJ[lastX, lastY].MarkAsChanged();
				}
			}
		}
		// The cube is removed from allCubes and NotifyDestroyCubes is told before the column
		// falls, so FallOneLevel runs after the cube has left the tracked list.
		this.allCubes.Remove(cube);
		GameEngine.GetInstance().NotifyDestroyCubes(xCo, yCo, cube);
		this.FallOneLevel(xCo, yCo);
		if (checkWall)
		{
			this.CheckDestroyTypeWall(lastX - 1, lastY, gameCube.GetCubeType(), 2);
			this.CheckDestroyTypeWall(lastX + 1, lastY, gameCube.GetCubeType(), 1);
			this.CheckDestroyTypeWall(lastX, lastY - 1, gameCube.GetCubeType(), 3);
			this.CheckDestroyTypeWall(lastX, lastY + 1, gameCube.GetCubeType(), 4);
		}
		// Resetting the frame index together with the flag restarts the deferred switch check's
		// frame count from this event.
		this._pendingCheckIfCanSwitch = true;
		this._pendingCheckFrameIndex = 0;
	}

	public void ShowOutputNumIncreaseEffect(GameCube cubeScript)
	{
	}

	public void IncreaseFruitsOutputWithTargetByTarget(int xCo, int yCo)
	{
	}

	public void IncreaseFruitsOutputWithTarget(int xCo, int yCo)
	{
	}

	/// <summary>
	/// Does nothing if the cell already has a background block, so a repeated call cannot stack two
	/// mud sprites or overwrite the level already set.
	/// </summary>
	public void ChangeBlockToMud(int xCo, int yCo)
	{
		if (this._backgroundBlockGJ[xCo, yCo] != null)
		{
			return;
		}
		GameObject block = UnityEngine.Object.Instantiate<GameObject>(this.cubeBackgroundPrefab);
		this._backgroundBlockGJ[xCo, yCo] = block;
		block.transform.parent = this._backgroundPanel.transform;
		block.transform.localScale = new Vector3(this.tileWidth, this.tileHeight, 1f);
		// The grid maps to local space with columns on x and rows on y: cell (2, 3) sits at
		// (3*tileWidth, 2*tileHeight), at z 1 on the background panel.
		block.transform.localPosition = new Vector3((float)yCo * this.tileWidth, (float)xCo * this.tileHeight, 1f);
		UISprite sprite = block.GetComponent(typeof(UISprite)) as UISprite;
		// Random.Range with int bounds excludes the upper bound, so mudLevel is 1, 2 or 3. Each value
		// maps to the mud level of the same number.
		int mudLevel = UnityEngine.Random.Range(1, 4);
		if (mudLevel != 1)
		{
			if (mudLevel != 2)
			{
				if (mudLevel != 3)
				{
					sprite.spriteName = "CubeMud1";
					StageManager.GetInstance().SetBackgroundMud1(xCo, yCo);
				}
				else
				{
					sprite.spriteName = "CubeMud3";
					StageManager.GetInstance().SetBackgroundMud3(xCo, yCo);
				}
			}
			else
			{
				sprite.spriteName = "CubeMud2";
				StageManager.GetInstance().SetBackgroundMud2(xCo, yCo);
			}
		}
		else
		{
			sprite.spriteName = "CubeMud1";
			StageManager.GetInstance().SetBackgroundMud1(xCo, yCo);
		}
		// Depth 11 matches the depth NotifyMudDestroyed uses when it redraws mud.
		sprite.depth = 11;
	}

	/// <summary>
	/// Makes three attempts to pick a random block. An attempt that finds no block launches
	/// nothing, so 0 to 3 mud bullets fly from the source cell.
	/// </summary>
	public void BirthMudRandom(int xCo, int yCo)
	{
		for (int i = 0; i < 3; i++)
		{
			int targetX;
			int targetY;
			GameObject targetBlock = this.GetARandomBlockForMud(out targetX, out targetY);
			if (!(targetBlock == null))
			{
				GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.mudBulletPrefab);
				bullet.transform.parent = this._gamePanel.transform;
				bullet.transform.localPosition = this.GetCubePosition(xCo, yCo);
				// Each bullet is moved 10 units toward the camera on z so it is drawn in front of
				// the cubes it passes over.
				bullet.transform.localPosition = new Vector3(bullet.transform.localPosition.x, bullet.transform.localPosition.y, bullet.transform.localPosition.z - 10f);
				MudBulletScript mudBulletScript = bullet.GetComponent(typeof(MudBulletScript)) as MudBulletScript;
				mudBulletScript.SetBulletType(6);
				mudBulletScript.SetTargetCube(targetBlock);
				mudBulletScript.SetTargetCo(targetX, targetY);
			}
		}
	}

	/// <summary>
	/// Sends a mud bullet to each neighbour that can take mud. The cell must have no mud, no single
	/// wall, a cube that is a mud target, and a background block object for the bullet to aim at.
	/// </summary>
	public void BirthMudAround(int xCo, int yCo)
	{
		// This scans the 3x3 block around the source, including the centre; cells off the board
		// (a soap on an edge) are skipped.
		for (int i = xCo - 1; i <= xCo + 1; i++)
		{
			for (int j = yCo - 1; j <= yCo + 1; j++)
			{
				if (i < 0 || i >= this.row || j < 0 || j >= this.colum) continue;
				if (!StageManager.GetInstance().BackgroundMudAll(i, j))
				{
					if (!StageManager.GetInstance().BackgroundWallSingle(i, j))
					{
						if (!(this._cubeDataGJ[i, j] == null))
						{
							GameCube gameCube = this._cubeDataGJ[i, j].GetComponent(typeof(GameCube)) as GameCube;
							if (!gameCube.IsNonMudTargetCube())
							{
								if (!(this._backgroundBlockObjsGJ[i, j] == null))
								{
									GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.mudBulletPrefab);
									bullet.transform.parent = this._gamePanel.transform;
									bullet.transform.localPosition = this.GetCubePosition(xCo, yCo);
									bullet.transform.localPosition = new Vector3(bullet.transform.localPosition.x, bullet.transform.localPosition.y, bullet.transform.localPosition.z - 10f);
									MudBulletScript mudBulletScript = bullet.GetComponent(typeof(MudBulletScript)) as MudBulletScript;
									mudBulletScript.SetBulletType(6);
									// The target is the cell's background block object, not its
									// cube, and the cell coordinates are passed separately.
									mudBulletScript.SetTargetCube(this._backgroundBlockObjsGJ[i, j]);
									mudBulletScript.SetTargetCo(i, j);
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Four attempts, one pumpkin bullet per attempt whose chosen cell holds a cube script. Each
	/// launch adds one to FlyingBeansNum.
	/// </summary>
	public void GrowPumpkinRandom(int xCo, int yCo)
	{
		for (int i = 0; i < 4; i++)
		{
			int targetX;
			int targetY;
			this.GetARandomFruitForBeans(out targetX, out targetY);
			if (!(this.cubesScriptReflection[targetX, targetY] == null))
			{
				GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.pumpkinBulletPrefab);
				bullet.transform.parent = this._gamePanel.transform;
				bullet.transform.localPosition = this.GetCubePosition(xCo, yCo);
				bullet.transform.localPosition = new Vector3(bullet.transform.localPosition.x, bullet.transform.localPosition.y, bullet.transform.localPosition.z - 10f);
				PumpkinBulletScript pumpkinBulletScript = bullet.GetComponent(typeof(PumpkinBulletScript)) as PumpkinBulletScript;
				pumpkinBulletScript.SetBulletType(6);
				pumpkinBulletScript.SetTargetCube(this.cubesScriptReflection[targetX, targetY]);
				GameEngine.GetInstance().FlyingBeansNum++;
			}
		}
	}

	/// <summary>
	/// Spawns one snow-monster bullet on the game panel at unit scale and names the object
	/// "snowMonster". Its position is GetCubePosition(700, 360) minus the parent panel's local y
	/// offset.
	/// </summary>
	public void PlaySnowMonsterAttack()
	{
		GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.snowMonsterBulletPrefab);
		bullet.transform.parent = this._gamePanel.transform;
		bullet.transform.localScale = new Vector3(1f, 1f, 1f);
		bullet.transform.localPosition = this.GetCubePosition(700, 360) - new Vector3(0f, bullet.transform.parent.localPosition.y, 0f);
		SnowMonsterBulletScript snowMonsterBulletScript = bullet.GetComponent(typeof(SnowMonsterBulletScript)) as SnowMonsterBulletScript;
		bullet.name = "snowMonster";
	}

	/// <summary>
	/// A visual effect only: the burst is placed at the cell, 10 units forward on z, and no board
	/// state changes.
	/// </summary>
	public void DisplayFireBurst(int xCo, int yCo)
	{
		GameObject burst = UnityEngine.Object.Instantiate<GameObject>(this.fireBurstPrefab);
		burst.transform.parent = this._gamePanel.transform;
		burst.transform.localScale = new Vector3(1f, 1f, 1f);
		burst.transform.localPosition = this.GetCubePosition(xCo, yCo);
		burst.transform.localPosition = new Vector3(burst.transform.localPosition.x, burst.transform.localPosition.y, burst.transform.localPosition.z - 10f);
	}

	/// <summary>
	/// count sets the number of attempts; each attempt whose cell holds a cube script launches one
	/// fire bullet.
	/// </summary>
	public void GrowFireRandom(int xCo, int yCo, int count)
	{
		for (int i = 0; i < count; i++)
		{
			int targetX;
			int targetY;
			this.GetARandomFruitForFire(out targetX, out targetY);
			if (!(this.cubesScriptReflection[targetX, targetY] == null))
			{
				GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.fireBulletPrefab);
				bullet.transform.parent = this._gamePanel.transform;
				bullet.transform.localScale = new Vector3(1f, 1f, 1f);
				bullet.transform.localPosition = this.GetCubePosition(xCo, yCo);
				bullet.transform.localPosition = new Vector3(bullet.transform.localPosition.x, bullet.transform.localPosition.y, bullet.transform.localPosition.z - 10f);
				FireBulletScript fireBulletScript = bullet.GetComponent(typeof(FireBulletScript)) as FireBulletScript;
				fireBulletScript.SetTargetCube(this.cubesScriptReflection[targetX, targetY]);
				// The target is marked FireTargetted when the bullet is launched, before it
				// arrives, so the cube carries the mark while the bullet is in flight.
				this.cubesScriptReflection[targetX, targetY].FireTargetted = true;
				GameEngine.GetInstance().FlyingBeansNum++;
			}
		}
	}

	/// <summary>
	/// Up to nine fire bullets, one for each valid cube in the 3x3 block, the centre included. Each
	/// target is marked FireTargetted at launch, as in GrowFireRandom.
	/// </summary>
	public void GrowFireAround(int xCo, int yCo)
	{
		for (int i = xCo - 1; i <= xCo + 1; i++)
		{
			for (int j = yCo - 1; j <= yCo + 1; j++)
			{
				// Fire ignores mud, unlike BirthMudAround. Cells off the board, walls, empty cells
				// and cubes that cannot be fire targets are skipped.
				if (i < 0 || i >= this.row || j < 0 || j >= this.colum) continue;
				if (!StageManager.GetInstance().BackgroundWallSingle(i, j))
				{
					if (!(this._cubeDataGJ[i, j] == null))
					{
						GameCube gameCube = this._cubeDataGJ[i, j].GetComponent(typeof(GameCube)) as GameCube;
						if (!gameCube.IsNonFireTargetCube())
						{
							GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.fireBulletPrefab);
							bullet.transform.parent = this._gamePanel.transform;
							bullet.transform.localScale = new Vector3(1f, 1f, 1f);
							bullet.transform.localPosition = this.GetCubePosition(xCo, yCo);
							bullet.transform.localPosition = new Vector3(bullet.transform.localPosition.x, bullet.transform.localPosition.y, bullet.transform.localPosition.z - 10f);
							FireBulletScript fireBulletScript = bullet.GetComponent(typeof(FireBulletScript)) as FireBulletScript;
							fireBulletScript.SetTargetCube(gameCube);
							gameCube.FireTargetted = true;
							GameEngine.GetInstance().FlyingBeansNum++;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Makes one attempt. Returns false and launches nothing if the picked cell has no cube script
	/// or is already a piggy target. Otherwise it launches a bullet, marks the target and returns
	/// true.
	/// </summary>
	public bool BirthPiggyRandom(int xCo, int yCo)
	{
		int targetX;
		int targetY;
		this.GetARandomFruitForPiggy(out targetX, out targetY);
		if (this.cubesScriptReflection[targetX, targetY] == null || this.cubesScriptReflection[targetX, targetY].PiggyTarget)
		{
			return false;
		}
		GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.piggyBulletPrefab);
		bullet.transform.parent = this._gamePanel.transform;
		bullet.transform.localPosition = this.GetCubePosition(xCo, yCo);
		bullet.transform.localPosition = new Vector3(bullet.transform.localPosition.x, bullet.transform.localPosition.y, bullet.transform.localPosition.z - 10f);
		PiggyBulletScript piggyBulletScript = bullet.GetComponent(typeof(PiggyBulletScript)) as PiggyBulletScript;
		piggyBulletScript.SetBulletType(749);
		piggyBulletScript.SetTargetCube(this.cubesScriptReflection[targetX, targetY]);
		this.cubesScriptReflection[targetX, targetY].PiggyTarget = true;
		GameEngine.GetInstance().FlyingBeansNum++;
		return true;
	}

	/// <summary>
	/// Three attempts with the ball picker. GrowOneBallRandom is the same with a single attempt.
	/// </summary>
	public void GrowBallRandom(int xCo, int yCo)
	{
		for (int i = 0; i < 3; i++)
		{
			int targetX;
			int targetY;
			this.GetARandomFruitForBall(out targetX, out targetY);
			if (!(this.cubesScriptReflection[targetX, targetY] == null))
			{
				GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.ballBulletPrefab);
				bullet.transform.parent = this._gamePanel.transform;
				bullet.transform.localPosition = this.GetCubePosition(xCo, yCo);
				bullet.transform.localPosition = new Vector3(bullet.transform.localPosition.x, bullet.transform.localPosition.y, bullet.transform.localPosition.z - 10f);
				BallBulletScript ballBulletScript = bullet.GetComponent(typeof(BallBulletScript)) as BallBulletScript;
				ballBulletScript.SetBulletType(745);
				ballBulletScript.SetTargetCube(this.cubesScriptReflection[targetX, targetY]);
				GameEngine.GetInstance().FlyingBeansNum++;
			}
		}
	}

	public void GrowOneBallRandom(int xCo, int yCo)
	{
		for (int i = 0; i < 1; i++)
		{
			int targetX;
			int targetY;
			this.GetARandomFruitForBall(out targetX, out targetY);
			if (!(this.cubesScriptReflection[targetX, targetY] == null))
			{
				GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.ballBulletPrefab);
				bullet.transform.parent = this._gamePanel.transform;
				bullet.transform.localPosition = this.GetCubePosition(xCo, yCo);
				bullet.transform.localPosition = new Vector3(bullet.transform.localPosition.x, bullet.transform.localPosition.y, bullet.transform.localPosition.z - 10f);
				BallBulletScript ballBulletScript = bullet.GetComponent(typeof(BallBulletScript)) as BallBulletScript;
				ballBulletScript.SetBulletType(745);
				ballBulletScript.SetTargetCube(this.cubesScriptReflection[targetX, targetY]);
				GameEngine.GetInstance().FlyingBeansNum++;
			}
		}
	}

	/// <summary>
	/// Three attempts with the eggy picker and bullet type 760. GrowOneEggyRandom makes a single
	/// attempt.
	/// </summary>
	public void GrowEggyRandom(int xCo, int yCo)
	{
		for (int i = 0; i < 3; i++)
		{
			int targetX;
			int targetY;
			this.GetARandomFruitForEggy(out targetX, out targetY);
			if (!(this.cubesScriptReflection[targetX, targetY] == null))
			{
				GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.eggyBulletPrefab);
				bullet.transform.parent = this._gamePanel.transform;
				bullet.transform.localPosition = this.GetCubePosition(xCo, yCo);
				bullet.transform.localPosition = new Vector3(bullet.transform.localPosition.x, bullet.transform.localPosition.y, bullet.transform.localPosition.z - 10f);
				EggyBulletScript eggyBulletScript = bullet.GetComponent(typeof(EggyBulletScript)) as EggyBulletScript;
				eggyBulletScript.SetBulletType(760);
				eggyBulletScript.SetTargetCube(this.cubesScriptReflection[targetX, targetY]);
				GameEngine.GetInstance().FlyingBeansNum++;
			}
		}
	}

	public void GrowOneEggyRandom(int xCo, int yCo)
	{
		for (int i = 0; i < 1; i++)
		{
			int targetX;
			int targetY;
			this.GetARandomFruitForEggy(out targetX, out targetY);
			if (!(this.cubesScriptReflection[targetX, targetY] == null))
			{
				GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.eggyBulletPrefab);
				bullet.transform.parent = this._gamePanel.transform;
				bullet.transform.localPosition = this.GetCubePosition(xCo, yCo);
				bullet.transform.localPosition = new Vector3(bullet.transform.localPosition.x, bullet.transform.localPosition.y, bullet.transform.localPosition.z - 10f);
				EggyBulletScript eggyBulletScript = bullet.GetComponent(typeof(EggyBulletScript)) as EggyBulletScript;
				eggyBulletScript.SetBulletType(760);
				eggyBulletScript.SetTargetCube(this.cubesScriptReflection[targetX, targetY]);
				GameEngine.GetInstance().FlyingBeansNum++;
			}
		}
	}
}
