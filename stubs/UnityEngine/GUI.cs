// Stand-in for Unity's immediate-mode GUI: drawing settings as state; nothing is drawn and no button is ever pressed.
namespace UnityEngine
{
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static int depth;

		public static void DrawTexture(Rect position, Texture image)
		{
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
		}

		public static bool Button(Rect position, string text)
		{
			return false;
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return false;
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return false;
		}

		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			return false;
		}
	}
}
