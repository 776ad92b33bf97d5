using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Effects, the things special cubes give birth to when they break, the pieces that span several
/// cells, and the powers that clear areas of the board.
/// </summary>
public partial class GameEngine : MonoBehaviour
{
	// Ids of the pieces born onto the board (the cell ids of StageManager.Background_Type).
	private const int UFO_BIRTH_TYPE = 750;
	private const int HAT_BASE_TYPE = 752;
	private const int FOAM_BASE_TYPE = 666;
	private const int FOAM_FIX_BIRTH_TYPE = 707;
	private const int PIG_TYPE = 65;
	private const int CANDY_GATHER_TYPE = 716;
	private const int WINDMILL_GATHER_TYPE = 759;
	private const int BOWLING_GATHER_TYPE = 765;
	private const int PAN_GATHER_TYPE = 769;
	private const int BEAR_GATHER_TYPE = 773;

	#region effects

	/// <summary>
	/// Shows a one-tile sprite at a world position on the power panel and removes it after
	/// lifeTime seconds.
	/// </summary>
	private GameObject PlayEffectSprite(Vector3 worldPos, string spriteName, float lifeTime)
	{
		GameObject effect = new GameObject(spriteName);
		UISprite sprite = effect.AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		sprite.depth = 40;
		if (_powerPanel != null)
		{
			effect.transform.parent = _powerPanel.transform;
		}
		effect.transform.localScale = new Vector3(tileWidth, tileHeight, 1f);
		effect.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
		Destroy(effect, lifeTime);
		return effect;
	}

	/// <summary>
	/// A sprite that flies from one world position to another in flyTime seconds, then goes away.
	/// </summary>
	private void PlayFlyingSprite(Vector3 from, Vector3 to, string spriteName, float flyTime)
	{
		GameObject effect = PlayEffectSprite(from, spriteName, flyTime + 0.05f);
		iTween.MoveTo(effect, iTween.Hash("position", new Vector3(to.x, to.y, from.z - 0.1f), "time", flyTime));
	}

	public void PlayBorderDowngradeEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectBorderDowngrade", 0.5f); }
	public void PlayMudDowngradeEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectMudDowngrade", 0.5f); }
	public void PlaySandDowngradeEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectSandDowngrade", 0.5f); }
	public void PlayBearDropEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectBearDrop", 0.5f); }
	public void PlayBowlingBallDropEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectBowlingBallDrop", 0.5f); }
	public void PlayBowlingBreakEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectBowlingBreak", 0.6f); }
	public void PlayCandyPotBreakEffect(Vector3 pos, int color) { PlayEffectSprite(pos, "EffectCandyPotBreak" + color, 0.6f); }
	public void PlayDriftingBottleBreakEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectDriftingBottleBreak", 0.6f); }
	public void PlayDriftingBottleDowngradeEffect(Vector3 pos, int bottleType) { PlayEffectSprite(pos, "EffectDriftingBottleDowngrade" + bottleType, 0.5f); }
	public void PlayEggyDowngradeEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectEggyDowngrade", 0.5f); }
	public void PlayEnemyDowngradeEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectEnemyDowngrade", 0.5f); }
	public void PlayFlowerDowngradeEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectFlowerDowngrade", 0.5f); }
	public void PlayFoamDestroyEffect(Vector3 pos, int color) { PlayEffectSprite(pos, "EffectFoamDestroy" + color, 0.5f); }
	public void PlayFoamFixDestroyEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectFoamFixDestroy", 0.5f); }
	public void PlayFoamFixDowngradeEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectFoamFixDowngrade", 0.5f); }
	public void PlayMushroomDowngradeEffect1(Vector3 pos) { PlayEffectSprite(pos, "EffectMushroomDowngrade1", 0.5f); }
	public void PlayPanBreakEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectPanBreak", 0.6f); }
	public void PlayPanDropEffect(Vector3 pos, int level) { PlayEffectSprite(pos, "EffectPanDrop" + level, 0.5f); }
	public void PlayPiggyDowngradeEffect(Vector3 pos, int level) { PlayEffectSprite(pos, "EffectPiggyDowngrade" + level, 0.5f); }
	public void PlaySnowEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectSnow", 0.6f); }
	public void PlaySpreadIceBreakEffect(Vector3 pos) { PlayEffectSprite(pos, "EffectSpreadIceBreak", 0.5f); }
	public void PlayTwoLightBreakEffect(Vector3 pos, int index = 0) { PlayEffectSprite(pos, "EffectTwoLightBreak" + index, 0.5f); }

	/// <summary>
	/// A cleared layer of a gather target (mud is type 18) flies from where it was to the top
	/// banner slot that collects it.
	/// </summary>
	public void GatherWithTypeSprite(Vector3 pos, int type)
	{
		Transform target = GatherSlotTransform(type);
		if (target == null)
		{
			PlayEffectSprite(pos, "Gather" + type, 0.5f);
			return;
		}
		PlayFlyingSprite(pos, target.position, "Gather" + type, 0.5f);
	}

	/// <summary>
	/// The top banner object of the goal slot that collects type, or null.
	/// </summary>
	private Transform GatherSlotTransform(int type)
	{
		GameTopBannerView banner = GameTopBannerView.GetInstance();
		if (banner == null)
		{
			return null;
		}
		for (int i = 1; i <= 4; i++)
		{
			if (StageManager.GetInstance().GetGatherType(i) != type)
			{
				continue;
			}
			GameObject slot = i == 1 ? banner._gatherFruit1 : i == 2 ? banner._gatherFruit2 : i == 3 ? banner._gatherFruit3 : banner._gatherFruit4;
			if (slot != null)
			{
				return slot.transform;
			}
		}
		return null;
	}

	/// <summary>
	/// Shakes the board panels for a number of frames, with an amplitude of that many units.
	/// </summary>
	public void Shake(int strength)
	{
		if (_shakeFrames <= 0 && _gamePanel != null)
		{
			_originalPosition = _gamePanel.transform.localPosition;
		}
		_shakeAmount = strength;
		_shakeFrames = strength * 4;
	}

	private void UpdateShake()
	{
		if (_shakeFrames <= 0 || _gamePanel == null)
		{
			return;
		}
		_shakeFrames--;
		float off = (_shakeFrames % 2 == 0 ? 1f : -1f) * _shakeAmount * _shakeFrames / (_shakeAmount * 4f);
		if (_shakeFrames == 0)
		{
			off = 0f;
		}
		_gamePanel.transform.localPosition = new Vector3(_originalPosition.x + off, _gamePanel.transform.localPosition.y, _gamePanel.transform.localPosition.z);
	}

	#endregion

	#region births

	/// <summary>
	/// Picks up to count different ordinary cubes at random (the window first, then the board).
	/// </summary>
	private List<GameCube> PickRandomNormalCubes(int count)
	{
		List<GameCube> candidates = new List<GameCube>();
		foreach (GameObject go in allCubes)
		{
			if (go == null)
			{
				continue;
			}
			GameCube cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube == null || cube.IsNonNormalTargetCube() || cube.IsMoving() || cube.IsDestroying())
			{
				continue;
			}
			candidates.Add(cube);
		}
		List<GameCube> result = new List<GameCube>();
		while (result.Count < count && candidates.Count > 0)
		{
			int index = Random.Range(0, candidates.Count);
			result.Add(candidates[index]);
			candidates.RemoveAt(index);
		}
		return result;
	}

	/// <summary>
	/// Count things fly from a broken piece to random ordinary cubes and turn each into newType.
	/// </summary>
	private void BirthTypeOnRandomCubes(Vector3 from, int count, int newType, string spriteName)
	{
		foreach (GameCube target in PickRandomNormalCubes(count))
		{
			PlayFlyingSprite(from, target.transform.position, spriteName, 0.4f);
			target.SetCubeType(newType);
			NotifyCubeTypeChanged(target.GetCOX(), target.GetCOY(), newType, target);
		}
	}

	/// <summary>
	/// Count things fly from a broken piece to random ordinary cubes and clear them.
	/// </summary>
	private void BirthDestroyOnRandomCubes(Vector3 from, int count, string spriteName)
	{
		foreach (GameCube target in PickRandomNormalCubes(count))
		{
			PlayFlyingSprite(from, target.transform.position, spriteName, 0.4f);
			target.DestroyMeByPower(false);
		}
	}

	/// <summary>
	/// A broken piece that is itself a goal flies to its top banner slot and counts once.
	/// </summary>
	private void BirthGather(Vector3 from, int gatherType, int count)
	{
		GatherWithTypeSprite(from, gatherType);
		StageManager.GetInstance().AddGatherTypeN(gatherType, count);
	}

	public void BirthABearRandom(int xCo, int yCo, Vector3 pos) { BirthGather(pos, BEAR_GATHER_TYPE, 1); }
	public void BirthAPanRandom(int xCo, int yCo, Vector3 pos) { BirthGather(pos, PAN_GATHER_TYPE, 1); }
	public void BirthABowlingRandom(int xCo, int yCo, Vector3 pos) { BirthGather(pos, BOWLING_GATHER_TYPE, 1); }
	public void BirthAWindmillRandom(int xCo, int yCo, Vector3 pos, int count) { BirthGather(pos, WINDMILL_GATHER_TYPE, count); }

	/// <summary>
	/// A broken candy pot gives count candies of its colour to the candy goal.
	/// </summary>
	public void BirthCandyRandom(int xCo, int yCo, Vector3 pos, int count, int color)
	{
		PlayEffectSprite(pos, "Candy" + color, 0.5f);
		BirthGather(pos, CANDY_GATHER_TYPE, count);
	}

	/// <summary>
	/// A hat of the given colour (1..6) lands on a random cube.
	/// </summary>
	public void BirthAHatRandom(int xCo, int yCo, Vector3 pos, int color) { BirthTypeOnRandomCubes(pos, 1, HAT_BASE_TYPE + color, "CubeHat" + color); }

	/// <summary>
	/// A foam block of the given colour (1..6, first level) lands on a random cube.
	/// </summary>
	public void BirthAFoamBulletRandom(int xCo, int yCo, Vector3 pos, int color) { BirthTypeOnRandomCubes(pos, 1, FOAM_BASE_TYPE + (color - 1) * 6, "CubeFoam" + color); }
	public void BirthAFoamFixBulletRandom(int xCo, int yCo, Vector3 pos) { BirthTypeOnRandomCubes(pos, 1, FOAM_FIX_BIRTH_TYPE, "CubeFoamFix"); }
	public void BirthAUFOBulletRandom(int xCo, int yCo, Vector3 pos) { BirthTypeOnRandomCubes(pos, 1, UFO_BIRTH_TYPE, "CubeUFO"); }
	public void BirthPigBulletRandom(int xCo, int yCo, Vector3 pos, int count, int type) { BirthTypeOnRandomCubes(pos, count, PIG_TYPE, "CubePig"); }

	/// <summary>
	/// In the golden-block mode a cleared cube sends its colour to a random cube.
	/// </summary>
	public void BirthANormalCubeBulletRandom(int xCo, int yCo, Vector3 pos, int type)
	{
		if (type <= 0 || type > _cubeTypeCount)
		{
			return;
		}
		BirthTypeOnRandomCubes(pos, 1, type, "Cube" + type);
	}

	/// <summary>
	/// A drifting bottle spills count cubes of its type onto the board.
	/// </summary>
	public void BirthDriftingBottleBulletRandom(int xCo, int yCo, Vector3 pos, int count, int type)
	{
		int colour = type;
		if (colour <= 0 || colour > _cubeTypeCount)
		{
			colour = Random.Range(1, _cubeTypeCount + 1);
		}
		BirthTypeOnRandomCubes(pos, count, colour, "Cube" + colour);
	}

	public void BirthAIceHeartBulletRandom(int xCo, int yCo, Vector3 pos) { BirthDestroyOnRandomCubes(pos, 1, "IceHeartBullet"); }
	public void BirthTwoLightBullet(int xCo, int yCo, Vector3 pos, int count) { BirthDestroyOnRandomCubes(pos, count, "TwoLightBullet"); }

	public void BirthASpreadIceBulletRandom(int xCo, int yCo, Vector3 pos)
	{
		ChangeARandomCubeToSpreadIce();
	}

	public void BirthAPiggyBulletRandom(int xCo, int yCo, Vector3 pos)
	{
		BirthPiggyRandom(xCo, yCo);
	}

	public void BirthAEggyBulletRandom(int xCo, int yCo, Vector3 pos)
	{
		GrowOneEggyRandom(xCo, yCo);
	}

	public void BirthBallBulletRandom(int xCo, int yCo, Vector3 pos, int count, int type)
	{
		for (int i = 0; i < count; i++)
		{
			GrowOneBallRandom(xCo, yCo);
		}
	}

	/// <summary>
	/// A bomb-5 bullet and a super block bullet turn a random cube into that power.
	/// </summary>
	public void BirthABomb5BulletRandom(int xCo, int yCo, Vector3 pos)
	{
		foreach (GameCube target in PickRandomNormalCubes(1))
		{
			PlayFlyingSprite(pos, target.transform.position, "Bomb5Bullet", 0.4f);
			target.ChangeToPowerCube(6);
		}
	}

	public void BirthASuperBlockBulletRandom(int xCo, int yCo, Vector3 pos)
	{
		foreach (GameCube target in PickRandomNormalCubes(1))
		{
			PlayFlyingSprite(pos, target.transform.position, "SuperBlockBullet", 0.4f);
			target.ChangeToPowerCube(5);
		}
	}

	/// <summary>
	/// Arrow codes: 1 left, 2 right, 3 up (higher rows), 4 down. An ax, sail boat or carriage
	/// clears every cube from (xCo, yCo) to the board edge in that direction; -1 picks one.
	/// </summary>
	private void DestroyLineFrom(int xCo, int yCo, int direction)
	{
		if (direction < 1 || direction > 4)
		{
			direction = Random.Range(1, 5);
		}
		int dx = direction == 3 ? 1 : direction == 4 ? -1 : 0;
		int dy = direction == 2 ? 1 : direction == 1 ? -1 : 0;
		for (int x = xCo + dx, y = yCo + dy; x >= 0 && x < row && y >= 0 && y < colum; x += dx, y += dy)
		{
			DestroyByPowerAt(x, y);
		}
	}

	public void BirthAxBulletRandom(int xCo, int yCo, int direction) { DestroyLineFrom(xCo, yCo, direction); }
	public void BirthSailBoatBulletRandom(int xCo, int yCo, int direction) { DestroyLineFrom(xCo, yCo, direction); }
	public void BirthCarriageBulletRandom(int xCo, int yCo, int direction) { DestroyLineFrom(xCo, yCo, direction); }

	public void BirthCrossBowBulletRandom(int xCo, int yCo, int count)
	{
		for (int i = 0; i < count; i++)
		{
			int tx, ty;
			GameObject target = GetARandomFruitForCrossBow(out tx, out ty);
			if (target == null)
			{
				return;
			}
			GameCube cube = target.GetComponent(typeof(GameCube)) as GameCube;
			cube.CrossBowTargetted = true;
			PlayFlyingSprite(GetCubeWorldPosition(xCo, yCo), target.transform.position, "CrossBowBullet", 0.3f);
			cube.DestroyMeByPower(false);
		}
	}

	public void BirthDartsBulletRandom(int xCo, int yCo, int count)
	{
		for (int i = 0; i < count; i++)
		{
			int tx, ty;
			GameObject target = GetARandomFruitForDarts(out tx, out ty);
			if (target == null)
			{
				return;
			}
			GameCube cube = target.GetComponent(typeof(GameCube)) as GameCube;
			cube.DartsTargetted = true;
			PlayFlyingSprite(GetCubeWorldPosition(xCo, yCo), target.transform.position, "DartsBullet", 0.3f);
			cube.DestroyMeByPower(false);
		}
	}

	/// <summary>
	/// Honey spreads from a honey pot onto a random cube.
	/// </summary>
	public void GrowHoneyRandom(int xCo, int yCo)
	{
		foreach (GameCube target in PickRandomNormalCubes(1))
		{
			if (target.IsChained())
			{
				continue;
			}
			PlayFlyingSprite(GetCubeWorldPosition(xCo, yCo), target.transform.position, "CubeHoney", 0.4f);
			target.EnableChainHoney();
		}
		NotifyPendingCheckIfCanSwitch();
	}

	/// <summary>
	/// A bear that attacks puts mud under a random cube.
	/// </summary>
	public void InvokeBearAttack(int xCo, int yCo)
	{
		int tx, ty;
		GameObject block = GetARandomBlockForMud(out tx, out ty);
		if (block == null)
		{
			return;
		}
		ChangeBlockToMud(tx, ty);
	}

	#endregion

	#region pieces over several cells

	private GameCube CubeScriptAt(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row || yCo < 0 || yCo >= colum || cubesScriptReflection == null)
		{
			return null;
		}
		return cubesScriptReflection[xCo, yCo];
	}

	/// <summary>
	/// A hit on another cell of a 2x2 pan, bear or bowling piece is passed on to its base cell.
	/// </summary>
	public void GrowPanWithTarget(int xCo, int yCo, int cubeType)
	{
		GameCube baseCube = CubeScriptAt(xCo, yCo);
		if (baseCube != null)
		{
			baseCube.DestroyMePan(true);
		}
	}

	public void GrowBearWithTarget(int xCo, int yCo)
	{
		GameCube baseCube = CubeScriptAt(xCo, yCo);
		if (baseCube != null)
		{
			baseCube.DestroyMeBear(true);
		}
	}

	public void GrowBowlingWithTarget(int xCo, int yCo)
	{
		GameCube baseCube = CubeScriptAt(xCo, yCo);
		if (baseCube != null)
		{
			baseCube.DestroyMeBowling(true);
		}
	}

	/// <summary>
	/// Removes the cube of a cell at once, with no effect (the other cells of a broken 2x2 piece),
	/// and lets the column fall into the gap.
	/// </summary>
	public void DestroyCubeIm(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row || yCo < 0 || yCo >= colum)
		{
			return;
		}
		GameObject cube = _cubeDataGJ[xCo, yCo];
		if (cube == null)
		{
			return;
		}
		GameCube script = cube.GetComponent(typeof(GameCube)) as GameCube;
		allCubes.Remove(cube);
		ClearCell(xCo, yCo);
		script.DestroyMeIm();
		FallOneLevel(xCo, yCo);
		NotifyPendingCheckIfCanSwitch();
	}

	#endregion

	#region powers

	/// <summary>
	/// Clears the cube of one cell as a power does; walls and empty cells are skipped.
	/// </summary>
	private void DestroyByPowerAt(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row || yCo < 0 || yCo >= colum)
		{
			return;
		}
		if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
		{
			return;
		}
		if (!NotifyMudDestroyed(xCo, yCo) && !StageManager.GetInstance().BackgroundBlockBlankNoCube(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundGold(xCo, yCo);
		}
		GameCube cube = CubeScriptAt(xCo, yCo);
		if (cube == null || cube.IsDestroying())
		{
			return;
		}
		cube.DestroyMeByPower(false);
	}

	/// <summary>
	/// The bomb booster clears the 3x3 square around the cell.
	/// </summary>
	public void InvokeBombSquare(int xCo, int yCo)
	{
		for (int i = xCo - 1; i <= xCo + 1; i++)
		{
			for (int j = yCo - 1; j <= yCo + 1; j++)
			{
				DestroyByPowerAt(i, j);
			}
		}
		NotifyPendingCheckIfCanSwitch();
	}

	/// <summary>
	/// The drill booster clears every cube of a row.
	/// </summary>
	public void InvokeZuanRow(int xCo)
	{
		for (int j = 0; j < colum; j++)
		{
			DestroyByPowerAt(xCo, j);
		}
		NotifyPendingCheckIfCanSwitch();
	}

	/// <summary>
	/// A bomb cube that goes off clears the cubes around it, not itself.
	/// </summary>
	public void NotifyBombAt(int xCo, int yCo, int type, GameCube cube)
	{
		for (int i = xCo - 1; i <= xCo + 1; i++)
		{
			for (int j = yCo - 1; j <= yCo + 1; j++)
			{
				if (i == xCo && j == yCo)
				{
					continue;
				}
				DestroyByPowerAt(i, j);
			}
		}
		Shake(3);
	}

	/// <summary>
	/// Fires a power gem: 1 bomb (3x3), 6 bomb5 (5x5), 3 column, 4 cross, 2 row, 5 every cube of
	/// the gem's type, 7 the whole board. typeEx, when positive, is the type a type-clear takes.
	/// </summary>
	public void InvokePowerGemEx(int xCo, int yCo, int powerType, GameCube cube, int typeEx)
	{
		int i, j;
		StartPowerLastForSeconds(0.3f);
		switch (powerType)
		{
			case 1:
				for (i = xCo - 1; i <= xCo + 1; i++)
					for (j = yCo - 1; j <= yCo + 1; j++)
						if (i != xCo || j != yCo) DestroyByPowerAt(i, j);
				Shake(3);
				break;
			case 6:
				for (i = xCo - 2; i <= xCo + 2; i++)
					for (j = yCo - 2; j <= yCo + 2; j++)
						if (i != xCo || j != yCo) DestroyByPowerAt(i, j);
				Shake(5);
				break;
			case 2:
				for (j = 0; j < colum; j++)
					if (j != yCo) DestroyByPowerAt(xCo, j);
				break;
			case 3:
				for (i = 0; i < row; i++)
					if (i != xCo) DestroyByPowerAt(i, yCo);
				break;
			case 4:
				for (j = 0; j < colum; j++)
					if (j != yCo) DestroyByPowerAt(xCo, j);
				for (i = 0; i < row; i++)
					if (i != xCo) DestroyByPowerAt(i, yCo);
				break;
			case 5:
				{
					int type = typeEx > 0 ? typeEx : (cube != null ? cube.GetCubeType() : 0);
					for (i = 0; i < row; i++)
						for (j = 0; j < colum; j++)
							if ((i != xCo || j != yCo) && cubesTypeReflection[i, j] == type) LaunchSuperPower(xCo, yCo, i, j, 5);
				}
				break;
			case 7:
				for (i = 0; i < row; i++)
					for (j = 0; j < colum; j++)
						if (i != xCo || j != yCo) DestroyByPowerAt(i, j);
				Shake(5);
				break;
		}
		NotifyPendingCheckIfCanSwitch();
	}

	/// <summary>
	/// A same-type power sends a beam (SuperPowerScript) from its cell to a cube; when the beam
	/// lands the cube is cleared, after turning into the power of flag 1 to 3 when one is given.
	/// </summary>
	private void LaunchSuperPower(int fromX, int fromY, int xCo, int yCo, int flag)
	{
		GameCube target = CubeScriptAt(xCo, yCo);
		if (target == null || target.IsDestroying() || superPowerPrefab == null)
		{
			DestroyByPowerAt(xCo, yCo);
			return;
		}
		GameObject beam = Instantiate(superPowerPrefab) as GameObject;
		beam.transform.parent = _powerPanel.transform;
		beam.transform.localScale = new Vector3(8f, 2f, 1f);
		beam.transform.localPosition = GetCubePosition(fromX, fromY);
		SuperPowerScript power = beam.GetComponent(typeof(SuperPowerScript)) as SuperPowerScript;
		power.TargetPos = GetCubePosition(xCo, yCo);
		power.PowerFlag = flag;
		power.CubeObj = target.gameObject;
		power.CubeBaseScript = target;
	}

	/// <summary>
	/// A super power block marks its cell: the cell's tile turns gold.
	/// </summary>
	public void NotifySuperPowerBlockPos(int xCo, int yCo)
	{
		if (!NotifyMudDestroyed(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundGold(xCo, yCo);
		}
	}

	/// <summary>
	/// Power effects keep the board in the splash state for the given time.
	/// </summary>
	public void StartPowerLastForSeconds(float seconds)
	{
		_splashTime = true;
		float end = Time.time + seconds;
		if (end > _splashEndTime)
		{
			_splashEndTime = end;
		}
	}

	#endregion
}
