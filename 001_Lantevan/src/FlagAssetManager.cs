/*
 * Looks up flag images by name under "Flag/Flag_Regions/" in a bound AssetBundle. Both loaders
 * turn a null name into "unknown" and lowercase it. The async loader also substitutes the
 * "unknown" entry when the bundle lacks the requested path, and it delivers the result through a
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using System;

public class FlagAssetManager {
	static AssetBundle assetBundle;
	
	public static void Bind (AssetBundle ab) {
		assetBundle = ab;
	}

	/// <summary>
	/// 加载一张图片
	/// </summary>
	/// <returns>The texture2 d.</returns>
	/// <param name="path">路径.</param>
	public static TextureRegion LoadImage(string path){
		if (path == null) {
			path = "unknown";
		}
		path = path.ToLower ();
		string fullPath = "Flag/Flag_Regions/" + path;
		//纹理很小，加载就可以了
		return assetBundle.Load (fullPath, typeof(TextureRegion)) as TextureRegion;
	}

	public static void LoadImageAsync(string path, Action<TextureRegion> callback){
		if (path == null) {
			path = "unknown";
		}
		path = path.ToLower ();
		MainThreadRunner.RunCoroutine (RoutineLoadImageAsync (path, callback));
	}

	static IEnumerator RoutineLoadImageAsync(string path, Action<TextureRegion> callback){
		if (path == null) {
			path = "unknown";
		}
		path = path.ToLower ();
		string fullPath = "Flag/Flag_Regions/" + path;
		// Only the async path has this fallback; LoadImage loads the requested path as given.
		if (assetBundle.Contains (fullPath) == false) {
			fullPath = "Flag/Flag_Regions/unknown";
		}
		AssetBundleRequest request = assetBundle.LoadAsync(fullPath, typeof(TextureRegion));
		yield return request;
		TextureRegion region = request.asset as TextureRegion;
		callback (region);
	}
}
