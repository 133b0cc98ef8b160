// Stand-in for Unity's Screen: the display size in pixels, set by the start (1280x720 unless told otherwise).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}
}
