// Stand-in for Unity's Coroutine: a running routine of a MonoBehaviour, with its stack of nested routines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal string mName;
		internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal object mWait;
		internal float mWaitUntil;
		internal int mWaitFrame;
		internal bool mWaitedAtEnd;
		internal bool mDone;
		internal bool mStopped;

		internal Coroutine()
		{
		}
	}
}
