/// <summary>
/// Cube ids named by their look: the white jewel (colour 7, the type the pumpkin and prop
/// bullets turn a cube into), the four egg stages 32 to 35 and honey, the gather type 86
/// (StageData.BACKGROUND_HONEY).
/// </summary>
public enum BlockStyle
{
	CUBE_WHITEJEWEL = 7,
	CUBE_EGG = 32,
	CUBE_EGG1 = 33,
	CUBE_EGG2 = 34,
	CUBE_EGG3 = 35,
	CUBE_HONEY = 86,
}
