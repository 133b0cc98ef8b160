// Stand-in for Unity's coroutine and Invoke scheduler, run from the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class Engine
	{
		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public float due;
		}

		static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		static readonly List<Invocation> sInvokes = new List<Invocation>();
		static bool sEndOfFrame;

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null)
			{
				return null;
			}
			if (owner.mGameObject != null && owner.mGameObject.mInScene && !owner.mGameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine();
			coroutine.mOwner = owner;
			coroutine.mName = name;
			coroutine.mStack.Push(routine);
			sCoroutines.Add(coroutine);
			Advance(coroutine);
			return coroutine;
		}

		// Stops the owner's coroutines started under the name, or all of them.
		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine coroutine in sCoroutines)
			{
				if (coroutine.mOwner == owner && (name == null || coroutine.mName == name))
				{
					coroutine.mStopped = true;
				}
			}
		}

		// Resumes the coroutines whose wait is over; the end-of-frame pass resumes those waiting for WaitForEndOfFrame.
		static void RunCoroutines(bool endOfFrame)
		{
			sEndOfFrame = endOfFrame;
			foreach (Coroutine coroutine in sCoroutines.ToArray())
			{
				if (!coroutine.mDone && !coroutine.mStopped && Ready(coroutine, endOfFrame))
				{
					Advance(coroutine);
				}
			}
			sCoroutines.RemoveAll(c => c.mDone || c.mStopped);
			sEndOfFrame = false;
		}

		static bool Ready(Coroutine coroutine, bool endOfFrame)
		{
			object wait = coroutine.mWait;
			if (wait is WaitForEndOfFrame)
			{
				return endOfFrame && (Time.frameCount > coroutine.mWaitFrame || !coroutine.mWaitedAtEnd);
			}
			if (endOfFrame || Time.frameCount <= coroutine.mWaitFrame)
			{
				return false;
			}
			if (wait is WaitForSeconds)
			{
				return Time.time >= coroutine.mWaitUntil;
			}
			if (wait is Coroutine)
			{
				Coroutine inner = (Coroutine)wait;
				return inner.mDone || inner.mStopped;
			}
			if (wait is AsyncOperation)
			{
				return ((AsyncOperation)wait).isDone;
			}
			if (wait is WWW)
			{
				return ((WWW)wait).isDone;
			}
			return true;
		}

		// Runs the routine on its stack to its next yield and records what it waits for.
		static void Advance(Coroutine coroutine)
		{
			while (true)
			{
				if (coroutine.mStopped || coroutine.mOwner.mDestroyed)
				{
					coroutine.mStopped = true;
					return;
				}
				IEnumerator top = coroutine.mStack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					// As in Unity, an exception ends the whole coroutine.
					Debug.LogException(e);
					coroutine.mStack.Clear();
					coroutine.mStack.Push(top);
					more = false;
				}
				if (!more)
				{
					coroutine.mStack.Pop();
					if (coroutine.mStack.Count > 0)
					{
						continue;
					}
					coroutine.mDone = true;
					ResumeWaitersOf(coroutine);
					return;
				}
				object current = top.Current;
				if (current is IEnumerator)
				{
					coroutine.mStack.Push((IEnumerator)current);
					continue;
				}
				coroutine.mWait = current;
				coroutine.mWaitFrame = Time.frameCount;
				coroutine.mWaitedAtEnd = sEndOfFrame;
				if (current is WaitForSeconds)
				{
					coroutine.mWaitUntil = Time.time + ((WaitForSeconds)current).mSeconds;
				}
				return;
			}
		}

		// As in Unity, a coroutine waiting on another resumes as soon as that one ends.
		static void ResumeWaitersOf(Coroutine finished)
		{
			foreach (Coroutine coroutine in sCoroutines.ToArray())
			{
				if (coroutine.mWait == finished && !coroutine.mDone && !coroutine.mStopped)
				{
					Advance(coroutine);
				}
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float delay)
		{
			Invocation invocation = new Invocation();
			invocation.owner = owner;
			invocation.methodName = methodName;
			invocation.due = Time.time + delay;
			sInvokes.Add(invocation);
		}

		internal static void CancelInvokes(MonoBehaviour owner)
		{
			sInvokes.RemoveAll(i => i.owner == owner);
		}

		static void RunInvokes()
		{
			foreach (Invocation invocation in sInvokes.ToArray())
			{
				if (invocation.due > Time.time || !sInvokes.Contains(invocation))
				{
					continue;
				}
				sInvokes.Remove(invocation);
				if (invocation.owner != null && invocation.owner.gameObject.activeInHierarchy)
				{
					// An owner that lacks the named method is passed over silently in this stub,
					// while Unity logs an error that the method couldn't be called.
					Call(invocation.owner, invocation.methodName);
				}
			}
		}
	}
}
