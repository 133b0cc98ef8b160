/*
 * Declares integer click flags 0, 1 and 2, named for no click, banner-only and feature-only
 * clicks, plus static submit methods that each take a version number.
 */
namespace Lantevan.BannerAd
{
	/// <summary>
	/// Banner analysis util.
	/// </summary>
	public class BannerAnalysisUtil
	{
		
		public const int FLAG_NOT_CLICK  = 0;
		
		public const int FLAG_ONLY_CLICK_BANNER  = 1;
		
		public const int FLAG_ONLY_CLICK_FEATURE = 2;

		public BannerAnalysisUtil ()
		{
		}

		public static void SubmitClickBanner(string versionNumber)
		{
		}
		
		public static void SubmitClickFeature(string versionNumber)
		{
		}
		
		public static void SubmitClickMore(string versionNumber)
		{
		}
		
		public static void SubmitClick(string versionNumber, int clickFlag)
		{
		}
	}
}
