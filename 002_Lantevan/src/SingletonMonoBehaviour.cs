/*
 * Base class for MonoBehaviour singletons. Instance returns a cached static reference and, when
 * that reference is null, finds one object of type T in the scene. CheckSingleton runs from Reset.
 * When more than one T exists, it logs an error and attaches a DestroyObject component aimed at
 * its own GameObject.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T:SingletonMonoBehaviour<T>
{
	private static T _instance;


	public SingletonMonoBehaviour()
	{
	}

	protected bool CheckSingleton()
	{
		if(SingletonMonoBehaviour<T>._instance == this)
		{
			return true;
		}
		
		UnityEngine.Object[] objs = GameObject.FindObjectsOfType(typeof(T));
		if(objs.Length > 1)
		{
			Debug.LogError("More than one instance of " + typeof(T).ToString());
			base.gameObject.AddComponent<DestroyObject>().destroyCompont = base.gameObject;
			return false;
		}
		
		SingletonMonoBehaviour<T>._instance = objs[0] as T;
		return true;
	}

	protected virtual void Reset()
	{
		CheckSingleton();
	}


	public static T Instance
	{
		get
		{ 
			if(_instance == null)
			{
				SingletonMonoBehaviour<T>._instance = FindObjectOfType ( typeof(T) ) as T;
			}
			
			return SingletonMonoBehaviour<T>._instance;
		}
	}

	#region debug for T_T
	void OnDestroy()
	{

		SingletonMonoBehaviour<T>._instance = null;
	}
	#endregion
}
