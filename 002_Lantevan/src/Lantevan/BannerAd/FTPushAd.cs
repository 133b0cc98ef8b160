/*
 * Static bridge to an Android Java class: reading or writing UserEnable calls its static getter or
 * setter, opening and disposing a JNI class handle each time.
 */
using UnityEngine;

namespace Lantevan.BannerAd
{
	public class FTPushAd
	{
		public static bool UserEnable
		{
			get
			{
                using (AndroidJavaClass jc = new AndroidJavaClass ("com.lantevan.bannerad.pushAd.PushAdUtil")) {
					return jc.CallStatic<bool>("isUserEnable");
				}
			}
			set
			{
				using (AndroidJavaClass jc = new AndroidJavaClass ("com.lantevan.bannerad.pushAd.PushAdUtil")) {
					jc.CallStatic("setUserEnableResult",value);
				}
			}
		}
	}
}
