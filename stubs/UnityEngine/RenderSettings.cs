// Stand-in for Unity's RenderSettings: scene lighting settings as state.
namespace UnityEngine
{
	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
	}
}
