/*
 * Binary tree node holding one matcher, with left and right child subtrees.
 */
using Lantevan.Jallabex.Protocol.RaceElimination;

/// <summary>
/// 淘汰赛数据树类
/// </summary>
public class EliminationDataTree
{
    public EliminationDataTree left;
    public EliminationDataTree right;
    public EliminationRacingMatcher matcher;
}
