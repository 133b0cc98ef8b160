namespace SponsorPay
{
	/// <summary>
	/// Base of the SponsorPay response holders.
	/// </summary>
	public abstract class AbstractResponse
	{
	}
}
