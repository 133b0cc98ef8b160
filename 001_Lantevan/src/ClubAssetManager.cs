using UnityEngine;

/// <summary>
/// Club logos from the club bundle (UI_Club.unity3d), named by R.ClubLogo_Regions.
/// </summary>
public class ClubAssetManager {

	static AssetBundle assetBundle;

	public static void Bind (AssetBundle ab) {
		assetBundle = ab;
	}

	/// <summary>
	/// Bind must run first.
	/// </summary>
	public static TextureRegion LoadLogo(string path){
		string fullPath = "ClubLogo/ClubLogo_Regions/" + path;
		return assetBundle.Load (fullPath, typeof(TextureRegion)) as TextureRegion;
	}
}
