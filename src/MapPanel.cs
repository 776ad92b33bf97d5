using UnityEngine;

/// <summary>
/// The map of stages the player picks from. STAGE_NUM is the number of stage tables StageData ships.
/// </summary>
public class MapPanel : MonoBehaviour
{
	public const int STAGE_NUM = 20;
}
