using UnityEngine;

/// <summary>
/// The coins a flying coin bullet is worth; CubeBuletScript adds them to the player when the
/// bullet lands. The value is set on the prefab or by the spawner.
/// </summary>
public class ScoreBulet : MonoBehaviour
{
	public int score = 1;

	public int GetScore()
	{
		return score;
	}
}
