using UnityEngine;

/// <summary>
/// The banner's fly-to points: the coin counter, where coin bullets land, and the moves counter,
/// where the time prop lands.
/// </summary>
public partial class GameTopBannerView : MonoBehaviour
{
	public GameObject coinsBulletTargetObj;
	public GameObject targetMovesObj;
}
