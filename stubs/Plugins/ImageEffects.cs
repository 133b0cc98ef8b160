// Stand-in for Unity's Standard Assets image effects: the effect's material and settings; drawing is state only.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;

	Material mMaterial;

	protected Material material
	{
		get
		{
			if (mMaterial == null)
			{
				mMaterial = new Material(shader);
			}
			return mMaterial;
		}
	}
}

public class MotionBlur : ImageEffectBase
{
	public float blurAmount;
}
