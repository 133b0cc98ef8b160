using UnityEngine;

public class LogoAssetManager {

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
		//加载ETC版本
		string fullPath = "CarLogo/Logo/Logo_Regions/" + path;
		// Bind must run first. A null or missing path gets no fallback here.
		return assetBundle.Load (fullPath, typeof(TextureRegion)) as TextureRegion;
	}
}
