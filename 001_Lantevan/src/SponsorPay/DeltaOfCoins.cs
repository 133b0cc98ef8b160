namespace SponsorPay
{
	/// <summary>
	/// The coins earned since the last virtual currency request.
	/// </summary>
	public class DeltaOfCoins
	{
	}
}
