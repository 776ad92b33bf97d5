/// <summary>
/// Cube type ids the cubes change into. They share the cell id space of StageData: a cube takes the
/// id of the cell it stands for.
/// </summary>
public class GameDefine
{
	// A cube with no type: it shows no picture.
	public const int TYPE_GJ_EMPTY = 0;

	// Mushroom levels 1 to 5, the cell ids 8 to 12 (gather type 8).
	public const int TYPE_GJ_MUSHROOM1 = 8;
	public const int TYPE_GJ_MUSHROOM2 = 9;
	public const int TYPE_GJ_MUSHROOM3 = 10;
	public const int TYPE_GJ_MUSHROOM4 = 11;
	public const int TYPE_GJ_MUSHROOM5 = 12;

	// Honey on a chained cube, the honey cell id 86 (gather type 86).
	public const int TYPE_GJ_CHAIN_HONEY = 86;

	// Cloud wall levels 1 and 2, as GameCube.IsCloudWall1 and IsCloudWall2 test them.
	public const int TYPE_GJ_CLOUD_WALL1 = 96;
	public const int TYPE_GJ_CLOUD_WALL2 = 97;

	// The bomb cubes of GameCube.IsBombCube: the plain bomb, the one that leaves a chain and the one
	// that leaves a cloud chain (186, the fourth, leaves a mushroom).
	public const int TYPE_GJ_BOMB = 111;
	public const int TYPE_GJ_CHAIN_BOMB = 136;
	public const int TYPE_GJ_CHAIN_CLOUD_BOMB = 161;

	// Fixed foam at its last level (GameCube.IsFoamCube_Fix_1), what a hit on level 2 (703) leaves.
	public const int TYPE_GJ_MUSHROOM_FIX_MIX1 = 702;
}
