/// <summary>
/// How the elimination bracket shows: its top half, its bottom half, or the whole tree at once.
/// </summary>
public enum TreeState
{
	TopTree,
	BottomTree,
	WholeTree
}
