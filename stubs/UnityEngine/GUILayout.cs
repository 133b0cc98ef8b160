// Stand-in for Unity's GUILayout: automatic-layout GUI calls; nothing is drawn and scrolling stays where it is.
namespace UnityEngine
{
	public static class GUILayout
	{
		public static void Label(string text)
		{
		}

		public static void Box(Texture image, GUIStyle style)
		{
		}

		public static void BeginHorizontal()
		{
		}

		public static void EndHorizontal()
		{
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}
	}
}
