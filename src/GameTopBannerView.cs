using UnityEngine;

/// <summary>
/// The banner over the board: the four goal slots with what has been gathered of each goal, and the
/// moves left. StageManager refreshes it whenever a count changes.
/// </summary>
public partial class GameTopBannerView : MonoBehaviour
{
	private const float GATHER_EFFECT_SCALE = 1.3f;
	private const float GATHER_EFFECT_TIME = 0.1f;

	private static GameTopBannerView _instance;

	// The goal slots; gather bullets fly to them.
	public GameObject _gatherFruit1;
	public GameObject _gatherFruit2;
	public GameObject _gatherFruit3;
	public GameObject _gatherFruit4;

	// The count shown on each slot, "gathered/target", and the moves left.
	public UILabel gatherLabel1;
	public UILabel gatherLabel2;
	public UILabel gatherLabel3;
	public UILabel gatherLabel4;
	public UILabel movesLabel;

	// Each slot's own scale, taken before its first effect, so that effects close together do not
	// leave it grown.
	private Vector3[] _slotScales = new Vector3[5];
	private bool[] _slotScaleTaken = new bool[5];

	public static GameTopBannerView GetInstance()
	{
		return _instance;
	}

	void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// Shows the current goal counts and moves. In a gather stage (mode 3) a slot shows
	/// "gathered/target" when it has a goal type and a target, as does each slot in play in the
	/// other goal modes; a colour sequence stage (mode 9) shows the sequence, a rescue stage (6, 8) the fruits
	/// freed and a boss stage
	/// (mode 13) the boss's life in slot 1. Other slots are left empty.
	/// </summary>
	public void UpdateTargetObj()
	{
		StageManager stage = StageManager.GetInstance();
		for (int i = 1; i <= 4; i++)
		{
			string text = "";
			if (stage.StageMode == 3 && stage.GetGatherType(i) > 0 && stage.GetGatherTarget(i) > 0)
			{
				text = stage.GetGatherNum(i) + "/" + stage.GetGatherTarget(i);
			}
			else if (stage.StageMode != 3 && stage.GatherSlotInPlay(i))
			{
				text = stage.GetGatherNum(i) + "/" + stage.GetGatherTarget(i);
			}
			else if (stage.StageMode == 9 && i == 1)
			{
				text = stage.GetColorSeqString();
			}
			else if ((stage.StageMode == 6 || stage.StageMode == 8) && i == 1)
			{
				text = stage.GetRescueString();
			}
			else if (stage.StageMode == StageManager.STAGE_MODE_BOSS && i == 1)
			{
				text = stage.GetBossLifeString();
			}
			UILabel label = GetGatherLabel(i);
			if (label != null)
			{
				label.text = text;
			}
		}
		if (movesLabel != null)
		{
			movesLabel.text = stage.StageMoves.ToString();
		}
	}

	/// <summary>
	/// Something was gathered into slot index (1 to 4): the slot swells and shrinks back.
	/// </summary>
	public void ShowGatherEffect(int index)
	{
		GameObject slot = GetGatherSlot(index);
		if (slot == null)
		{
			return;
		}
		if (!_slotScaleTaken[index])
		{
			_slotScales[index] = slot.transform.localScale;
			_slotScaleTaken[index] = true;
		}
		slot.transform.localScale = _slotScales[index];
		iTween.ScaleTo(slot, iTween.Hash("scale", _slotScales[index] * GATHER_EFFECT_SCALE, "time", GATHER_EFFECT_TIME));
		iTween.ScaleTo(slot, iTween.Hash("scale", _slotScales[index], "time", GATHER_EFFECT_TIME, "delay", GATHER_EFFECT_TIME));
	}

	private GameObject GetGatherSlot(int index)
	{
		switch (index)
		{
		case 1:
			return _gatherFruit1;
		case 2:
			return _gatherFruit2;
		case 3:
			return _gatherFruit3;
		case 4:
			return _gatherFruit4;
		}
		return null;
	}

	private UILabel GetGatherLabel(int index)
	{
		switch (index)
		{
		case 1:
			return gatherLabel1;
		case 2:
			return gatherLabel2;
		case 3:
			return gatherLabel3;
		case 4:
			return gatherLabel4;
		}
		return null;
	}
}
