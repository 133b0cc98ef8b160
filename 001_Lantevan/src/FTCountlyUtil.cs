/// <summary>
/// What the game's own analytics channel reports about the device.
/// </summary>
public class FTCountlyUtil
{
	public static class DeviceInformation
	{
		/// <summary>
		/// The device id, set at boot before the first event.
		/// </summary>
		public static string DID;
	}
}
