// Stand-in for Unity's MonoBehaviour: a scripted component with lifecycle messages, coroutines and Invoke.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken;
		internal bool mStarted;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = Engine.CallByName(this, methodName, null) as IEnumerator;
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started on " + name);
				return null;
			}
			return Engine.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopCoroutines(this, methodName);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this, null);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time);
		}
	}
}
