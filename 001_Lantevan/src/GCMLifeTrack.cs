/*
 * Starts GCM push registration at startup and, after a successful logon, sends the registration
 * code to the server through DRNetwork. The code arrives later through RegistrationCallback.
 */
using UnityEngine;
using System.Collections;

public class GCMLifeTrack : MonoBehaviour
{
    private string code;

    void Awake()
    {
        GCMReceiver.InitGCM("YOUR_GCM_SENDER_ID", "com.lantevan.unityandroidsystem.UnityAndroidSystem", OffLineNotificationController.IsPushAd);
        GCMReceiver.RegisterGCM();
        GCMReceiver.MassageCallback = (string s) => {  };
        GCMReceiver.RegistrationCallback = (c) => { this.code = c; };
        LogonController.onLogonSuccess = () =>
        {
            RegisterGCMCode();
        };
    }

    void RegisterGCMCode()
    {
        StopAllCoroutines();
        StartCoroutine(RoutineRegisterGCMCode());
    }
    IEnumerator RoutineRegisterGCMCode()
    {
        // Waits one frame at a time until the callback stores a code; StopAllCoroutines beforehand
        // keeps repeated logons from stacking waits.
        while (code == null)
        {
            yield return null;
        }
        DRNetwork.RegisterGCMCode(code);
    }
}
