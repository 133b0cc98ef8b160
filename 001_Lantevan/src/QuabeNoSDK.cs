using UnityEngine;
using System;
using System.Collections.Generic;

public class QuabeNoAndroid
{

		private static void RunOnUiThread (Action action)
		{
			AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unityPlayer.GetStatic <AndroidJavaObject> ("currentActivity");
			currentActivity.Call ("runOnUiThread", new AndroidJavaRunnable (action));
			unityPlayer.Dispose ();
			currentActivity.Dispose ();
		}

		public static void Setup (string gameId, string gameKey,string version)
		{
			RunOnUiThread (() => {
					AndroidJavaClass quabeNoSdk = new AndroidJavaClass ("com.lantevan.unity.quabenosdk.QuabeNoSDK");
					quabeNoSdk.CallStatic ("setup", gameId, gameKey, version);
					quabeNoSdk.Dispose ();
				}
			);
		}

		public static void ShowAchievement (Dictionary<string,string> param,string transactionId, Action success, Action<int, string> error)
		{
			AndroidJavaObject jsObj = new AndroidJavaObject ("org.json.JSONObject");
			foreach (string key in param.Keys) {
				jsObj.Call<AndroidJavaObject> ("put", new object[] {key,param [key] });
			}
			AndroidJavaClass quabeNoSdk = new AndroidJavaClass ("com.lantevan.unity.quabenosdk.QuabeNoSDK");
			quabeNoSdk.CallStatic ("showAchievement", jsObj, transactionId, new AdInfoInterface (success, error));
			quabeNoSdk.Dispose ();
		}

		public static void BoxShow (string productId, Action error = null)
		{
			RunOnUiThread (() => {
					AndroidJavaClass quabeNoSdk = new AndroidJavaClass ("com.lantevan.unity.quabenosdk.QuabeNoSDK");
					quabeNoSdk.CallStatic ("boxShow", productId, new AndroidJavaRunnable (() => {
						if (error != null) {
							error ();
						}
					}));
					quabeNoSdk.Dispose ();
				}
			);
		}

		public static void Destroy ()
		{
			AndroidJavaClass quabeNoSdk = new AndroidJavaClass ("com.lantevan.unity.quabenosdk.QuabeNoSDK");
			quabeNoSdk.CallStatic ("destroy");
			quabeNoSdk.Dispose ();
		}


		
		public class AdInfoInterface : AndroidJavaProxy
		{

			Action onSuccessed1;
			Action<int, string> onError1;

			public AdInfoInterface (Action success, Action<int, string> error) : base("cn.com.quabeno.interfaces.ADInfoInterface")
			{

				onSuccessed1 = success;
				onError1 = error;
			}
			
			void onSuccessed ()
			{
				if (onSuccessed1 != null) {
					onSuccessed1 ();
				}
			}
			
			void onError (int type, string message)
			{
				if (onError1 != null) {
					onError1 (type, message);
				}
			}
		}
}


public class QuabeNoSDK
{

		public static void Setup (string gameId, string gameKey, string version)
		{
			#if UNITY_ANDROID
			QuabeNoAndroid.Setup (gameId, gameKey, version);
			#endif
		}

		public static void ShowAchievement (Dictionary<string,string> achievementInfo, string transactionId, Action success, Action<int, string> error)
		{
			#if UNITY_ANDROID
			QuabeNoAndroid.ShowAchievement (achievementInfo, transactionId, success, error); 
			#endif

		}

		public static void BoxShow (string productId, Action error)
		{
			#if UNITY_ANDROID
			QuabeNoAndroid.BoxShow (productId, error);
			#endif
		}

		public static void Destroy ()
		{
			#if UNITY_ANDROID
			QuabeNoAndroid.Destroy ();
			#endif
		}
}
