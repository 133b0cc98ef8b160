using UnityEngine;

/// <summary>
/// Assets of the common dialog bundle (UI_CommonDialog2.unity3d), such as dialog title images.
/// </summary>
public class CommonDialog2AssetManager {

	static AssetBundle assetBundle;

	public static void Bind (AssetBundle ab) {
		assetBundle = ab;
	}

	/// <summary>
	/// Bind must run first. path is used as given.
	/// </summary>
	public static Object Load(string path, System.Type type){
		return assetBundle.Load (path, type);
	}
}
