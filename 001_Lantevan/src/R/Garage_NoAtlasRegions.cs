namespace R
{
	/// <summary>
	/// Garage images that are not packed into an atlas; each name is the image's own name.
	/// </summary>
	public static class Garage_NoAtlasRegions
	{
		public static string newdataback = "newdataback";
		public static string newdataback1 = "newdataback1";
		public static string newtipsdown = "newtipsdown";
		public static string newtipsup = "newtipsup";
	}
}
