/*
 * Lets a result handler defer the next step: NeedWait reports whether onNext has a handler, and
 * CallOnNext invokes it.
 */
using System;

public class RacingResultDelegate
{
    public event Action onNext;
    public RacingResultDelegate()
    {
    }
    public bool NeedWait
    {
        get
        {
            return onNext != null;
        }
    }
    public void CallOnNext()
    {
        if (onNext != null)
        {
            onNext();
        }
    }
}
