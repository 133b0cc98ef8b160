using UnityEngine;

/// <summary>
/// Images of the booth bundle (UI_Booth.unity3d), named by R.Booth_Regions.
/// </summary>
public class BoothAssetManager {

	static AssetBundle assetBundle;

	public static void Bind (AssetBundle ab) {
		assetBundle = ab;
	}

	/// <summary>
	/// Bind must run first.
	/// </summary>
	public static TextureRegion LoadImage(string path){
		string fullPath = "Booth/Booth_Regions/" + path;
		return assetBundle.Load (fullPath, typeof(TextureRegion)) as TextureRegion;
	}
}
