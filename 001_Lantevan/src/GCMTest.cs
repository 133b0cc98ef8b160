/*
 * On start, checks for Google Play services and, if they are present, initialises GCM with a
 * sender id and a target activity class, then registers. Handlers log any registration id or
 * message that arrives; otherwise it logs that the service is unsupported.
 */
using UnityEngine;
using System;


public class GCMTest : MonoBehaviour {
	public GUIText guiText;
	private AndroidJavaObject currentActivity;
    
	void Start () {
        test();
	}
    
	void test()
	{
        String PROJECT_ID="YOUR_GCM_SENDER_ID";
		String TargetClazz = "com.unity3d.player.UnityPlayerNativeActivity";
        if (GCMReceiver.CheckPlayServices())
        {
            // Passing true enables push, and the sender id and class name are forwarded to the
            // Java plugin.
            GCMReceiver.InitGCM(PROJECT_ID, TargetClazz, true);
            GCMReceiver.RegisterGCM();
            GCMReceiver.MassageCallback = (string obj) =>
            {
                Debug.Log("Unity get Message"+obj);
            };
            GCMReceiver.RegistrationCallback = (string obj) =>
            {
                Debug.Log("Unity get registration ID"+obj);
            };
        }
        else
        {
            Debug.Log("Google play service is not supported!");
        }
    }
}
