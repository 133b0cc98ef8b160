// Stand-in for Unity's GUIStyle and GUIStyleState: how GUI text and backgrounds look, as state.
namespace UnityEngine
{
	public class GUIStyle
	{
		public static GUIStyle none
		{
			get { return new GUIStyle(); }
		}

		public GUIStyleState normal = new GUIStyleState();
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public TextClipping clipping;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}
}
