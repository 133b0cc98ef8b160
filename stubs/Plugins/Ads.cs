// Stand-in for the ad SDKs AppLovin, Chartboost, Vungle and Tapjoy: nothing is loaded or shown, so no ad is ever ready.
using System;

public class AppLovin
{
	public static void SetSdkKey(string key)
	{
	}

	public static void InitializeSdk()
	{
	}

	public static void SetVerboseLoggingOn(string verboseLogging)
	{
	}

	public static void SetUnityAdListener(string gameObjectName)
	{
	}

	public static void PreloadInterstitial()
	{
	}

	public static bool HasPreloadedInterstitial()
	{
		return false;
	}

	public static void ShowInterstitial()
	{
	}

	public static void LoadRewardedInterstitial()
	{
	}

	public static bool IsIncentInterstitialReady()
	{
		return false;
	}

	public static void ShowRewardedInterstitial()
	{
	}
}

namespace Chartboost
{
	public class CBBinding
	{
		public static void init(string appId, string appSignature)
		{
		}

		public static void pause(bool paused)
		{
		}

		public static void destroy()
		{
		}

		public static bool hasCachedInterstitial(string location)
		{
			return false;
		}

		public static void showInterstitial(string location)
		{
		}
	}
}

public class VunglePlugin
{
	/// <summary>
	/// Nothing in this stub raises this event, since no ad plays; the Vungle plugin raises it when
	/// an Android ad ends.
	/// </summary>
	public static event Action onAndroidVungleAdEnd;

	public static bool isAdvertAvailable
	{
		get { return false; }
	}

	public static void Setup(string appId)
	{
	}

	public static void Pause()
	{
	}

	public static void Resume()
	{
	}

	public static void DisplayAdvert()
	{
	}
}

public class TapjoyPlugin
{
	public static void ShowOffers()
	{
	}

	public static void ActionComplete(string actionID)
	{
	}
}
