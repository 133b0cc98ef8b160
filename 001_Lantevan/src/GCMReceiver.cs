using UnityEngine;
using System;

/// <summary>
/// Static bridge to a native Java push class. All state is static and shared across the process.
/// </summary>
public class GCMReceiver {

    /// <summary>
    /// Java calls these methods by name through the proxy interface, so their names and parameters
    /// must match that interface.
    /// </summary>
    public class UnityCallBack:AndroidJavaProxy {
        public UnityCallBack() : base ("com.lantevan.gcm4unity.UnityCallBack") {}

        public void OnRegisterPushSucceeded(string registerationid)
        {
            // Cached before the callback so GetRegistrationID returns it even when no callback is
            // assigned.
            m_RegistrationID = registerationid;
            if (RegistrationCallback != null)
            {
                RegistrationCallback(registerationid);
            }
        }
        
        public void OnRegisterPushFailed(string regerror)
        {

        }

        public void OnUnregisterPushSucceeded(string arg0)
        {

        }

        public void OnPushNotificationsReceived(string newmassage)
        {
            // Cached so GetMessageContent returns the latest message even without a callback.
            m_MassageContent = newmassage;
            if (MassageCallback != null)
            {
                MassageCallback(newmassage);
            }
        }  
    }

    static string m_RegistrationID;
    static string m_MassageContent;
    static string m_SenderId;
    static bool m_EnablePush;
    static public System.Action<string> RegistrationCallback;
    static public System.Action<string> MassageCallback;
    /// <summary>
    /// Static field initialisers run before the static constructor body, so this class handle
    /// exists before currentActivity is read.
    /// </summary>
    static AndroidJavaClass cls_GCMIntentService = new AndroidJavaClass("com.lantevan.gcm4unity.Gcm4Unity");
    static AndroidJavaObject currentActivity;

    /// <summary>
    /// Check google play service.
    /// </summary>
	public static bool CheckPlayServices()
	{
        // currentActivity comes from the static constructor, which runs before this first use.
        bool hasPlayService = cls_GCMIntentService.CallStatic<bool>("checkPlayServices", currentActivity);

        return hasPlayService;
    }
    /// <summary>
    /// Run function on the UI thread
    /// </summary>
    /// <param name="action">Action.</param>
    static void runOnUiThread(Action action)
    {
        // Wraps the action so the Java side runs it on the Android UI thread.
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(action));
    }

    static GCMReceiver()
    {
        // The using releases only the UnityPlayer class handle; the activity reference stays in
        // the static field.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
    
    /// <summary>
    /// Inits the GCM.
    /// </summary>
    /// <param name="_SenderId">Sender identifier.</param>
    /// <param name="targetClazz">Target clazz.</param>
    /// <param name="_EnablePush">If set to <c>true</c> _ enable push.</param>
    public static void InitGCM(string _SenderId, string targetClazz, bool _EnablePush)
    {
        // These setters already forward each value to Java; LoadSetting then sends them again with
        // the target class and callback.
        SenderId = _SenderId;
        EnablePush = _EnablePush;
        // The proxy forwards into the static callback fields, so handlers assigned to those fields
        // work with any proxy instance.
        UnityCallBack callback = new UnityCallBack();
        cls_GCMIntentService.CallStatic("LoadSetting", SenderId, targetClazz, EnablePush,callback);
    }

    /// <summary>
    /// Registers the GCM.
    /// </summary>
    public static void RegisterGCM()
    {
        runOnUiThread(delegate()
        {
            cls_GCMIntentService.CallStatic("registerGCM");   
        });
    }

    /// <summary>
    /// Unregisters the GCM.
    /// </summary>
    public static void UnregisterGCM()
    {
        runOnUiThread(delegate()
        {
            cls_GCMIntentService.CallStatic("unregisterGCM");   
        });
    }

    /// <summary>
    /// Sets the target clazz.
    /// </summary>
    /// <value>The name of the target class.</value>
    public static string TargetClazzName
    {
        // Write-only: the value goes straight to Java and is not kept here.
        set
        {
            cls_GCMIntentService.CallStatic("setTargetClazz",value);            
        }
    }

    /// <summary>
    /// Gets the registration identifier. Similar with GCM token.
    /// </summary>
    /// <returns>The registration identifier.</returns>
    public static string GetRegistrationID()
    {
        // null until a registration succeeds in this process.
        return m_RegistrationID;
    }
    
    /// <summary>
    /// Gets the content of the massage.
    /// </summary>
    /// <returns>The message content.</returns>
    public static string GetMessageContent()
    {
        return m_MassageContent;
    }
    
    /// <summary>
    /// Gets or sets the identifier of the sender. Equals with project id.
    /// </summary>
    /// <value>The sender identifier.</value>
    public static string SenderId
    {
        set
        {
            m_SenderId = value;
            cls_GCMIntentService.CallStatic("setSenderId",m_SenderId);
        }
        get
        {
            return m_SenderId;
        }
    }
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="GCMReceiver"/> enable push.
    /// </summary>
    /// <value><c>true</c> if enable push; otherwise, <c>false</c>.</value>
    public static bool EnablePush
    {
        set
        {
            m_EnablePush = value;
            cls_GCMIntentService.CallStatic("setEnablePush",m_EnablePush);
        }
        get
        {
            return m_EnablePush;
        }
    }
}
