using UnityEngine;

/// <summary>
/// The goals of the stage modes other than score (1) and boss (13): each is counted in the gather
/// slots, slot 1 holding the mode's goal type (diamonds 64, mushrooms 8,
/// enemies 24, eggs 35, flowers 38, pigs 65) and its number; the rescue modes (6, 8) count the
/// trapped fruits freed against the stage's rescue target, and the colour sequence (9) the steps
/// of the sequence done.
/// </summary>
public partial class StageManager
{
	// Cubes of the current colour cleared in this step of the colour sequence.
	private int _colorSeqStepNum;

	/// <summary>
	/// The hits that free a trapped fruit (the first rescue credit of the stage).
	/// </summary>
	public int RescueCredit
	{
		get { return _rescueCredit1; }
	}

	/// <summary>
	/// Starts the goal slots of a stage whose mode counts in them (every mode but score and boss,
	/// whose slots are out of play; a gather stage has done so in GetStageParams): nothing gathered
	/// yet, each slot in play when its target is above 0.
	/// </summary>
	public void StartModeGoals()
	{
		_colorSeqStepNum = 0;
		if (_stageMode == 3)
		{
			return;
		}
		if (_stageMode == 1 || _stageMode == STAGE_MODE_BOSS)
		{
			_gatherTarget1Enabled = _gatherTarget2Enabled = _gatherTarget3Enabled = _gatherTarget4Enabled = false;
			return;
		}
		_gatherNum1 = _gatherNum2 = _gatherNum3 = _gatherNum4 = 0;
		StageData.GetInstance().GetStageGatherTarget(out _gatherTarget1, out _gatherTarget2, out _gatherTarget3, out _gatherTarget4);
		_gatherTarget1Enabled = _stageMode != 9 && _gatherTarget1 > 0 && GetGatherType(1) > 0;
		_gatherTarget2Enabled = _stageMode != 9 && _gatherTarget2 > 0 && GetGatherType(2) > 0;
		_gatherTarget3Enabled = _stageMode != 9 && _gatherTarget3 > 0 && GetGatherType(3) > 0;
		_gatherTarget4Enabled = _stageMode != 9 && _gatherTarget4 > 0 && GetGatherType(4) > 0;
		_rescueNum = 0;
	}

	/// <summary>
	/// True when the goal of the stage's mode is reached: every slot in play has its number (a
	/// colour sequence stage: every step of the sequence done). Score, gather and boss stages are
	/// decided by CheckVictory and the moves.
	/// </summary>
	public bool IsModeGoalReached()
	{
		if (_stageMode == 1 || _stageMode == 3 || _stageMode == STAGE_MODE_BOSS)
		{
			return false;
		}
		if (_stageMode == 9)
		{
			return _targetColorSeqCount > 0 && _colorSeqCount >= _targetColorSeqCount;
		}
		if (_stageMode == 6 || _stageMode == 8)
		{
			return _targetRescueNum > 0 && _rescueNum >= _targetRescueNum;
		}
		if (!_gatherTarget1Enabled && !_gatherTarget2Enabled && !_gatherTarget3Enabled && !_gatherTarget4Enabled)
		{
			return false;
		}
		return IsVictory();
	}

	/// <summary>
	/// Whether slot index (1 to 4) is in play in this stage.
	/// </summary>
	public bool GatherSlotInPlay(int index)
	{
		switch (index)
		{
		case 1: return _gatherTarget1Enabled;
		case 2: return _gatherTarget2Enabled;
		case 3: return _gatherTarget3Enabled;
		case 4: return _gatherTarget4Enabled;
		}
		return false;
	}

	/// <summary>
	/// A trapped fruit was freed (modes 6 and 8).
	/// </summary>
	public void AddRescueNum()
	{
		_rescueNum++;
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}

	/// <summary>
	/// The rescue goal as the banner shows it: fruits freed of the target.
	/// </summary>
	public string GetRescueString()
	{
		return _rescueNum + "/" + _targetRescueNum;
	}

	/// <summary>
	/// The boss took n hits (cubes of its colours cleared).
	/// </summary>
	public void AddBossCubeNum(int n)
	{
		_bossCubeNum += n;
	}

	/// <summary>
	/// A cube of colour type was cleared in a colour sequence stage: when it is the colour of the
	/// current step, the step counts it, and a step with its number (the step's entry of the
	/// sequence row, at least 1) done moves the sequence on.
	/// </summary>
	public void AddColorSeqCube(int type)
	{
		if (_colorSeqCount >= _targetColorSeqCount || _colorSeqCount >= _colorSeqCubeType.Length)
		{
			return;
		}
		if (type != _colorSeqCubeType[_colorSeqCount])
		{
			return;
		}
		_colorSeqStepNum++;
		if (_colorSeqStepNum >= Mathf.Max(1, _colorSeq[_colorSeqCount]))
		{
			_colorSeqCount++;
			_colorSeqStepNum = 0;
		}
	}

	/// <summary>
	/// The colour sequence as the banner shows it: the steps done of the target, then the colour
	/// wanted now and how many of it are left in this step.
	/// </summary>
	public string GetColorSeqString()
	{
		string text = _colorSeqCount + "/" + _targetColorSeqCount;
		if (_colorSeqCount < _targetColorSeqCount && _colorSeqCount < _colorSeqCubeType.Length)
		{
			text += " colour " + _colorSeqCubeType[_colorSeqCount] + " x" + (Mathf.Max(1, _colorSeq[_colorSeqCount]) - _colorSeqStepNum);
		}
		return text;
	}
}
