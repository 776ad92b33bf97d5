/// <summary>
/// Cube and trap type ids compared with GameCube._typeGJ and GameCube._trappedType. The egg
/// kinds are the egg cube ids 32 to 35 (GameCube.IsEggCube), the bomb is the bomb cube 161
/// (GameCube.IsBomb3Cube); the buckets are the trap kinds that shake while a cube is trapped.
/// </summary>
public enum BlockType
{
	EggType_Cheese = 32,
	EggType_Skyfish = 33,
	EggType_Apple = 34,
	EggType_Candy = 35,
	EggType_Bomb3 = 161,
	EggType_Bucket_Chocolate = 1,
	EggType_Bucket_Black = 2,
}
