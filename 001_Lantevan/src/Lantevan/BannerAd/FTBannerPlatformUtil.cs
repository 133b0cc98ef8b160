/*
 * Supplies device details for the ad request: the app's package name and the default locale's
 * country are read once through Android JNI in the static constructor, on first use of the class,
 * with null replaced by an empty string. Language is the name of Unity's system language enum
 * value, such as English, and install checks go to AndroidSystem.
 */
using UnityEngine;

namespace Lantevan.BannerAd
{
	public static class FTBannerPlatformUtil
	{
		private static string _packageName = string.Empty;

		private static string _country = "US";

		static FTBannerPlatformUtil()
		{
			using (AndroidJavaClass java = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = java.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					_packageName = activity.Call<string>("getPackageName");
					if(null == _packageName)
					{
						_packageName = string.Empty;
					}
				}
			}
			using (AndroidJavaClass java = new AndroidJavaClass("java.util.Locale"))
			{
				using (AndroidJavaObject locale = java.CallStatic<AndroidJavaObject>("getDefault"))
				{
					_country = locale.Call<string>("getCountry");
					if(null == _country)
					{
						_country = string.Empty;
					}
				}
			}
						
		}
	
		public static string bundleIdentifier
		{
			get
			{
				return _packageName; 
			}
		}

		public static string storeISO
		{
			get
			{
				return _country;
			}
		}
		
		public static string language 
		{
			get
			{
				return Application.systemLanguage.ToString();
			}
		}
		
		public static bool isInstalled(string packageName)
		{
			return AndroidSystem.isInstalled(packageName);
		}


	
	}
}
