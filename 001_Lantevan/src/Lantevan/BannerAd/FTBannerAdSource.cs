using UnityEngine;
using System.Collections.Generic;

namespace Lantevan.BannerAd
{
	/// <summary>
	/// Static store shared by the whole app; its contents last as long as the app runs.
	/// </summary>
	public static class FTBannerAdSource
	{
		//横幅广告，即直接推送的广告
		private static List<BannerAdSource> bannerAds = new List<BannerAdSource>();
		//特点广告资源
		private static FeatureADSource featureAd;

		/// <summary>
		/// 点击后跳到下载的广告
		/// </summary>
		/// <value>The feature ad.</value>
		public static FeatureADSource FeatureAd
		{
			get { return featureAd; }
		}

		/// <summary>
		/// 设置特点广告资源data
		/// </summary>
		/// <param name="adTex"></param>
		/// <param name="clickLink"></param>
		/// <param name="localImagePath"></param>
		/// <param name="packageName"></param>
		public static void SetFeatureAd(Texture2D adTex, string clickLink, string localImagePath, string packageName)
		{
			// Each call replaces the previous feature ad. A GameAdShow that already holds a
			// texture keeps the old values.
			featureAd = new FeatureADSource(adTex, clickLink, localImagePath, packageName);
		}

		public static void AddBannerAds(BannerAdSource source)
		{
			// No duplicate check, so adding the same source twice lists it twice.
			bannerAds.Add(source);
		}

		/// <summary>
		/// 滚动广告
		/// </summary>
		/// <value>The banner ads.</value>
		public static List<BannerAdSource> BannerAds
		{
			// Returns the live list, so callers can change it.
			get { return bannerAds; }
		}
	}
}
