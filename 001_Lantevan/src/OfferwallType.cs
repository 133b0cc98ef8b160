/// <summary>
/// The offer wall a shop button opens; its name goes to analytics.
/// </summary>
public enum OfferwallType
{
	Tapjoy,
	SponsePay
}
