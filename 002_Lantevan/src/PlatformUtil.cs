/*
 * Reads the Android activity's package name and the default locale's country code once, in the
 * static constructor, through Unity's Java bridge. It exposes them, with the Unity system
 * language, as read-only properties.
 */
using UnityEngine;


public static class PlatformUtil
{
    private static string _packageName;
    /// <summary>
    /// The constructor's locale lookup replaces this value.
    /// </summary>
    private static string _country = "unknown";

	static PlatformUtil(){        
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				_packageName = jo.Call<string>("getPackageName");  
			}
		}		
			
		using(AndroidJavaClass jc = new AndroidJavaClass("java.util.Locale"))
		{
			using(AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getDefault"))
			{
				_country  = jo.Call<string>("getCountry");
			}
		}
	}

    public static bool isInstalled(string appName)
    {
        return false;
    }

	public static string PackageName{
		get{
			return _packageName;
		}
	}

	public static string Country{
		get{
			return _country;
		}
	}

	public static string Language{
		get{
			return Application.systemLanguage.ToString();
		}
	}
}
