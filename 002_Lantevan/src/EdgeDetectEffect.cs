using UnityEngine;


public class EdgeDetectEffect : ImageEffectBase
{
	public float treshold = 0.2f;
	
	// Called by camera to apply image effect
	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		// The shader receives the squared value, so 0.2 becomes 0.04.
		material.SetFloat("_Treshold", treshold * treshold);
		Graphics.Blit(source, destination, material);
	}
}
