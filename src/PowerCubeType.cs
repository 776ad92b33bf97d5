/// <summary>
/// The power a cube is turned into by GameCube.ChangeToPowerCube(int). The first values are the
/// power codes the engine uses in InvokePowerGemEx and GameCube.GetPowerType (1 bomb, 2 row,
/// 3 column, 4 cross, 5 same type, 6 bomb5, 7 all); the X forms are the alternative codes that
/// ChangeToPowerCube treats like their plain forms.
/// </summary>
public enum PowerCubeType
{
	None = 0,
	Bomb = 1,
	Row = 2,
	Colum = 3,
	Cross = 4,
	SameBlock = 5,
	Type6 = 6,
	Type7 = 7,
	BombX = 8,
	RowX = 9,
	ColumX = 10,
	BombXX = 11,
	SuperBlock = 12,
}
