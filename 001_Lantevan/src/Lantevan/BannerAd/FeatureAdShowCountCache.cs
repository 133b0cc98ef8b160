/*
 * Keeps a per-package show counter in PlayerPrefs under the prefix plus the package name, reading
 * 0 when none is stored; the loader stops choosing a featured ad once its count reaches 5.
 */
using UnityEngine;

namespace Lantevan.BannerAd
{
	public static class FeatureAdShowCountCache
	{
		private static string PREFIX = "FTFeatureAdShowCount_";
		public static int GetShowCount(string packageName)
		{
			return PlayerPrefs.GetInt(PREFIX + packageName, 0);
		}
		
		public static void AddShowCount(string packageName)
		{
			PlayerPrefs.SetInt(PREFIX + packageName, GetShowCount(packageName)+1);
		}
		
		public static void SetShowCount(string packageName, int count)
		{
			PlayerPrefs.SetInt(PREFIX + packageName, count);
		}
	}
}
