/// <summary>
/// Named sound effect ids for MusicManager.PlaySE. The numbered calls in the game use 16, 18,
/// 20, 21, 39, 42, 45, 52 and 56; these three take ids apart from those.
/// </summary>
public enum SoundID
{
	SoundSE_CubeDisappear = 10,
	SoundSE_Falling = 11,
	SoundSE_Shrinking = 12,
}
