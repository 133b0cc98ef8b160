// Stand-in for the game's update server: the version check, the asset version check and the asset files over HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using Lantevan.common;

namespace GameServer
{
	/// <summary>
	/// Answers the paths HttpClient.VersionCheck posts to and serves the asset files. Every file (or
	/// folder, sent as a zip) in the asset folder is one asset of the current asset version, named
	/// without its extension. It is also the players' avatar storage: PUT avatars/NAME with the
	/// storage token keeps a picture, GET avatars/NAME gives it back.
	/// </summary>
	public class VersionServer
	{
		HttpListener mListener = new HttpListener();
		com.lantevan.message.common.MessageFactory mFactory = new com.lantevan.message.common.MessageFactory();
		string mAddress;
		string mGameServer;
		string mAssetFolder;
		int mAssetVersion;
		// The current game version; a game holding an older one is told to update (null: the
		// game's own version is current).
		public string gameVersion;
		// The cloud storage of the players' avatars: an upload needs this token.
		public readonly string storageToken = Guid.NewGuid().ToString("N");
		Dictionary<string, byte[]> mAvatars = new Dictionary<string, byte[]>();

		public string address
		{
			get { return mAddress; }
		}

		public VersionServer(int port, string gameServer, string assetFolder, int assetVersion)
		{
			mAddress = "http://127.0.0.1:" + port + "/";
			mGameServer = gameServer;
			mAssetFolder = assetFolder;
			mAssetVersion = assetVersion;
		}

		public void Start()
		{
			mListener.Prefixes.Add(mAddress);
			mListener.Start();
			Thread thread = new Thread(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext context = mListener.GetContext();
						ThreadPool.QueueUserWorkItem(state => Handle(context));
					}
				}
				catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
				{
					// The listener was stopped.
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			mListener.Stop();
		}

		void Handle(HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
			try
			{
				if (path[0] == "version" && path.Length >= 4)
				{
					string current = gameVersion != null ? gameVersion : path[path.Length - 1];
					bool update = new Version(current) > new Version(path[path.Length - 1]);
					response.Headers["version"] = current;
					response.Headers["url"] = update ? mAddress + "download" : "";
					response.Headers["update"] = update ? "true" : "false";
					response.Headers["resource"] = mAssetVersion.ToString();
					response.Headers["notes"] = Convert.ToBase64String(Encoding.UTF8.GetBytes("Version " + current));
					response.Headers["serverUrl"] = mGameServer;
				}
				else if (path[0] == "resourceversion" && path.Length == 4)
				{
					Write(response, AssetVersion(int.Parse(path[3])));
				}
				else if (path[0] == "avatars" && path.Length == 2 && context.Request.HttpMethod == "PUT")
				{
					if (context.Request.Headers["X-Auth-Token"] != storageToken)
					{
						response.StatusCode = 401;
					}
					else
					{
						MemoryStream upload = new MemoryStream();
						context.Request.InputStream.CopyTo(upload);
						lock (mAvatars)
						{
							mAvatars[path[1]] = upload.ToArray();
						}
						response.StatusCode = 201;
					}
				}
				else if (path[0] == "avatars" && path.Length == 2 && mAvatars.ContainsKey(path[1]))
				{
					byte[] bytes;
					lock (mAvatars)
					{
						bytes = mAvatars[path[1]];
					}
					response.OutputStream.Write(bytes, 0, bytes.Length);
				}
				else if (path[0] == "assets" && path.Length == 2 && AssetBytes(path[1]) != null)
				{
					byte[] bytes = AssetBytes(path[1]);
					response.OutputStream.Write(bytes, 0, bytes.Length);
				}
				else
				{
					response.StatusCode = 404;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(context.Request.Url.AbsolutePath + ": " + e.Message);
				response.StatusCode = 500;
			}
			response.Close();
		}

		/// <summary>
		/// What a game holding assets of the given version must download: all of them when it is
		/// older than the current version, else nothing.
		/// </summary>
		AssetVersionInfo AssetVersion(int version)
		{
			AssetVersionInfo info = new AssetVersionInfo();
			info.AssetMap = new Dictionary<string, AssetBean>();
			if (version >= mAssetVersion || mAssetFolder == null)
			{
				return info;
			}
			foreach (string entry in Directory.GetFileSystemEntries(mAssetFolder))
			{
				string name = Path.GetFileName(entry);
				AssetBean bean = new AssetBean();
				bean.URL = mAddress + "assets/" + name;
				bean.Version = mAssetVersion;
				bean.Size = (AssetBytes(name).Length + 1023) / 1024;
				info.AssetMap[Path.GetFileNameWithoutExtension(name)] = bean;
			}
			return info;
		}

		byte[] AssetBytes(string name)
		{
			if (mAssetFolder == null || name != Path.GetFileName(name))
			{
				return null;
			}
			string path = Path.Combine(mAssetFolder, name);
			if (File.Exists(path))
			{
				return File.ReadAllBytes(path);
			}
			if (!Directory.Exists(path))
			{
				return null;
			}
			MemoryStream zip = new MemoryStream();
			ZipFile.CreateFromDirectory(path, zip);
			return zip.ToArray();
		}

		// The body VersionCheck.postTMsg reads: the message index, high byte first, then the message.
		void Write(HttpListenerResponse response, AssetVersionInfo message)
		{
			short index = mFactory.getIndex(message);
			byte[] body = mFactory.serialize(message);
			response.OutputStream.WriteByte((byte)(index >> 8));
			response.OutputStream.WriteByte((byte)index);
			response.OutputStream.Write(body, 0, body.Length);
		}
	}
}
