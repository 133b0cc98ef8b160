/*
 * Static relay for the end page: Show passes a race result to each handler subscribed to
 * delegateOnShow and does nothing when there are none. ToNext calls SceneController.Back with
 * null.
 */
using UnityEngine;

public class EndPageController
{
    private static System.Action<RacingResult> _delegateOnShow;

    public static event System.Action<RacingResult> delegateOnShow
    {
        // Synchronized on a static accessor locks the type, so concurrent subscribes and
        // unsubscribes don't lose handlers.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            _delegateOnShow += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            _delegateOnShow -= value;
        }
    }

    public static void Show(RacingResult param)
    {
        if(_delegateOnShow != null)
        {
            _delegateOnShow(param);
        }
    }

    public static void ToNext()
    {
        SceneController.Back(null);
    }
}
