// Stand-in for Unity's WWW: a download over HTTP (HttpClient) or from a file:// path, polled by isDone.
using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly System.Net.Http.HttpClient sClient = new System.Net.Http.HttpClient();
		readonly string mUrl;
		volatile bool mDone;
		byte[] mBytes = new byte[0];
		string mError;
		Texture2D mTexture;
		AssetBundle mAssetBundle;

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, byte[] postData, Hashtable headers)
		{
			mUrl = url;
			Task.Run(() => Fetch(postData, headers));
		}

		async Task Fetch(byte[] postData, Hashtable headers)
		{
			try
			{
				if (mUrl.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					// A folder stands for an asset bundle; see assetBundle.
					string local = new Uri(mUrl).LocalPath;
					if (!Directory.Exists(local))
					{
						mBytes = File.ReadAllBytes(local);
					}
					return;
				}
				HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, mUrl);
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
				}
				if (headers != null)
				{
					foreach (DictionaryEntry header in headers)
					{
						string name = header.Key.ToString();
						string value = header.Value.ToString();
						if (!request.Headers.TryAddWithoutValidation(name, value) && request.Content != null)
						{
							request.Content.Headers.TryAddWithoutValidation(name, value);
						}
					}
				}
				using (HttpResponseMessage response = await sClient.SendAsync(request))
				{
					mBytes = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
					{
						mError = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				mError = e.Message;
			}
			finally
			{
				mDone = true;
			}
		}

		public bool isDone
		{
			get { return mDone; }
		}

		public float progress
		{
			// Progress jumps from 0 to 1 when the fetch ends, with none of the in-between values
			// Unity reports during a download.
			get { return mDone ? 1f : 0f; }
		}

		public string error
		{
			get { return mDone ? mError : null; }
		}

		public byte[] bytes
		{
			get { return mDone ? mBytes : new byte[0]; }
		}

		public string text
		{
			get { return new UTF8Encoding(false).GetString(bytes); }
		}

		// The image's size from a PNG header, else Unity's 8x8 stand-in texture.
		public Texture2D texture
		{
			get
			{
				if (mTexture == null)
				{
					byte[] data = bytes;
					bool png = data.Length > 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
					// A JPEG, which Unity's WWW decodes, gets the 8x8 texture here.
					mTexture = png ? new Texture2D(BigEndian(data, 16), BigEndian(data, 20)) : new Texture2D(8, 8);
				}
				return mTexture;
			}
		}

		static int BigEndian(byte[] data, int offset)
		{
			return data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3];
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (mAssetBundle == null && mDone && mError == null)
				{
					string path = mUrl.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(mUrl).LocalPath : null;
					mAssetBundle = path != null && Directory.Exists(path) ? new AssetBundle(path) : new AssetBundle(mBytes);
					mAssetBundle.name = Path.GetFileNameWithoutExtension(new Uri(mUrl).AbsolutePath);
				}
				return mAssetBundle;
			}
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s);
		}

		/// <summary>
		/// The fetch keeps running after Dispose, unlike Unity, where Dispose aborts a download
		/// still under way.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
