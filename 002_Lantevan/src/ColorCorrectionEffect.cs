using UnityEngine;


public class ColorCorrectionEffect : ImageEffectBase
{
    public Texture  textureRamp;

    // Called by camera to apply image effect
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
		// Set every frame so inspector changes apply at once. The name must match the shader
		// property.
		material.SetTexture("_RampTex", textureRamp);
        Graphics.Blit(source, destination, material);
    }
}
