/*
 * Keeps an object across scene loads that sets up the Vungle plugin with its app ID, pausing or
 * resuming it as the app loses or regains focus or is paused or unpaused.
 */
using UnityEngine;

public class VungleLifeTrack : MonoBehaviour
{
    private string appId = "YOUR_VUNGLE_APP_ID";
    void Awake()
    {
        Object.DontDestroyOnLoad(gameObject);
        VunglePlugin.Setup(appId);
    }

    private void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            VunglePlugin.Resume();
        }
        else
        {
            VunglePlugin.Pause();
        }
    }

    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            VunglePlugin.Pause();
        }
        else
        {
            VunglePlugin.Resume();
        }
    }
}
