/// <summary>
/// The game's own analytics channel: events go to a Countly instance of the game's own, apart from
/// the shared Countly.Instance.
/// </summary>
public class FTCountly
{
	static readonly FTCountly s_instance = new FTCountly();

	readonly Countly m_countly = new Countly();

	public static FTCountly Instance
	{
		get { return s_instance; }
	}

	public void PostEvent(FTCountlyEvent ftCountlyEvent)
	{
		m_countly.PostEvent(ftCountlyEvent);
	}
}
