using UnityEngine;

using System;

using System.Collections;
using System.Collections.Generic;

using Debug = UnityEngine.Debug;

public class UIPrefabManager
{
	static Dictionary<string, AssetBundle> prefabBundle = new Dictionary<string, AssetBundle>();

	public static void AddBundle(SceneController.AssetsObject bundle)
	{
		// A package loaded again (on a relogon) replaces the one kept under its path.
		prefabBundle[bundle.assetPath] = bundle.assetBundle;	
	}

	public static void Remove(SceneController.AssetsObject bundle)
	{
		prefabBundle.Remove(bundle.assetPath);
	}


	/// <summary>
	/// Returns the first match in dictionary order, or null when no package holds the name.
	/// </summary>
	public static GameObject Load (string name, bool reference = false) 
    {
		foreach(AssetBundle bundle in prefabBundle.Values)
		{
			if(bundle.Contains(name))
			{
				return bundle.Load(name, typeof(GameObject)) as GameObject;
			}
		}

		return null;
    }

    public static Coroutine LoadAsync(string name, Action<GameObject> cb)
    {
        return MainThreadRunner.RunCoroutine(RoutineLoadAsync(name, cb));
    }

    static IEnumerator RoutineLoadAsync(string name, Action<GameObject> cb)
    {
		// A copy: the packages may change (a scene switch reloads them) while a load is waited on.
		foreach(AssetBundle bundle in new List<AssetBundle>(prefabBundle.Values))
		{
			if(bundle.Contains(name))
			{
				AssetBundleRequest request = bundle.LoadAsync(name, typeof(GameObject));
				// Waits until the background load finishes; the loop then continues, so a name
				// found in several packages fires the callback once per package.
				yield return request;

				if(cb != null) cb(request.asset as GameObject);
			}
		}
    }
}
