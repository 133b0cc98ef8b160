// Stand-in for Unity's WaitForSeconds: a coroutine waits this many seconds of game time.
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float mSeconds;

		public WaitForSeconds(float seconds)
		{
			mSeconds = seconds;
		}
	}
}
