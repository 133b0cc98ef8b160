/// <summary>
/// An event for the game's own Countly channel (FTCountly), in Countly's event form.
/// </summary>
public class FTCountlyEvent : CountlyEvent
{
}
