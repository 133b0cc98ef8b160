/// <summary>
/// Region names of the UI atlases, by atlas; a name is the region's name in its atlas.
/// </summary>
public class ResourceConfigManager
{
	public static class UICommons_Regions
	{
		public static string ButtonBase = "ButtonBase";
		public static string SpeedEffect = "SpeedEffect";
	}
}
