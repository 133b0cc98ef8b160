/*
 * Wraps the current Unity Android activity and a Java helper class for static C# use. The static
 * constructor runs on first use of any member. It registers Java listener proxies whose callbacks
 * are re-raised as the onActivityResult and onNewIntent events. Other members query the helper or
 * drive a wake lock that is created lazily and then cached.
 */
using System;
using UnityEngine;

public class AndroidSystem
{
    /// <summary>
    /// Subscribers receive the request code, the result code and the result intent, as raised
    /// through OnActivityResult.
    /// </summary>
    public static event Action<int, int, AndroidJavaObject> onActivityResult
    {
        add
        {
            m_event_onActivityResult += value;
        }
        remove
        {
            m_event_onActivityResult -= value;
        }
    }

    public static event Action<AndroidJavaObject> onNewIntent
    {
        add
        {
            m_event_onNewIntent += value;
        }
        remove
        {
            m_event_onNewIntent -= value;
        }
    }

    /// <summary>
    /// The action runs on the Android UI thread, not on Unity's main thread.
    /// </summary>
    public static void RunOnUiThread(Action run)
    {
        activity.Call("runOnUiThread", new AndroidJavaRunnable(run));
    }

    /// <summary>
    /// system_java is assigned first so the helper-backed members can use it. The UnityPlayer class
    /// handle is disposed after use, while the activity it returned is kept for the life of the
    /// app.
    /// </summary>
    static AndroidSystem()
    {
        system_java = new AndroidJavaClass("com.lantevan.unityandroidsystem.UnityAndroidSystem");

        using (AndroidJavaClass unityPlayer_java = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            m_cur_android_activity = unityPlayer_java.GetStatic<AndroidJavaObject>("currentActivity");

            m_cur_android_activity.Call("setActivityResultListener",
                new ActivityResultListener((int r, int rc, AndroidJavaObject intent) =>
                {
                    OnActivityResult(r, rc, intent);
                }));

            m_cur_android_activity.Call("setNewIntentListener", new AndroidNewIntentListener((intent) => { OnNewIntent(intent); }));
        }
    }

    public static AndroidJavaObject activity
    {
        get { return m_cur_android_activity; }
    }

    public static bool isInstalled(string package)
    {
        // Returns false when no helper class handle is held; the members below return 0 in that
        // case.
        if (system_java == null) return false;

        return system_java.CallStatic<bool>("isInstalled", package);
    }
    
    public static int osVersion
    {
        get 
        {
            if (system_java == null)
                return 0;

            return system_java.CallStatic<int>("osVersion");
        }
    }

    /// <summary>
    /// The kind of device as the Java helper reports it; 0 without the helper, as osVersion.
    /// </summary>
    public static int deviceType
    {
        get
        {
            if (system_java == null)
                return 0;

            return system_java.CallStatic<int>("deviceType");
        }
    }
    
    /// <summary>
    /// Obtains the PowerManager from the activity, creates a full wake lock tagged "My Lock" on
    /// first access, and reuses it on every later access.
    /// </summary>
    private static AndroidJavaObject m_wake_lock_java
    {
        get
        {
            if (m_wake_lock_java_ == null)
            {
                using (AndroidJavaObject pm = activity.Call<AndroidJavaObject>("getSystemService", activity.GetStatic<string>("POWER_SERVICE")))
                {
                    m_wake_lock_java_ = pm.Call<AndroidJavaObject>("newWakeLock", new AndroidJavaClass("android.os.PowerManager").GetStatic<int>("FULL_WAKE_LOCK"), "My Lock");
                }
            }

            return m_wake_lock_java_;
        }
    }

    public static void AquireScreenAwake()
    {
        m_wake_lock_java.Call("acquire");
    }

    /// <summary>
    /// The isHeld check makes a release without a held lock do nothing.
    /// </summary>
    public static void ReleaseScreenAwake()
    {
        if (m_wake_lock_java.Call<bool>("isHeld"))
        {
            m_wake_lock_java.Call("release");
        }
    }
    
    /// <summary>
    /// Starts a contact picker with request code 2, so its result comes back through
    /// onActivityResult with request 2.
    /// </summary>
    public static void TestStartActivityForResult()
    {

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = intentClass.GetStatic<AndroidJavaObject>("ACTION_PICK");

        AndroidJavaClass uriClass = new AndroidJavaClass("android.provider.ContactsContract$Contacts");
        AndroidJavaObject uriObject = uriClass.GetStatic<AndroidJavaObject>("CONTENT_URI");

        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", intentObject, uriObject);

        m_cur_android_activity.Call("startActivityForResult", intent, 2);
    }
    
    //INNER

    static void OnActivityResult(int request, int resultCode, AndroidJavaObject data)
    {
        // The null check covers the case where nothing has subscribed yet.
        if(m_event_onActivityResult != null)
            m_event_onActivityResult(request, resultCode, data);
    }

    static void OnNewIntent(AndroidJavaObject intent)
    {
        if (m_event_onNewIntent != null)
            m_event_onNewIntent(intent);
    }

    static event Action<int, int, AndroidJavaObject> m_event_onActivityResult;
    static event Action<AndroidJavaObject> m_event_onNewIntent;

    static AndroidJavaClass system_java;
    static AndroidJavaObject m_cur_android_activity;
    static AndroidJavaObject m_wake_lock_java_;
}

/// <summary>
/// The Java side calls into this proxy by method name, so onActivityResult must keep the name and
/// parameters of the Java interface method.
/// </summary>
public class ActivityResultListener : AndroidJavaProxy
{
    Action<int, int, AndroidJavaObject> m_callback;

    public ActivityResultListener(Action<int, int, AndroidJavaObject> callback)
        : base("com.lantevan.unityandroidsystem.UnityAndroidSystem$IOnActivityResultListener")
    {
        m_callback = callback;
    }

    void onActivityResult(int request, int resultCode, AndroidJavaObject data)
    {
        m_callback(request, resultCode, data);
    }

}

/// <summary>
/// Like ActivityResultListener, the Java side calls onNewIntent by name.
/// </summary>
public class AndroidNewIntentListener : AndroidJavaProxy
{
    Action<AndroidJavaObject> m_callback;

    public AndroidNewIntentListener(Action<AndroidJavaObject> callback)
        : base("com.lantevan.unityandroidsystem.UnityAndroidSystem$IOnNewIntent")
    {
        m_callback = callback;
    }

    void onNewIntent(AndroidJavaObject intent)
    {
        m_callback(intent);
    }
}
