/*
 * Fetches a list of game banner ads from a server and loads their feature images, from a local
 * cache file when one exists or else over HTTP. FTTransportRunner is a persistent singleton
 * MonoBehaviour that lends StartCoroutine to the static FTGameAdLoader. StartLoad builds a
 * BannerAdRemote from device details and runs RoutineLoad, which drops ads for packages already
 * installed, loads one featured ad first, then loads images for each remaining ad that has both
 * feature links. The static _isDone flag is cleared when a load starts and set again when it ends,
 * fails, or the optional timeout elapses; CheckLoaderStatusDone exposes it for polling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

using Lantevan.Transport;
using Lantevan.BannerAd;

public class FTTransportRunner : MonoBehaviour {

	private static  FTTransportRunner program;
	
	/// <summary>
	/// The first instance claims the static slot and survives scene loads; any later instance
	/// removes its whole GameObject, so one runner hosts the coroutines.
	/// </summary>
	void Awake () {
		
		if (program == null) {
			
			program = this;
			
			DontDestroyOnLoad(gameObject);
			
		} else {
			
			if (this != program) 
				Destroy (this.gameObject);
		}
	}
	
	void OnDestroy () {
		
		program = null;
	}

	/// <summary>
	/// Finds a runner already in the scene or creates a GameObject holding a new one, so
	/// RunCoroutine works before any runner was placed; it returns true in every case.
	/// </summary>
	public static bool CheckInstance()
	{
		if(null == program)
		{
			program = FindObjectOfType(typeof(FTTransportRunner)) as FTTransportRunner;
		}
		if(null == program)
		{
	 		GameObject go = new GameObject("FTTransportRunner");
			program = go.AddComponent(typeof(FTTransportRunner)) as FTTransportRunner;
		}
		return true;
	}

	public static Coroutine RunCoroutine(IEnumerator enumerator)
	{
		CheckInstance();
		return program.StartCoroutine(enumerator);
	}
}



public static class FTGameAdLoader
{
	private static void Log(string msg)
	{
	}


	private static bool _isDone = true;


	private static bool isDelayDone =  false;
	
	public static Coroutine StartLoad(BannerAdRemote remote)
	{
		_isDone = false;
		return FTTransportRunner.RunCoroutine(RoutineLoad(remote));
	}

	/// <summary>
	/// With loadtime 3, CheckLoaderStatusDone turns true after 3 seconds even if RoutineLoad is
	/// still waiting on the server.
	/// </summary>
	private static IEnumerator RoutineMarkDoneDelay(int loadtime)
	{
		//prevention function Dead circle
		yield return new WaitForSeconds(loadtime);
		_isDone = true;
	}

	public static Coroutine StartLoad(int loadtime=0)
	{
		if(loadtime>0)
		{
			FTTransportRunner.RunCoroutine(RoutineMarkDoneDelay(loadtime));
		}
		BannerAdRemote remote = null;
		try
		{
			string bundleIdentifier = FTBannerPlatformUtil.bundleIdentifier;

			string storeISO = FTBannerPlatformUtil.storeISO;

			string language = FTBannerPlatformUtil.language;
			int deviceType = 0;

			deviceType =  AndroidSystem.deviceType; 
		
			string uid = string.Empty;
			string sid = string.Empty;


			remote = BannerAdRemote.Create(bundleIdentifier, storeISO, language, string.Empty,uid, deviceType);
		}
		catch(Exception ex)
		{
			Debug.LogException(ex);
			return null;
		}
		return StartLoad(remote);
	}

	public static bool CheckLoaderStatusDone
	{
		get
		{
			return _isDone;
		}
	}
	
	private static IEnumerator RoutineLoad(BannerAdRemote remote)
	{
		Log("Start Load Ad from server");
		_isDone = false;

		AdsPackage packge = null;
		yield return AdsTransport.StartGetGameBannerAds(remote);
		packge = AdsTransport.ad;

		if(packge==null)
		{
			Debug.LogError("can't get adInfo from server");
			_isDone = true;
			yield break;
		}
		Log("Get AdInfo From Server Success");

		
		List<GameAdBanner> adList;
		adList = FilterGameAdListIfInstalled(packge.ads);
		// Yielding the returned Coroutine waits for the featured download; when no ad qualifies,
		// DownLoadFeatureAd returns null and this only waits one frame. The featured ad is visited
		// again in the next loop, where its image is read from disk if the first download was
		// saved.
		yield return DownLoadFeatureAd(adList);

		yield return FTTransportRunner.RunCoroutine(RoutineLoadBannerAd(adList));
		_isDone = true;
	}

	private static List<GameAdBanner> FilterGameAdListIfInstalled(List<GameAdBanner> infoList)
	{
		List<GameAdBanner> newList = new List<GameAdBanner>();
		foreach(GameAdBanner banner in infoList)
		{
			if(!FTBannerPlatformUtil.isInstalled(banner.packageName))
			{
				newList.Add(banner);
			}
		}
		return newList;
	}

	private static IEnumerator RoutineLoadBannerAd(List<GameAdBanner> infoList)
	{
		foreach(GameAdBanner info in infoList)
		{
			Log("Start Download Fullscreen Ad:" + info.packageName);
			if(string.IsNullOrEmpty(info.featureSLink)||string.IsNullOrEmpty(info.featureHLink))
			{
				Log(info.packageName + " do not have fullscreenlink");
				continue;
			}
			
			yield return FTTransportRunner.RunCoroutine(LoadImagesFromServerOrCache(info));

		}
	}

	/// <summary>
	/// Returns the first ad with both feature links whose stored show count is under 5; with counts
	/// 5 then 2 it picks the second, and it returns null if every ad is at 5 or more or lacks a
	/// link.
	/// </summary>
	private static GameAdBanner GetFeatureAdForDownload(List<GameAdBanner> list)
	{
		foreach(GameAdBanner n in list)
		{
			if(string.IsNullOrEmpty(n.featureHLink) 
			   ||string.IsNullOrEmpty(n.featureSLink))
			{
				continue;
			}
			int count = FeatureAdShowCountCache.GetShowCount(n.packageName);
			if(count < 5)
			{
				return n;
			}
		}
		return null;
	}

	private static Coroutine DownLoadFeatureAd(List<GameAdBanner> list)
	{
		GameAdBanner nextBanner = GetFeatureAdForDownload(list);
		if(nextBanner!=null)
		{
			Log("Get Current Featured Ad info:" + nextBanner.packageName);
			return FTTransportRunner.RunCoroutine(LoadImagesFromServerOrCache(nextBanner));
		}
		Log("No Current Feature ad");
		return null;
	}
	
	private static IEnumerator LoadImagesFromServerOrCache(GameAdBanner info)
	{
		Log("Start download Image from server");
		string cacheFolderDir = GameAdCache.Path;
		bool ISPORTRAIT = FTAdGlobalSetting.IsPortrait;
	
		// The package name becomes part of a file name, so a name with characters invalid in file
		// names is skipped before any path is built.
		if(info.packageName != null && info.packageName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
		{
			Log("Invalid package name for image file:" + info.packageName);
			yield break;
		}
		string path = GameADContacts.GenerateSavePathBy(info.packageName, ISPORTRAIT);
		bool exists = false;
		try {
			if (File.Exists(path)) {
				Log("Image has existed in disk,no need to download");
				exists = true;
			}
		} catch (Exception exception) {
			Debug.LogError(exception.StackTrace);
			yield break;
		}
		
		

		if(exists)
		{
			WWW www = new WWW("file://" + path);
			yield return www;
			if(www.error!=null)
			{
				Log(www.error);
			}
			else
			{
				FTBannerAdSource.SetFeatureAd(www.texture, info.marketLink ,info.httpLink, info.packageName);
			}
			yield break;
		}

		// Portrait uses featureSLink and landscape featureHLink, matching the _PORTRAIT or
		// _LANDSCAPE suffix of the cache path built above.
		string url = ISPORTRAIT ? info.featureSLink : info.featureHLink;
		WWW download  = new WWW(url);
		while(!download.isDone)
		{
			yield return 0;
		}
		
		if(download.error!=null)
		{
			Log(download.error);
			Log("Can't download image from:" + url);
		}
		else
		{
			try {
				FTBannerAdSource.SetFeatureAd(download.texture, info.marketLink ,info.httpLink, info.packageName);
				File.WriteAllBytes(path, download.bytes);
			} catch (Exception exception) {
				Debug.LogError(exception.StackTrace);
				yield break;
			}
			
		}
		
	}
	
}
