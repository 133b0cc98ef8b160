// Stand-in for Unity's RenderTexture: a render target whose pixels are kept in memory (nothing draws into it).
namespace UnityEngine
{
	public class RenderTexture : Texture
	{
		internal Texture2D mImage;

		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.ARGB32)
		{
		}

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			mWidth = width;
			mHeight = height;
			this.depth = depth;
			this.format = format;
			mImage = new Texture2D(width, height, TextureFormat.ARGB32, false);
		}

		/// <summary>The target ReadPixels reads from.</summary>
		public static RenderTexture active { get; set; }

		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public int antiAliasing { get; set; }
		public bool isPowerOfTwo { get; set; }
		public bool isCubemap { get; set; }

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite)
		{
			// Always a new texture here, with readWrite unused; Unity may hand back a pooled one,
			// and its ReleaseTemporary returns it to the pool, while the one below only clears
			// active.
			return new RenderTexture(width, height, depthBuffer, format);
		}

		public static void ReleaseTemporary(RenderTexture temp)
		{
			if (active == temp)
			{
				active = null;
			}
		}

		public void DiscardContents()
		{
			mImage = new Texture2D(mWidth, mHeight, TextureFormat.ARGB32, false);
		}
	}
}
