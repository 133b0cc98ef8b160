/*
 * Forwards notification calls from Unity to a static Java class over JNI: StartNotification passes
 * its strings, the long time and a class handle built from activityName to showNotification, and
 * Cancel calls cancelNotification.
 */
using UnityEngine;

public class AndroidPushNotification  
{
				
		public static void StartNotification (string content, string title, string info,string message, long time,string activityName)
		{
			using (AndroidJavaClass pSender = new AndroidJavaClass("com.lantevan.unityplugin.pushnotification.PushNotification"))
			{
				AndroidJavaClass act=new AndroidJavaClass(activityName);
				pSender.CallStatic ("showNotification",content,title, info,message ,time,act);
			}
		}
									
		public static void Cancel ()
		{
			using (AndroidJavaClass pSender = new AndroidJavaClass("com.lantevan.unityplugin.pushnotification.PushNotification"))
			{
				pSender.CallStatic ("cancelNotification");
			}
		}
}
