/// <summary>
/// The shipped stages, in the form StageData.ConvertStage writes them: the grid rows from the
/// bottom row up (0 a cell that gets a cube, 1 a wall), then the settings rows: mode, moves, target
/// score, full score and the goal numbers of slots 1 to 4; credits or colour sequence (unused
/// here); cube type count and the goal types of slots 1 to 4.
/// Stage 1 is a score stage (mode 1), stage 2 a gather stage (mode 3) for 12 cubes of type 1 and
/// 12 of type 2, stage 3 a gather stage on a board with cut corners for 10 each of types 1, 2 and
/// 4.
/// </summary>
public partial class StageData
{
    private int[,] stage1Data = {
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  1, 20,500,1500,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  5,  0,  0,  0,  0,  0,  0,  0,  0}
    };

    private int[,] stage2Data = {
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  3, 25,500,1500, 12, 12,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  5,  1,  2,  0,  0,  0,  0,  0,  0}
    };

    private int[,] stage3Data = {
        {  1,  0,  0,  0,  0,  0,  0,  0,  1},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  1,  0,  0,  0,  0,  0,  0,  0,  1},
        {  1,  1,  0,  0,  0,  0,  0,  1,  1},
        {  3, 30,800,2400, 10, 10, 10,  0,  0},
        {  0,  0,  0,  0,  0,  0,  0,  0,  0},
        {  5,  1,  2,  4,  0,  0,  0,  0,  0}
    };
}
