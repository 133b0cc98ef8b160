/*
 * Keeps static ad settings that the ad components share. The static constructor sets an 854×480
 * design size, which derives the screen coordinate scales. LoadSetting downloads a line-based text
 * for the app's bundle identifier and overwrites the fields. IsLoaded stays false while that
 * download is in flight. The defaults hold until a load succeeds.
 */
using UnityEngine;
using System.Collections;

namespace Lantevan.BannerAd
{
	
	public class FTAdGlobalSetting
	{
		/// <summary>
		/// RoutineLoadSetting appends the package name to this base address.
		/// </summary>
		public const string SettingUrl = "http://ads.example:8080/ads-server/ad?pname=";
		//第一行第一个开关
		private static bool isFeatureAdEnabled = true;
		//第一行第三个开关
		private static bool isGameBannerAdEnabled = true;

		//设计宽度
		private static int designWidth;
		//设计高度
		private static int designHeight;

		//专属广告
		private static string bannerAdUrl = null;

		//游戏中Banner广告位置
		private static float gameBannerX = 1.0f;

		private static float gameBannerY = 0;

		//qs
		private static string extraInfo = string.Empty;

		private static float adScale = 1.0f;
		private static float adOffsetX = 0f;
		private static float adOffsetY = 0f;

		// Chances, from 0 to 1, that an interstitial slot goes to AppLovin or to Chartboost.
		public static float InterstitialRate;
		public static float CBInterstitialRate;

		//通过\n,来分割参数，即一行行来处理
		private static char[] lineSeparator = new char[] { '\n' };

		//以分隔符如;来分割一行，如第一行别隔开后为0，1这些参数
		private static char[] fieldSeparator = new char[] { ';' };
		//以：来分割可以看到如maxshowcount:100,广告有100次显示机会
		private static char[] keyValueSeparator = new char[] { ':' };
		//设置是否已加载完成
		private static bool isLoaded = true;

		/// <summary>
		/// Going through the property setters also computes the coordinate scales. For example, an
		/// 854 design width on a 1708-pixel-wide screen gives XCoordinateScale 0.5.
		/// </summary>
		static FTAdGlobalSetting()
		{
			DesignWidth = 854;
			DesignHeight = 480;
		}

		/// <summary>
		/// Loads the setting.
		/// </summary>
		public static Coroutine LoadSetting()
		{
			// Returns the Coroutine so a caller can yield on it and wait until the settings are
			// applied.
			return FTTransportRunner.RunCoroutine(RoutineLoadSetting(FTBannerPlatformUtil.bundleIdentifier));
		}

		/// <summary>
		/// Gets the URL.
		/// </summary>
		/// <value>The URL.</value>
		public static string BannerAdUrl
		{
			get { return bannerAdUrl; }
		}

		public static float GameBannerX
		{
			get { return gameBannerX; }
		}

		public static float GameBannerY
		{
			get { return gameBannerY; }
		}

		public static float AdScale
		{
			get { return adScale; }
		}

		public static float AdOffsetX
		{
			get { return adOffsetX; }
		}

		public static float AdOffsetY
		{
			get { return adOffsetY; }
		}

		public static string ExtraInfo
		{
			get { return extraInfo; }
		}

		public static int DesignWidth
		{
			get { return designWidth; }
			set
			{
				designWidth = value;
				// The design-to-screen ratio is recomputed only when this setter runs. Screen size
				// changes made later do not update it.
				xCoordinateScale = value * 1.0f / Screen.width;
			}
		}

		public static bool IsPortrait
		{
			get
			{
				// Portrait means the design is narrower than it is tall. The default 854×480 gives
				// false.
				return DesignWidth < DesignHeight;
			}
		}

		public static int DesignHeight
		{
			get { return designHeight; }
			set
			{
				designHeight = value;
				yCoordinateScale = value * 1.0f / Screen.height;
			}
		}

		//Scale to coordinate
		private static float xCoordinateScale;
		private static float yCoordinateScale;

		public static float XCoordinateScale
		{
			get { return xCoordinateScale; }
		}

		public static float YCoordinateScale
		{
			get { return yCoordinateScale; }
		}
		
		private static IEnumerator RoutineLoadSetting(string packageName)
		{
			isLoaded = false;

			WWW www = new WWW(SettingUrl + packageName);
			yield return www;

			// On a download error, no setting is overwritten.
			if (www.error != null)
			{
				Debug.Log(www.error);
			}
			else
			{
				try
				{
					string text = www.text;
					// Blank lines are dropped, so the indexes below count non-empty lines. An
					// extra blank line does not shift them.
					string[] lines = text.Split(lineSeparator, System.StringSplitOptions.RemoveEmptyEntries);

					// The expected layout is: index 0 holds the switches, 2 the banner URL after a
					// colon, 3 X;Y, 4 the extra info, and 5 scale;offsetX;offsetY. Index 1 is not
					// read.
					ParseLine1(lines[0]);
					// Keeps the trimmed text after the first ':'.
					bannerAdUrl = lines[2].Split(keyValueSeparator, 2, System.StringSplitOptions.RemoveEmptyEntries)[1].Trim();
					gameBannerX = float.Parse(lines[3].Split(fieldSeparator, System.StringSplitOptions.RemoveEmptyEntries)[0]);
					gameBannerY = float.Parse(lines[3].Split(fieldSeparator, System.StringSplitOptions.RemoveEmptyEntries)[1]);
					extraInfo = lines[4].Trim();
					adScale = float.Parse(lines[5].Split(fieldSeparator, System.StringSplitOptions.RemoveEmptyEntries)[0]);
					adOffsetX = float.Parse(lines[5].Split(fieldSeparator, System.StringSplitOptions.RemoveEmptyEntries)[1]);
					adOffsetY = float.Parse(lines[5].Split(fieldSeparator, System.StringSplitOptions.RemoveEmptyEntries)[2]);
				}
				catch (System.Exception e)
				{
					// Values assigned before the failing line keep their new data, and later ones
					// keep their old data. For example, a missing sixth line throws after
					// extraInfo is already set.
					Debug.Log(e);
				}
			}

			// Reset on every path, including errors, so anything polling IsLoaded sees the load
			// finish.
			isLoaded = true;
		}

		private static void ParseLine1(string line)
		{
			// For "1;0;1", both switches become true. Any field other than "1" gives false. With
			// fewer than three fields, the game banner switch keeps its previous value.
			string[] fields = line.Split(fieldSeparator, System.StringSplitOptions.RemoveEmptyEntries);

			if (fields.Length > 0)
			{
				isFeatureAdEnabled = fields[0].Trim() == "1";
			}

			if (fields.Length > 2)
			{
				isGameBannerAdEnabled = fields[2].Trim() == "1";
			}
		}

		public static bool IsLoaded
		{
			get
			{
				return isLoaded;
			}
		}
	}
}
