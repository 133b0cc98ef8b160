// Stand-in for Unity's AsyncOperation: a background load that a coroutine can wait on.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal string mSceneName;
		internal bool mAdditive;
		bool mDone;

		public bool isDone
		{
			get { return mDone; }
		}

		internal void Finish()
		{
			mDone = true;
		}
	}
}
