/*
 * Opens the Android market page for a given package name, or for the value of
 * FTBannerPlatformUtil.bundleIdentifier.
 */
using UnityEngine;

namespace Lantevan.BannerAd
{
	public static class BannerUtil
	{
		public static void toMarket(string pPackageName)
		{
			Application.OpenURL("http://market.android.com/details?id="+pPackageName);
		}

		public static void ToRate()
		{
			Application.OpenURL("http://market.android.com/details?id="+FTBannerPlatformUtil.bundleIdentifier);
		}
	}


}
