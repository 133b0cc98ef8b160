/*
 * Keeps an object across scene loads that starts the Chartboost binding on enable, passes the
 * app's pause state to it and destroys it on quit.
 */
using UnityEngine;

public class ChartBoostLiftTrack : MonoBehaviour
{
    const string appId = "YOUR_CHARTBOOST_APP_ID";
    const string signature = "YOUR_CHARTBOOST_APP_SIGNATURE";

    void Awake()
    {
        GameObject.DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        Chartboost.CBBinding.init(appId, signature);
    }

    void OnApplicationPause(bool paused)
    {
        Chartboost.CBBinding.pause(paused);
    }

    private void OnApplicationQuit()
    {
        Chartboost.CBBinding.destroy();
    }

}
