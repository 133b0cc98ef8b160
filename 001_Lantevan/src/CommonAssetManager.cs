using UnityEngine;

/// <summary>
/// Images of the common UI atlas (UI_UICommons.unity3d), named by R.UICommons_Regions.
/// </summary>
public class CommonAssetManager {

	static AssetBundle assetBundle;

	public static void Bind (AssetBundle ab) {
		assetBundle = ab;
	}

	/// <summary>
	/// Bind must run first.
	/// </summary>
	public static TextureRegion LoadImage(string path){
		string fullPath = "UICommons/UICommons_Regions/" + path;
		return assetBundle.Load (fullPath, typeof(TextureRegion)) as TextureRegion;
	}
}
