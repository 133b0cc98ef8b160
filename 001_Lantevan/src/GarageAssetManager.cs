/*
 * Loads assets by their full path from one bound AssetBundle, which Bind must set first.
 * LoadImageAsync passes the callback the synchronously loaded image right away, then passes it
 * again once the coroutine's asynchronous load finishes.
 */
using UnityEngine;
using System.Collections;
using System;

public class GarageAssetManager {
	
	static AssetBundle assetBundle;
	
	public static void Bind (AssetBundle ab) {
		assetBundle = ab;
	}

	public static UnityEngine.Object Load(string path, System.Type type){
		return assetBundle.Load (path, type);
	}

	/// <summary>
	/// 加载一张图片
	/// </summary>
	/// <returns>The texture2 d.</returns>
	/// <param name="path">路径.</param>
	public static TextureRegion LoadImage(string path){
		return Load (path, typeof(TextureRegion)) as TextureRegion;
	}

	public static UnityEngine.Coroutine LoadImageAsync(string path, Action<TextureRegion> callback){
		callback (LoadImage (path));
		return MainThreadRunner.RunCoroutine (RoutineLoadImageAsync (path, callback));
	}

	static IEnumerator RoutineLoadImageAsync(string path, Action<TextureRegion> callback){
		// No prefix or fallback is applied here; the path is used exactly as given.
		AssetBundleRequest request = assetBundle.LoadAsync(path, typeof(TextureRegion));
		yield return request;
		TextureRegion region = request.asset as TextureRegion;
		callback (region);
	}
}
