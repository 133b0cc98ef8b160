// Stand-in for Unity's Font: a placeholder font (the project ships none) whose glyphs are boxes, half the size wide, a full size for wide scripts.
namespace UnityEngine
{
	public class Font : Object
	{
		public delegate void FontTextureRebuildCallback();

		public FontTextureRebuildCallback textureRebuildCallback;

		public Material material { get; set; }

		/// <summary>Size used when a call gives none.</summary>
		public int fontSize = 16;

		/// <summary>Every character is always in the placeholder's texture, so nothing is rebuilt.</summary>
		public void RequestCharactersInTexture(string characters)
		{
		}

		public void RequestCharactersInTexture(string characters, int size, FontStyle style)
		{
		}

		public bool GetCharacterInfo(char ch, out CharacterInfo info)
		{
			return GetCharacterInfo(ch, out info, fontSize, FontStyle.Normal);
		}

		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
		{
			float advance = ch < 0x1100 ? size * 0.5f : size;
			info = new CharacterInfo();
			info.index = ch;
			info.size = size;
			info.style = style;
			info.vert = new Rect(0f, 0f, advance, -size);
			info.width = advance;
			return true;
		}
	}
}
