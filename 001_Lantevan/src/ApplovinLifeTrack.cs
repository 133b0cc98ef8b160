/*
 * Keeps a named object across scene loads that logs each AppLovin event string and tells
 * ADController when the text contains REWARDAPPROVED.
 */
using UnityEngine;

public class ApplovinLifeTrack : MonoBehaviour
{
    void Awake()
    {
        Object.DontDestroyOnLoad(gameObject);
        gameObject.name = "ApplovinLifeTrack";
    }

    void onAppLovinEventReceived(string ad)
    {
        Debug.Log(ad);
        
        if (ad.Contains("REWARDAPPROVED"))
        {
            ADController.NotifyVideoApproved();
        }
    }
}
