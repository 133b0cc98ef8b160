using UnityEngine;
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Downloads a picture by URL, kept in the image cache under the URL's MD5 so the next request is
/// read from disk. The callback runs only when a picture was had and this component still exists.
/// </summary>
public class TextureDownloader : MonoBehaviour
{
	public void StartDownLoadFromCacheOrServer(string url, Action<Texture2D> callback)
	{
		if (string.IsNullOrEmpty(url))
		{
			return;
		}
		string uuid = CacheName(url);
		StorageManager.LoadImageFromCache(uuid, delegate(Texture2D cached)
		{
			// A view gone before the cache answered gets nothing.
			if (this == null)
			{
				return;
			}
			if (cached != null)
			{
				callback(cached);
			}
			else
			{
				StartCoroutine(RoutineDownload(url, uuid, callback));
			}
		});
	}

	IEnumerator RoutineDownload(string url, string uuid, Action<Texture2D> callback)
	{
		WWW www = new WWW(url);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogWarning("Texture download failed: " + url + " " + www.error);
		}
		else
		{
			Texture2D texture = www.texture;
			StorageManager.SaveImageToCache(texture, uuid);
			callback(texture);
		}
		www.Dispose();
	}

	static string CacheName(string url)
	{
		using (MD5 md5 = MD5.Create())
		{
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(url));
			StringBuilder name = new StringBuilder();
			foreach (byte b in hash)
			{
				name.Append(b.ToString("x2"));
			}
			return name.ToString();
		}
	}
}
