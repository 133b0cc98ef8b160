namespace SponsorPay
{
	/// <summary>
	/// An error a SponsorPay request answered with.
	/// </summary>
	public class RequestError
	{
	}
}
