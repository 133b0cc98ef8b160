using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Loads asset bundles by URL (file:// for local packages) and shares a bundle that is still loaded:
/// a second load of the same URL gets the same bundle, and Unload frees it once every load has
/// been unloaded.
/// </summary>
public class AssetBundleManager
{
	class LoadedBundle
	{
		public AssetBundle assetBundle;
		public int referenceCount;
	}

	static Dictionary<string, LoadedBundle> s_bundles = new Dictionary<string, LoadedBundle>();
	static HashSet<string> s_loading = new HashSet<string>();

	/// <summary>
	/// bundleCallback gets null when the URL cannot be read.
	/// </summary>
	public static Coroutine LoadAssetBundle(string url, Action<AssetBundle> bundleCallback, Action<float> progressCallback = null)
	{
		return MainThreadRunner.RunCoroutine(RoutineLoadAssetBundle(url, bundleCallback, progressCallback));
	}

	static IEnumerator RoutineLoadAssetBundle(string url, Action<AssetBundle> bundleCallback, Action<float> progressCallback)
	{
		// A load of the same URL already under way is waited for and then shared.
		while (s_loading.Contains(url))
		{
			yield return null;
		}

		LoadedBundle loaded;
		if (s_bundles.TryGetValue(url, out loaded))
		{
			// A bundle unloaded behind the manager's back is loaded again.
			if (loaded.assetBundle != null)
			{
				loaded.referenceCount++;
				if (progressCallback != null)
				{
					progressCallback(1f);
				}
				bundleCallback(loaded.assetBundle);
				yield break;
			}
			s_bundles.Remove(url);
		}

		s_loading.Add(url);
		WWW www = new WWW(url);
		while (!www.isDone)
		{
			if (progressCallback != null)
			{
				progressCallback(www.progress);
			}
			yield return null;
		}
		if (progressCallback != null)
		{
			progressCallback(1f);
		}

		AssetBundle bundle = null;
		if (string.IsNullOrEmpty(www.error))
		{
			bundle = www.assetBundle;
		}
		else
		{
			Debug.LogWarning("Load asset bundle failed: " + url + " " + www.error);
		}
		www.Dispose();
		s_loading.Remove(url);

		if (bundle != null)
		{
			loaded = new LoadedBundle();
			loaded.assetBundle = bundle;
			loaded.referenceCount = 1;
			s_bundles.Add(url, loaded);
		}
		bundleCallback(bundle);
	}

	/// <summary>
	/// Releases one load of the bundle; the bundle itself is unloaded with the last one.
	/// </summary>
	public static void Unload(AssetBundle assetBundle, bool unloadAllLoadedObjects)
	{
		if (assetBundle == null)
		{
			return;
		}
		foreach (KeyValuePair<string, LoadedBundle> pair in s_bundles)
		{
			if (pair.Value.assetBundle == assetBundle)
			{
				pair.Value.referenceCount--;
				if (pair.Value.referenceCount > 0)
				{
					return;
				}
				s_bundles.Remove(pair.Key);
				break;
			}
		}
		assetBundle.Unload(unloadAllLoadedObjects);
	}
}
