using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The car shaders shipped in CarShaders.unity3d, found by shader name.
/// </summary>
public class CarShaderManager {

	static AssetBundle assetBundle;
	static Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

	public static void Bind (AssetBundle ab) {
		assetBundle = ab;
		shaders.Clear ();
	}

	/// <summary>
	/// A shader is stored in the bundle under the last part of its name ("DragRacing/CarWheel" as
	/// "CarWheel"); one the bundle lacks, or any before Bind, comes from Shader.Find.
	/// </summary>
	public static Shader Find(string shaderName){
		Shader shader;
		if (shaders.TryGetValue (shaderName, out shader) && shader != null) {
			return shader;
		}
		string assetName = shaderName.Substring (shaderName.LastIndexOf ('/') + 1);
		if (assetBundle != null && assetBundle.Contains (assetName)) {
			shader = assetBundle.Load (assetName, typeof(Shader)) as Shader;
		}
		if (shader == null) {
			shader = Shader.Find (shaderName);
		}
		shaders[shaderName] = shader;
		return shader;
	}
}
