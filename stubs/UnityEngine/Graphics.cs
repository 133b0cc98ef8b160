// Stand-in for Unity's Graphics: Blit copies the source's pixels to the destination (the material's shader is not run).
namespace UnityEngine
{
	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
			if (dest == null)
			{
				return;
			}
			RenderTexture from = source as RenderTexture;
			Texture2D image = from != null ? from.mImage : source as Texture2D;
			if (image != null && image.width == dest.width && image.height == dest.height)
			{
				dest.mImage.SetPixels(image.GetPixels());
			}
		}
	}
}
