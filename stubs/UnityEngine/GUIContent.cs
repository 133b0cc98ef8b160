// Stand-in for Unity's GUIContent: what a GUI element shows.
namespace UnityEngine
{
	public class GUIContent
	{
		public static GUIContent none
		{
			get { return new GUIContent(); }
		}

		public string text = "";
		public Texture image;
	}
}
