// Stand-in for Unity's CharacterInfo: one glyph's texture and layout rectangles and its advance.
namespace UnityEngine
{
	public struct CharacterInfo
	{
		public int index;
		public int size;
		public FontStyle style;
		public Rect uv;
		/// <summary>Glyph box from the pen position; a negative height runs downwards.</summary>
		public Rect vert;
		/// <summary>Advance to the next glyph.</summary>
		public float width;
		public bool flipped;
	}
}
