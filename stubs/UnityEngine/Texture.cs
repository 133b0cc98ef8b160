// Stand-in for Unity's Texture: an image's size and sampling settings.
namespace UnityEngine
{
	public class Texture : Object
	{
		internal int mWidth;
		internal int mHeight;

		public virtual int width
		{
			get { return mWidth; }
			set { mWidth = value; }
		}

		public virtual int height
		{
			get { return mHeight; }
			set { mHeight = value; }
		}

		public FilterMode filterMode { get; set; }
	}
}
