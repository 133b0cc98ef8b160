// Stand-in for Unity's WaitForEndOfFrame: a coroutine resumes after LateUpdate of the frame.
namespace UnityEngine
{
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}
}
