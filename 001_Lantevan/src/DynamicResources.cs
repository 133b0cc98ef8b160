/*
 * Keeps the game's downloadable asset bundles in step with a list from the server.
 * CheckAssetVersion reads the locally stored version and asks DRNetwork for the changes since that
 * version. It keeps the returned map in remoteBeans, and IsNeedUpdate, DownloadMb and
 * StartDownload all read that map, so the check must finish first. Downloading runs as a coroutine
 * that takes one entry at a time: keys starting with "-" delete a local bundle, and the rest are
 * fetched and saved, with progress reported as accumulated sizes. A failed check or a failed
 * download opens a WarningDialog whose OK retries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.common;
using UnityEngine;

public class DynamicResources
{
	/// <summary>
	/// Filled from storage at the start of each check and sent to the server; reset to
	/// MinimumAssetVersion when a download pass begins.
	/// </summary>
	private static int assetVersion = 0;
	
	/// <summary>
	/// Maps an entry key to its bundle, where keys starting with "-" mark bundles to delete; each
	/// successful version check replaces the whole map.
	/// </summary>
	private static Dictionary<string, AssetBean> remoteBeans = new Dictionary<string, AssetBean> ();
	private static int minimumAssetVersion;
	
	public static int MinimumAssetVersion{
		get{
			return minimumAssetVersion;
		}
		set{
			minimumAssetVersion = value;
		}
	}

	/// <summary>
	/// Persists MinimumAssetVersion, not the version read during the check.
	/// </summary>
	public static void SaveAssetVersion(){
		StorageManager.SaveAssetsVersion (MinimumAssetVersion);
	}

	public static string GetCarAssetBundleNameWithVersion(int carId, int version){
		// For example, carId 12 and version 3 give "CarPkg_12_3.unity3d".
		return "CarPkg_" + carId+ "_"+version +".unity3d";
	}

	public static string GetCarAssetBundleName(int carId){
		return "CarPkg_" + carId + ".unity3d";
	}

	private static string GetFileNameFromURL(string url){
		// Returns the text after the last '/': "a/b/c.unity3d" gives idx 3 and Substring(4, 9),
		// which is "c.unity3d"; with no slash idx is -1 and the whole string comes back.
		int idx = url.LastIndexOf ('/');
		return url.Substring (idx + 1, url.Length - idx - 1);
	}

	/// <summary>
	/// 检查默认的Assets中是否需要更新？更新没有全部成功，也返回true。
	/// </summary>
	/// <value><c>true</c> if need update; otherwise, <c>false</c>.</value>
	public static bool IsNeedUpdate {
		get {
			// True while any entry, deletions included, remains in the map from the last check.
			return remoteBeans.Count > 0;
		}
	}

	private static void ShowCheckVersionFailedDialog(Action callback){
		Action onSure = callback;
		WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
		WarningDialogSetting setting = new WarningDialogSetting();
		setting.showOneOption = true;
		setting.warningStr = StringConfig.GetString ("DialogCheckVersionFailed");
		// OK reruns the whole version check with the same callback, and the dialog offers no other
		// choice.
		setting.onOkClick = ()=>{
			CheckAssetVersion(onSure);
		};
		dialog.Setup (setting);
		dialog.Show ();
	}

	static bool CheckWifiAndDownload(System.Action<string, int> onOneDownload, 
									 System.Action onDownloadCompleted, 
									 System.Action<float> onDownloadProgress){
		// On mobile data the user must confirm first: OK starts the download and No quits; a false
		// return means the start is waiting on that dialog.
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
			WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
			WarningDialogSetting setting = new WarningDialogSetting();
			setting.warningStr = StringConfig.GetString ("DialogUpdageAssets");
			setting.onOkClick = ()=>{
				StartDownLoadAssets(onOneDownload, onDownloadCompleted, onDownloadProgress);
			};
			setting.onNoClick = ()=>{
				Application.Quit();
			};
			dialog.Setup (setting);
			dialog.Show ();
			return false;
		} else {
			StartDownLoadAssets (onOneDownload, onDownloadCompleted, onDownloadProgress);
			return true;
		}
	}

	/// <summary>
	/// 如果需要更新，可以根据结果开始下载。Start download.
	/// </summary>
	/// <param name="onOneDownload">On one download.</param>
	/// <param name="onDownloadCompleted">On download completed.</param>
	/// <param name="onDownloadProgress">On download progress.</param>
	public static void StartDownload(System.Action<string, int> onOneDownload,
	                                 System.Action<float> onDownloadProgress,
	                                 System.Action onDownloadCompleted){
		// With nothing to change, completion fires at once and no prompt is shown.
		if(remoteBeans.Count > 0){
			CheckWifiAndDownload(onOneDownload, onDownloadCompleted, onDownloadProgress);
		}
		else{
			onDownloadCompleted();
		}
	}

	/// <summary>
	/// 检查资源版本。
	/// </summary>
	public static Coroutine CheckAssetVersion (Action callback) {
		return MainThreadRunner.RunCoroutine (RoutineCheckAssetVersion(callback));
	}

	static IEnumerator RoutineCheckAssetVersion (Action callback) {

		yield return StorageManager.LoadAssetsVersion (version=>{
			assetVersion = version;
		});
		bool checkOver = false;
		
		// The callback is reached only through checkOver, and only a non-null reply sets it; a
		// null reply leaves the loop below waiting and opens the retry dialog.
		DRNetwork.CheckResourcesVersion (assetVersion, assetVersionInfo=>{
			if (assetVersionInfo == null) {
				Debug.LogError ("AssetVersionInfo is null!");
				ShowCheckVersionFailedDialog(callback);
			} else {
				remoteBeans = assetVersionInfo.AssetMap;
				checkOver = true;
			}
		});
		
		while (!checkOver) yield return 0;
		callback ();
	}

	/// <summary>
	/// 返回总共需要下载的大小，以MB为单位。
	/// </summary>
	/// <value>The download mb.</value>
	public static int DownloadMb {
		get {
			int totalSize = 0;
			// Sums the Size of every entry, including those only marked for deletion.
			foreach (var key in remoteBeans.Keys) {
				AssetBean bean = remoteBeans[key];
				totalSize += bean.Size;
			}
			return totalSize;
		}
	}

	/// <summary>
	/// 开始下载文件
	/// </summary>
	static void StartDownLoadAssets(System.Action<string, int> onOneDownload, 
	                                System.Action onDownloadCompleted, 
	                                System.Action<float> onDownloadProgress) {
		MainThreadRunner.RunCoroutine (RoutineDownLoadAssets(onOneDownload, onDownloadCompleted, onDownloadProgress));
	}

	static void ShowDialogDownloadFailed(string changeType, AssetBean currentBean, System.Action successCallBack, System.Action<float> onProgress){
		string type = changeType;
		AssetBean bean = currentBean;
		System.Action success = successCallBack;
		System.Action<float> progress = onProgress;
		WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
		WarningDialogSetting setting = new WarningDialogSetting();
		setting.warningStr = StringConfig.GetString ("DialogDownloadAssetsFailed");
		setting.okStringID = "LabelTry";
		setting.noStringID = "LabelQuit";
		setting.onOkClick = ()=>{
			// Try downloads the same entry again with the same callbacks; a further failure opens
			// this dialog again, so retries repeat until success or quit.
			DownLoadAssetBean(type, bean, success, progress);
		};
		setting.onNoClick = ()=>{
			Application.Quit();
		};
		dialog.Setup (setting);
		dialog.Show ();
	}

	static void DownLoadAssetBean(string changeType, AssetBean currentBean, System.Action successCallBack, System.Action<float> onProgress){
		AssetBean needDownload = currentBean;
		System.Action success = successCallBack;
		string type = changeType;
		System.Action<float> progress = onProgress;
		string fileName = GetFileNameFromURL(needDownload.URL);
		//deleteType ，删除这个ab
		if(type.StartsWith("-")){
			//需要删除
			StorageManager.DeleteAssetBundle(fileName);
			success();
		}
		else{
			// Saves under the file name taken from the URL; a null bundle counts as a failure and
			// leads to the retry dialog.
			DRNetwork.DownLoadFile (needDownload.URL, ab=>{
				if(ab != null){
					StorageManager.SaveCarAssetBundle(ab, GetFileNameFromURL(needDownload.URL));
					success();
				}
				else{
					ShowDialogDownloadFailed(type, needDownload, success, progress);
				}
			}, progress);
		}
	}
	
	static IEnumerator RoutineDownLoadAssets(System.Action<string, int> onOneDownload, 
	                                         System.Action onDownloadCompleted, 
	                                         System.Action<float> onDownloadProgress){
		//初始化最小的Version
		assetVersion = MinimumAssetVersion;
		int downloadedBytes = 0;
		// Entries run strictly one after another: the loop yields until isComplete is set, either
		// by a saved download or by a successful retry from the failure dialog.
		foreach (var key in remoteBeans.Keys) {
			AssetBean bean = remoteBeans[key];
			int size = bean.Size;
			string fileName = GetFileNameFromURL(bean.URL);
			if(key.StartsWith("-")){
				//需要删除
				StorageManager.DeleteAssetBundle(fileName);
				// Deleted entries still add their size, so after the loop downloadedBytes equals
				// the DownloadMb total.
				downloadedBytes += size;
				continue;
			}
			if(onOneDownload != null){
				onOneDownload(key, bean.Size);
			}

			bool isComplete = false;
			DRNetwork.DownLoadFile (bean.URL, ab=>{
				if(ab != null){
					StorageManager.SaveCarAssetBundle(ab, fileName);
					isComplete = true;
				}
				else{
					ShowDialogDownloadFailed(key, bean, ()=>{
						isComplete = true;
					}, progress=>{
						onDownloadProgress(downloadedBytes + progress * bean.Size);
					});

				}
			}, progress=>{
				// Reports the sizes already finished plus this file's progress scaled by its Size:
				// with 30 done, Size 10 and progress 0.5 it reports 35.
				onDownloadProgress(downloadedBytes + progress * bean.Size);
			});
			while(!isComplete) yield return 0;
			downloadedBytes += size;
		}
		// Fires only after every entry has been either deleted or saved.
		onDownloadCompleted ();
	}

	/// <summary>
	/// 创建asset文件
	/// </summary>
	static IEnumerator RoutineCreateAssetBundleFromMemory(byte[] data, System.Action<AssetBundle> onComplete) {
		AssetBundleCreateRequest abcr = AssetBundle.CreateFromMemory(data);
		// Yields until Unity finishes building the bundle from the bytes, then hands over
		// abcr.assetBundle.
		yield return abcr;

		onComplete(abcr.assetBundle);
	}
}
