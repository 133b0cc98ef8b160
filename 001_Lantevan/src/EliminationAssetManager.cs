/*
 * Serves assets from one bound AssetBundle under the Elimination regions folder; Bind must be
 * called before Load or LoadImage, because _ab starts out null.
 */
using UnityEngine;

/// <summary>
/// 这是几种情况的特殊资源管理类，例如消消乐的转盘需要变更特效，依赖的纹理资源就可以通过这种方法添加和移除。
/// </summary>
public class EliminationAssetManager {

	static AssetBundle _ab;

	public static void Bind(AssetBundle ab){
		_ab = ab;
	}

	public static Object Load(string path, System.Type type){
		string fullPath = "Drawable/UI/Elimination/Elimination_Regions/" + path;
		return _ab.Load (fullPath, type);
	}

	public static TextureRegion LoadImage(string path){
		return Load (path, typeof(TextureRegion)) as TextureRegion;
	}
}
