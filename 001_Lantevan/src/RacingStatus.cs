/// <summary>
/// Four statuses with implicit values: NotReady 0, Ready 1, Racing 2, End 3.
/// </summary>
public enum RacingStatus
{
    NotReady,
    Ready,
    Racing,
    End
}
