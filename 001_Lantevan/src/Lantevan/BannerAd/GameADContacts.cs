using UnityEngine;

namespace Lantevan.BannerAd
{
	public static class GameADContacts
	{
		public const string BANNERAD_GAME_AD_VERSION_PREFERENCE = "bannerad_game_ad_version_preference";
		public const string BANNERAD_GAME_AD_VERSION = "bannerad_game_ad_version";
		public const string BANNERAD_GAME_AD_MARKETLINK = "bannerad_game_ad_marketlink";
		public const string BANNERAD_GAME_AD_ISCLICKED = "bannerad_game_ad_isclicked";
		public const string BANNERAD_GAME_AD_HTTPLINK = "bannerad_game_ad_httplink";
		public const string BANNERAD_GAME_AD_FULL_MARKETLINK = "bannerad_game_ad_full_marketlink";
		
		//LOCAL AD INFO
		public const string BANNERAD_LOCAL_AD_INFO_PREFERENCE = "bannerad_local_ad_info_preference";

		/// <summary>
		/// The SUFFIX SAVEPATH for portrait ad.
		/// </summary>
		public const string SUFFIX_SAVEPATH_PORTRAIT = "_PORTRAIT.jpg";
		
		/// <summary>
		/// The SUFFIX SAVEPATH for landscape ad.
		/// </summary>
		public const string SUFFIX_SAVEPATH_LANDSCAPE = "_LANDSCAPE.jpg";

		
		/// <summary>
		/// The default SUFFIX SAVEPATH for BANNERAD_SAVEPATH.If for  portrait, the SUFFIX_SAVEPATH_PORTRAIT is default
		/// </summary>
		public static string SUFFIX_SAVEPATH 
		{
			// This is read from the global setting on each access, so it follows orientation
			// changes.
			get
			{
				if(FTAdGlobalSetting.IsPortrait)
				{
					return SUFFIX_SAVEPATH_PORTRAIT;
				}
				else
				{
					return SUFFIX_SAVEPATH_LANDSCAPE;
				}
			}
		}

		/// <summary>
		/// No separator is inserted, so the cache folder needs its own trailing one. For example,
		/// "com.a.b" in portrait gives folder + "com.a.b_PORTRAIT.jpg". A null name gives folder +
		/// "_PORTRAIT.jpg".
		/// </summary>
		public static string GenerateSavePathBy(string pkgName, bool portrait)
		{
			string rootDir = GameAdCache.Path;
			string pkg = pkgName;
			string suffix = portrait ? SUFFIX_SAVEPATH_PORTRAIT : SUFFIX_SAVEPATH_LANDSCAPE;
			return rootDir + pkg + suffix;
		}
		
	}
}
