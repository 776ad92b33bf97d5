/// <summary>
/// The highlight a cube shows, set through GameCube.SetSelectedType: none, selected (the
/// background drawn a little larger) or dragged (the background pulses, see
/// GameCube.UpdateDragHighlightScale).
/// </summary>
public enum CubeSelectedType
{
	NULL = 0,
	SELECT = 1,
	DRAG = 2,
}
