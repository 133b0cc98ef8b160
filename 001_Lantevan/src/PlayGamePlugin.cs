/*
 * Bridges Unity to a Java Play Games plugin. Setup creates the static plugin class handle and
 * gives it a CallBack proxy, whose listeners forward Java connection events to three static
 * multicast dispatchers that the public events add to and remove from. A non-null pluginClass
 * marks setup, and the other members check it through CheckIfSetup, either logging and returning a
 * default or throwing. Status and player properties fetch a client object on each read and dispose
 * it afterwards.
 */
using UnityEngine;
using System;

public class PlayGamePlugin 
{
    /// <summary>
    /// Null until Setup runs; both Setup's repeat guard and CheckIfSetup test it, and only Setup
    /// assigns it, so setup happens once per run.
    /// </summary>
    private static AndroidJavaClass pluginClass=null;

    /// <summary>
    /// Backing delegates for the three events; each stays null until a handler is added, which is
    /// why every invocation first tests for null.
    /// </summary>
    private static Action onConnectedDispatcher;
    private static Action onDisconnectedDispatcher;
    private static Action onConnectionFailedDispatcher;
    /// <summary>
    /// Occurs when on connected.
    /// </summary>
    public static event Action onConnected
    {
        add
        {
            onConnectedDispatcher += value;
        }
        remove
        {
            onConnectedDispatcher -= value;
        }
    }
    /// <summary>
    /// Occurs when on disconnected.
    /// </summary>
    public static event Action onDisconnected
    {
        add
        {
            onDisconnectedDispatcher += value;
        }
        remove
        {
            onDisconnectedDispatcher -= value;
        }
    }

    public static event Action onConnectionFailed
    {
        add
        {
            onConnectionFailedDispatcher += value;
        }
        remove
        {
            onConnectionFailedDispatcher -= value;
        }
    }
    /// <summary>
    /// Setup PlayGamePlugin
    /// </summary>
    public static void Setup()
    {
        // A second call logs an error and returns, leaving the first proxy and its handlers in
        // place.
        if(pluginClass!=null)
        {
            Debug.LogError("PlayGame has been setup!");
            return;
        }

        pluginClass = new AndroidJavaClass("com.lantevan.unityandroidplaygameservices.PlayGameUnityPlugin");
        CallBack callback=new CallBack();
        // The lambdas read the dispatcher fields when they fire, not when they are built, so
        // handlers added after Setup still receive events.
        callback.SetConnectedListener(delegate() {
            if(onConnectedDispatcher!=null)
            {
                onConnectedDispatcher();
            }
        });
        callback.SetDisconnectedListener(delegate() {
            if(onDisconnectedDispatcher!=null)
            {
                onDisconnectedDispatcher();
            }
        });
        callback.SetConnectionFailedListener(delegate() {
            if(onConnectionFailedDispatcher!=null)
            {
                onConnectionFailedDispatcher();
            }
        });
        
        // The proxy is handed over before setup is called on the Java class.
        pluginClass.CallStatic("setListener", callback);
        pluginClass.CallStatic("setup");
    }

    /// <summary>
    /// Logs an error and returns false when Setup has not run; each caller decides whether that
    /// becomes a default value or an exception.
    /// </summary>
    private static bool CheckIfSetup()
    {
        if(pluginClass==null)
        {
            Debug.LogError("PlayGame does not setup");
            return false;
        }


        return true;
    }

    public static void Login()
    {
        if(!CheckIfSetup())
        {
            return;
        }
        
        pluginClass.CallStatic("login");
    }

    public static void Logout()
    {
        if(!CheckIfSetup())
        {
            return;
        }

        pluginClass.CallStatic("logout");
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="PlayGamePlugin"/> is connected.
    /// </summary>
    /// <value><c>true</c> if is connected; otherwise, <c>false</c>.</value>
    public static bool IsConnected
    {
        get
        {
            if(!CheckIfSetup())
            {
                return false;
            }

            // The client object is fetched anew on each read and disposed by the using block once
            // the boolean has been returned.
            using (AndroidJavaObject googleClient=pluginClass.CallStatic<AndroidJavaObject>("getClient"))
            {
                return googleClient.Call<bool>("isConnected");
            }


        }
    }

    public static bool IsConnecting
    {
        get
        {
            if(!CheckIfSetup())
            {
                return false;
            }

            using (AndroidJavaObject googleClient=pluginClass.CallStatic<AndroidJavaObject>("getClient"))
            {
                return googleClient.Call<bool>("isConnecting");
            }
        }
    }

    public static string AccountName
    {
        get
        {
            if (!CheckIfSetup())
            {
                // Unlike UserID, a missing setup yields an empty string here rather than an
                // exception.
                return string.Empty;
            }

            using (AndroidJavaObject googleClient = pluginClass.CallStatic<AndroidJavaObject>("getClient"))
            {
                return googleClient.Call<string>("getCurrentAccountName");
            }
        }
    }

    public static string UserID
    {
        get
        {
            if (!CheckIfSetup())
            {
                // Throws rather than returning a default when Setup has not run.
                throw new Exception("PlayGame doest not setup!");
            }
            
            using (AndroidJavaObject googleClient = pluginClass.CallStatic<AndroidJavaObject>("getClient"))
            {
                return googleClient.Call<string>("getCurrentPlayerId");
            }

        }
    }

    public static AndroidJavaObject User
    {
        get
        {
            if (!CheckIfSetup())
            {
                // UserName, both image URI properties and both UserHas flags all go through User,
                // so they throw this same exception before setup.
                throw new Exception("PlayGame doest not setup!");
            }
            
            // Only the client is disposed here; the returned player object belongs to the caller,
            // and the properties below release it with their own using blocks.
            using (AndroidJavaObject googleClient = pluginClass.CallStatic<AndroidJavaObject>("getClient"))
            {
                return googleClient.Call<AndroidJavaObject>("getCurrentPlayer");
            }

        }
    }

    public static string UserName
    {
        get
        {
            using (AndroidJavaObject user = User)
            {
                return user.Call<string>("getDisplayName");
            }
        }
    }

    public static string UserIconImageUri
    {
        get
        {
            // Reading the flag fetches the player once, and the path lookup below fetches it
            // again, so one read can make up to two getCurrentPlayer calls.
            if (!UserHasIconImage)
            {
                return string.Empty;
            }

            using (AndroidJavaObject user = User)
            {
                try
                {
                    using (AndroidJavaObject uri = user.Call<AndroidJavaObject>("getIconImageUri"))
                    {
                        // Returns only the path component of the Android Uri, so the scheme and
                        // host are dropped; any exception from the Java call is logged and turned
                        // into an empty string.
                        return uri.Call<string>("getPath");
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    return string.Empty;
                }

            }
        }
    }

    public static string UserHiResImageUri
    {
        get
        {
            if (!UserHasHiResImage)
            {
                return string.Empty;
            }

            using (AndroidJavaObject user = User)
            {
                try
                {
                    using (AndroidJavaObject uri = user.Call<AndroidJavaObject>("getHiResImageUri"))
                    {
                        return uri.Call<string>("getPath");
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    return string.Empty;
                }
            }
        }
    }

    public static bool UserHasIconImage
    {
        get
        {
            using (AndroidJavaObject user = User)
            {
                return user.Call<bool>("hasIconImage");
            }
        }
    }

    public static bool UserHasHiResImage
    {
        get
        {
            using (AndroidJavaObject user = User)
            {
                return user.Call<bool>("hasHiResImage");
            }
        }
    }

    /// <summary>
    /// Listener proxy for the Java side; Java invokes onConnected, onDisconnected and
    /// onConnectionFailed by name, and each runs its stored Action if one was set.
    /// </summary>
    public class CallBack : AndroidJavaProxy
    {
        private Action connectedCallback = null;
        private Action disconnectedCallback = null;
        private Action connectionFailedCallback = null;
        public CallBack()
            : base("com.lantevan.unityandroidplaygameservices.PlayGameUnityPlugin$CallBack")
        {
        }

        /// <summary>
        /// Each setter replaces, rather than adds to, the stored Action; Setup sets each one once.
        /// </summary>
        public void SetConnectedListener(Action callback)
        {
            connectedCallback = callback;
        }

        public void SetDisconnectedListener(Action callback)
        {
            disconnectedCallback = callback;
        }

        public void SetConnectionFailedListener(Action callback)
        {
            connectionFailedCallback = callback;
        }

        void onConnected()
        {
            if (connectedCallback != null)
            {
                connectedCallback();
            }
        }

        void onDisconnected()
        {
            if (disconnectedCallback != null)
            {
                disconnectedCallback();
            }
        }



        void onConnectionFailed()
        {
            if (connectionFailedCallback != null)
            {
                connectionFailedCallback();
            }
        }
    }
}
