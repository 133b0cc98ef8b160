// Stand-in for Unity's Gizmos: editor-only scene drawing, which a player never shows.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color = Color.white;

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}
	}
}
