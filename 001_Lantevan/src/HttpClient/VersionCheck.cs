/*
 * Fetches app-version information and Thrift resource-version messages from an HTTP server by
 * POSTing to paths built from the package name, the platform channel and a version. The server is
 * either one fixed base URL or a DNS name. For a DNS name, the resolved addresses are shuffled
 * once at construction, and the shared cursor mIndex then moves to the next address on each
 * attempt. Version checks read their result from response headers, while resource checks exchange
 * messages that start with a two-byte type index. The public checks lock the instance; the asyn*
 * methods run them on a new thread and pass the result, or null on failure, to a callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;


using com.lantevan.message.common;
using Thrift.Protocol;
using Thrift.Transport;
using bw = System.IO.BinaryWriter;
using br = System.IO.BinaryReader;


namespace HttpClient
{
	public class VersionCheck
	{
		/// <summary>
		/// Base URL, scheme included, used as-is for each request; when non-null it takes
		/// precedence over address rotation.
		/// </summary>
		private string mHost;
		private string mDNSHost;
		private int mPort;
		/// <summary>
		/// Resolved addresses in shuffled order, or null when resolving or shuffling threw; its
		/// Count sets how many attempts the retry loops make.
		/// </summary>
		private List<IPAddress> mIPList;
		private BrariRio.ClientAPI.IGameMessageFactory mMessageFactory;
		/// <summary>
		/// Cursor into mIPList that getLBNURL advances on every attempt; it persists across calls,
		/// so a later request starts at the address after the last one used.
		/// </summary>
		private int mIndex;
		/// <summary>
		/// Replaced by channel in both constructors; it becomes the platform segment of every
		/// request path.
		/// </summary>
		private string mPlatform = "android";
		/// <summary>
		/// Per-request timeout in milliseconds, handed to WebRequest.Timeout.
		/// </summary>
		public int mTimeout = 15000;

		/// <summary>
		/// Fixed-host mode: mDNSHost and mIPList stay null, so each request posts to host + "/" +
		/// path with a single attempt.
		/// </summary>
		public VersionCheck (string host, string channel, BrariRio.ClientAPI.IGameMessageFactory factory)
		{
			this.mHost = host;
			this.mPlatform = channel;
			this.mMessageFactory = factory;
		}

		/// <summary>
		/// Rotation mode: dnsHost is resolved once here. If that throws, mIPList is null and
		/// getLBNURL returns null, so every request returns null.
		/// </summary>
		public VersionCheck (string dnsHost, int port, string channel, BrariRio.ClientAPI.IGameMessageFactory factory)
		{
			this.mHost = null;
			this.mDNSHost = dnsHost;
			this.mPort = port;
			this.mPlatform = channel;
			this.mMessageFactory = factory;
			try {
				mIPList = getRandomList ();
			} catch (Exception) {
				mIPList = null;
			}
		}

		public string host {
			get {
				return mHost;
			}
		}
        public BrariRio.ClientAPI.IGameMessageFactory messageFactory
        {
            get
            {
                return mMessageFactory;
            }
        }


		public static string Base64Encode (string plainText)
		{
			var plainTextBytes = System.Text.Encoding.UTF8.GetBytes (plainText);
			return Convert.ToBase64String (plainTextBytes);
		}

		public static string Base64Decode (string base64EncodedData)
		{
			var base64EncodedBytes = System.Convert.FromBase64String (base64EncodedData);
			return System.Text.Encoding.UTF8.GetString (base64EncodedBytes);
		}

		// 随机乱序
		private List<IPAddress> getRandomList ()
		{
			// Builds a random permutation by drawing indexes until every slot is taken, nulling
			// each slot once copied so it can't be added twice. Example: three addresses and draws
			// 1, 1, 0, 2 give [a1, a0, a2], with the second 1 skipped. With no addresses, Next(0)
			// returns 0 and indexing the empty array throws, which the constructor turns into a
			// null list.
			List<IPAddress> mIPList = new List<IPAddress> ();
			IPHostEntry mHostInfo = Dns.GetHostByName (mDNSHost);
			IPAddress[] mList = mHostInfo.AddressList;
			System.Random mRandom = new System.Random ();
			int count = mList.Length;
			int index = 0;
			do {
				int j = mRandom.Next (count);
				if (mList [j] != null) {
					mIPList.Add (mList [j]);
					mList [j] = null;
					index++;
				} else {
				}
			} while(index != count);
			return mIPList;
		}

		private string getLBNURL ()
		{
			if (mDNSHost == null || mPort == 0) {
				return null;
			}
			if (mIPList != null) {
				string url = "http://" + mIPList [mIndex++] + ":" + mPort;
				if (mIndex >= mIPList.Count) {
					mIndex = 0;
				}
				return url;
			} else if (mHost != null) {
				return mHost;
			} else {
				return null;
			}
		}

		/// <summary>
		/// Swaps the two bytes: 0x1234 becomes 0x3412. postTMsg uses it so the message index goes
		/// on the wire high byte first.
		/// </summary>
		private static ushort ReverseBytes (ushort  v)
		{
			return (ushort)((v & 0x00FFu) << 8 | (v & 0xFF00u) >> 8);
		}

		/// <summary>
		/// The same reversal for 32 bits: 0x11223344 becomes 0x44332211.
		/// </summary>
		private static uint ReverseBytes (uint v)
		{
			return ((v & 0x000000FFU) << 24 | (v & 0x0000FF00U) << 8
					| (v & 0x00FF0000U) >> 8 | (v & 0xFF000000U) >> 24);
		}

		private static ulong ReverseBytes (ulong v)
		{
			return (v & 0x00000000000000FFUL) << 56 | (v & 0x000000000000FF00UL) << 40
					| (v & 0x0000000000FF0000UL) << 24 | (v & 0x00000000FF000000UL) << 8
					| (v & 0x000000FF00000000UL) >> 8 | (v & 0x0000FF0000000000UL) >> 24
						| (v & 0x00FF000000000000UL) >> 40 | (v & 0xFF00000000000000UL) >> 56;
		}

		/// <summary>
		/// Writes the low min(4, maxLength) bytes of value into v from offset, least significant
		/// first; the byte cast keeps only the low 8 bits of each shifted value.
		/// </summary>
		private static byte[] toByteArray (byte[] v,
						int offset, int value, int maxLength)
		{
			for (int i = 0; i < 4 && i < maxLength; ++i) {
				v [i + offset] = (byte) ((value >> 8 * i) & 0xFFFF);
			}
			return v;
		}

		/// <summary>
		/// Assembles the two bytes at offset as little-endian: bytes 0x34, 0x12 give 0x1234.
		/// </summary>
		private static short toShort (byte[] v, int offset)
		{
			short val = 0;
			int length = 2;
			for (int i = 0; i < length; ++i) {
				var tmp = v [i + offset];
				val += (short)((tmp & 0x00FF) << (8 * i));
			}
			return val;
		}

		/// <summary>
		/// Little-endian read of four bytes at offset: bytes 01 00 00 00 give 1.
		/// </summary>
		private static int toInt (byte[] v, int offset)
		{
			int val = 0;
			int length = 4;
			for (int i = 0; i < length; ++i) {
				var tmp = v [i + offset];
				val += (tmp & 0x00FF) << (8 * i);
			}
			return val;
		}

		private static byte[] toByteArray (byte[] v,
						int offset, long value, int maxLength)
		{
			for (int i = 0; i < 8 && i < maxLength; ++i) {
				v [i + offset] = (byte) ((value >> 8 * i) & 0xFFFF);
			}
			return v;
		}

		/// <summary>
		/// Little-endian read of eight bytes; each byte is widened to long before shifting, so
		/// shifts up to 56 bits keep their value.
		/// </summary>
		private static long toLong (byte[] v, int offset)
		{
			long val = 0;
			int length = 8;
			for (int i = 0; i < length; ++i) {
				long tmp = (long)v [i + offset];
				val += ((long)(tmp & 0x00FF) << (8 * i));
			}
			return val;
		}

		/// <summary>
		/// Copies the stream in 4096-byte chunks until Read returns 0, so the whole remaining body
		/// ends up in one array.
		/// </summary>
		private static byte[] ReadFully (Stream input)
		{
			byte[] buffer = new byte[4096];
			using (MemoryStream ms = new MemoryStream()) {
				int read;
				while ((read = input.Read(buffer, 0, buffer.Length)) > 0) {
					ms.Write(buffer, 0, read);
				}
				return ms.ToArray();
			}
		}

		// 读取16位
		private static short ReadShort (Stream input){
			// Makes a single Read call; if it delivers fewer than two bytes, the result is -1
			// instead of a decoded value.
			byte[] data = new byte[2];
			using (MemoryStream ms = new MemoryStream()) {
				int readSize = input.Read(data, 0, data.Length);
				if(readSize == 2){
					return toShort(data,0);
				}else {
					return -1;
				}
			}
		}

		/// <summary>
		/// The same single-Read pattern for four bytes, giving -1 when fewer arrive.
		/// </summary>
		private static int ReadInt (Stream input)
		{
			int length = 4;
			byte[] data = new byte[length];
			using (MemoryStream ms = new MemoryStream()) {
				int readSize = input.Read(data, 0, data.Length);
				if (readSize == length) {
					return toInt (data, 0);
				} else {
					return -1;
				}
			}
		}

		private static long ReadLong (Stream input)
		{
			int length = 8;
			byte[] data = new byte[length];
			using (MemoryStream ms = new MemoryStream()) {
				int readSize = input.Read(data, 0, data.Length);
				if (readSize == length) {
					return toLong (data, 0);
				} else {
					return -1;
				}
			}
		}

		/// <summary>
		/// Posts the payload once to the fixed host or the next rotated address. Returns the
		/// response only on status 200. On a WebException it closes any response the
		/// exception carries and returns null. Any other failure gives null.
		/// </summary>
		private WebResponse postRequest (string path, byte[] data)
		{
			try {
				string url = null;
				if (host != null) {
					url = host;
				} else {
					url = getLBNURL ();
				}
				if (url == null)
					return null;
				HttpWebRequest request = WebRequest.Create (url + "/" + path) as HttpWebRequest;
				request.Method = "POST";
				///  公用的超时
				request.Timeout = mTimeout;
				// With no payload, the POST is sent without a body.
				if (data != null) {
					request.SendChunked = true;
					request.ContentLength = data.Length;
					Stream requestStream = request.GetRequestStream ();
					requestStream.Write (data, 0, data.Length);
					requestStream.Close ();
				}
				WebResponse response = request.GetResponse ();
				// Only status 200 hands the response back; the caller then owns it and must close
				// it.
				if ((int)((HttpWebResponse)response).StatusCode == 200) {
					return response;
				} else {
					// ignored
				}
			} catch (WebException e) {
				if (e.Response != null) {
					e.Response.Close ();
				}
				return null;///  超时会有web exception异常
			} catch (Exception) {
				return null;
			}
			return null;
		}

		private byte[] postRequestData (string path, byte[] data)
		{
			byte[] v = null;
			// Makes one attempt per resolved address, or one when there is no list. Each
			// postRequest call advances the cursor, so a failing address is not retried in the
			// next attempt. Example: with three addresses where the first two time out, the third
			// attempt's body is returned.
			int tries = mIPList != null ? mIPList.Count : 1;
			for (int i = 0; i < tries; ++i) {
				try {
					byte[] tmp = null;
					WebResponse response = postRequest (path, data);
					if (response != null) {
						Stream bodyStream = response.GetResponseStream ();
						// The whole body is read into memory before the stream is closed; a read
						// error counts as a failed attempt and the loop moves on.
						tmp = ReadFully (bodyStream);
						bodyStream.Close ();
						v = tmp;
					} else {
						v = null;
					}
				} catch (Exception) {
					v = null;
				}
				if (v != null) {
					break;
				}
			}
			return v;
		}
			

		/// <summary>
		/// Body-less version of the attempt loop, with the same attempt count and rotation. It
		/// returns the open response so the caller can read its headers; the caller must close it.
		/// </summary>
		private WebResponse postRequest (string path)
		{
			WebResponse ret = null;
			int tries = mIPList != null ? mIPList.Count : 1;
			for (int i = 0; i < tries; ++i) {
				try {
					string url = null;
					if (host != null) {
						url = host;
					} else {
						url = getLBNURL ();
					}
					// A null URL means no server is configured, so retrying can't help and the
					// method gives up at once.
					if (url == null)
						return null;
					WebRequest request = WebRequest.Create (url + "/" + path);
					request.Method = "POST";
					///  公用的超时
					request.Timeout = mTimeout;
					WebResponse response = request.GetResponse ();
					if ((int)((HttpWebResponse)response).StatusCode == 200) {
						ret = response;
					} else {
						ret = null;
					}
				} catch (Exception) {
					ret = null;
				}
				if (ret != null) {
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Posts to version/{packageName}/{platform}/{resVersion} and builds the result from
		/// response headers. The lock serializes checks on this instance, which also keeps the
		/// shared rotation cursor consistent. A missing update or resource header, a non-numeric
		/// resource value, or any exception gives null; finally closes the response on every path.
		/// </summary>
		public VersionResponse checkVersion (string packageName, string resVersion)
		{
			WebResponse response = null;
			lock (this) {
				try {
					response = postRequest ("version/" + packageName + "/" + mPlatform + "/" + resVersion);
					if (response == null) {
						return null;
					}
					string version = response.Headers ["version"];
					string url = response.Headers ["url"];
					string update = response.Headers ["update"];
					bool bUpdate = false;
					int facebookActive = 0;
					if (update != null) {
						// The flag comes from a case-sensitive suffix test: a value ending in
						// "true" sets it, while "True" does not.
						bUpdate = response.Headers ["update"].EndsWith ("true");
					} else {
						return null;
					}
					string resource = response.Headers ["resource"];
					if (resource != null) {
						// Convert.ToInt32 throws on a non-numeric value, and the catch below turns
						// that into null.
						facebookActive = System.Convert.ToInt32 (response.Headers ["resource"]);
					} else {
						return null;
					}
					response.GetResponseStream ().Close ();
					return new VersionResponse (version, url, bUpdate, facebookActive);
				} catch (Exception) {
					return null;
				} finally {
					if (response != null) {
						response.Close ();
					}
				}
			}
		}

		// check version
		public VersionResponse checkVersion (string packageName, string language, string version)
		{
			// The path adds a language segment:
			// version/{packageName}/{platform}/{language}/{version}. Besides update and resource,
			// the notes header is effectively required, because Base64Decode of a missing header
			// throws and the method then returns null.
			WebResponse response = null;
			lock (this) {
				try {
					response = postRequest ("version/" + packageName + "/" + mPlatform
						+ "/" + language + "/" + version);
					if (response == null) {
						return null;
					}
					// 版本
					string ver = response.Headers ["version"];
					// 下载地址
					string url = response.Headers ["url"];
					// update
					string update = response.Headers ["update"];
					// server info
					string serverInfo = null;

					if (response.Headers ["serverInfo"] != null) {
						Console.WriteLine ("serverinfo:" + response.Headers ["serverInfo"]);
						// serverInfo is decoded from base64 as UTF-8 only when the header is
						// present, and otherwise stays null; invalid base64 throws and ends the
						// check with null.
						serverInfo = Base64Decode (response.Headers ["serverInfo"]);
					}
					// server url
					string serverUrl = response.Headers ["serverUrl"];

					bool bUpdate = false;
					int facebookActive = 0;
					if (update != null) {
						bUpdate = response.Headers ["update"].EndsWith ("true");
					} else {
						return null;
					}
					string resource = response.Headers ["resource"];
					if (resource != null) {
						facebookActive = System.Convert.ToInt32 (response.Headers ["resource"]);
					} else {
						return null;
					}
					// 版本说明文字
					string notes = Base64Decode (response.Headers ["notes"]);

					return new VersionResponse (ver, url, bUpdate,
						facebookActive, notes, serverUrl, serverInfo);
				} catch (Exception) {
					return null;
				} finally {
					if (response != null) {
						response.Close ();
					}
				}
			}
		}

		/// <summary>
		/// Sends a framed Thrift message and decodes the framed reply. The frame is a two-byte
		/// message index, high byte first, followed by the serialized message. Example: index
		/// 0x0102 is reversed to 0x0201, which BinaryWriter writes little-endian as 01 02. A null
		/// sendMsg posts no body. A reply shorter than two bytes throws EndOfStreamException to the
		/// caller.
		/// </summary>
		public TBase postTMsg (string path, TBase sendMsg)
		{
			byte[] data = null;
			ushort index = 0;
			byte[] tmp = null;
			MemoryStream ms = null;
			if (sendMsg != null) {
				///  3字节
				index = (ushort)messageFactory.getIndex (sendMsg);
				///  序列化数据
				tmp = messageFactory.serialize (sendMsg);

				///  装载数据字节
				ms = new MemoryStream (2 + tmp.Length);
				bw bw = new bw (ms);
				///   反转字节顺序
				bw.Write (ReverseBytes (index));
				///   写数据
				bw.Write (tmp);
				data = ms.ToArray ();
			}
			///  返回的是数据
			byte[] v = postRequestData (path, data);
			if (v == null) {
				return null;
			}

			ms = new MemoryStream (v);
			var br = new br (ms);
			// Undoes the write-side reversal: wire bytes 01 02 are read little-endian as 0x0201
			// and reversed to index 0x0102, which selects the message type in create.
			index = (ushort)br.ReadInt16 ();
			index = ReverseBytes (index);
			///  sizeof(short) == 2
			data = br.ReadBytes (v.Length - 2);
			return (TBase)messageFactory.create (index, data);
		}

		/// <summary>
		/// Asyns check resource version.
		/// </summary>
		/// <param name="packageName">Package name.</param>
		/// <param name="resVersion">Res version.</param>
		/// <param name="callback">Callback.  回调函数，用于在check完后调用的处理</param>
		/// <param name="arg">Argument.  可选参数</param>
		/// 异步版本检查资源
		public void asynCheckResourceVersion (string packageName, int resVersion, 
			ResourceVersionCallback callback, object arg)
		{
			// Each call starts a new thread; the callback runs on that thread, not on the caller's
			// thread.
			ResourceCheckWorker worker = new ResourceCheckWorker ();
			worker.mPackageName = packageName;
			worker.mClient = this;
			worker.mResVersion = resVersion;
			worker.mCallback = callback;
			worker.mArg = arg;
			Thread thread = new Thread (new ThreadStart (worker.run));
			thread.Start ();

		}

		/// <summary>
		///  在网络线程进行检查
		/// Check resource version.
		/// </summary>
		/// <returns>The resource version.</returns>
		/// <param name="packageName">Package name.</param>
		/// <param name="resVersion">Res version.</param>
		public TBase checkResourceVersion (string packageName, int resVersion)
		{
			// Posts with no body to resourceversion/{packageName}/{platform}/{resVersion}; any
			// exception, including a reply too short to hold an index, gives null.
			lock (this) {
				TBase resp = null;
				try {
					resp = postTMsg ("resourceversion/" + packageName + "/" + mPlatform + "/" + resVersion, null);
				} catch (Exception) {
					resp = null;
				}
				return resp;
			}
		}

		public void asynCheckVersion (string packageName, string resVersion, 
			string language, VersionCallback callback, object arg)
		{
			// The worker passes resVersion as checkVersion's second argument and language as its
			// third. So asynCheckVersion(p, a, b, cb, arg) sends the same request as
			// checkVersion(p, a, b), but on a new thread.
			CheckWorker worker = new CheckWorker ();
			worker.mPackageName = packageName;
			worker.mLanguage = language;
			worker.mClient = this;
			worker.mResVersion = resVersion;
			worker.mCallback = callback;
			worker.mArg = arg;
			Thread thread = new Thread (new ThreadStart (worker.run));
			thread.Start ();
		}

		public void asynCheckVersion (string packageName, string resVersion,
			VersionCallback callback, object arg)
		{
			// Stores resVersion in mLanguage and leaves mResVersion null, which makes the worker
			// take the two-argument checkVersion path with resVersion.
			CheckWorker worker = new CheckWorker ();
			worker.mPackageName = packageName;
			worker.mLanguage = resVersion;
			worker.mClient = this;
			worker.mResVersion = null;
			worker.mCallback = callback;
			worker.mArg = arg;
			Thread thread = new Thread (new ThreadStart (worker.run));
			thread.Start ();
		}

		public delegate void ResourceVersionCallback(TBase response, object arg);

		public delegate void VersionCallback (VersionResponse response, object arg);

		/// <summary>
		///  worker工具类
		/// </summary>
		private class CheckWorker
		{
			public VersionCallback mCallback;
			public string mPackageName;
			public string mLanguage;
			public string mResVersion;
			public VersionCheck mClient;
			public object mArg;

			public CheckWorker ()
			{
			}

			/// <summary>
			/// Picks the overload by whether mResVersion is set, then invokes the callback exactly
			/// once, with null if the check threw or failed.
			/// </summary>
			public void run ()
			{
				VersionResponse response = null;
				try {
					if (mResVersion != null) {
						response = mClient.checkVersion(mPackageName, mResVersion, mLanguage);
					} else {
						response = mClient.checkVersion(mPackageName, mLanguage);
					}
				} catch {
					response = null;
				}
				mCallback (response, mArg);
			}
		}

		private class ResourceCheckWorker
		{
			public ResourceVersionCallback mCallback;
			public string mPackageName;
			public VersionCheck mClient;
			public int mResVersion;
			public object mArg;
			public int mFacebookActive;

			public ResourceCheckWorker ()
			{
			}

			/// <summary>
			/// Runs the blocking resource check on this worker thread and reports to the callback
			/// once, with null on any exception.
			/// </summary>
			public void run ()
			{
				TBase resp = null;
				try {
					resp = mClient.checkResourceVersion (mPackageName, mResVersion);
				} catch (Exception) {
					resp = null;
				}
				mCallback (resp, mArg);
			}
		}
        #region test
		/// <summary>
		/// ftest chooses between the blocking calls and the threaded callback variants; the
		/// callback variants return at once.
		/// </summary>
		static void Main (string[] args)
		{
			VersionCheck check = new VersionCheck ("203.0.113.10", 8181,
				"android", new com.lantevan.message.common.MessageFactory ());
			bool ftest = true;
			if (ftest) {
				VersionResponse response = check.checkVersion ("com.lantevan.jallabex",
					                          "Chinese", "1.0.1");
				if (response != null) {
					Console.WriteLine (response.packageName + ", " + response.language
					+ ", " + response.ver + ", resourceVersion:" + response.resourceVersion);
				} else {
					Console.WriteLine ("request version check failed");
				}
			} else {
				check.asynCheckVersion ("com.lantevan.jallabex", "Chinese",
					"1.0.1", new VersionCallback ((VersionResponse response, object arg) => {
						if (response == null) {
							Console.WriteLine ("error, check version no response!");
						} else {
							Console.WriteLine (response.packageName + ", " + response.language
							+ ", " + response.ver + ", resourceVersion:" + response.resourceVersion);
							Console.WriteLine ("server url:" + response.serverUrl +
							" server info:" + response.serverInfo);
						}
					}), null);
			}

			if (ftest) {
				TBase responseTBase = check.checkResourceVersion ("com.lantevan.jallabex",
						  2);
				if (responseTBase != null) {
					Console.WriteLine ("respMsg:" + responseTBase);
				} else {
					Console.WriteLine ("check resource no response");
				}
			} else {
				check.asynCheckResourceVersion ("com.lantevan.jallabex", 1,
					new ResourceVersionCallback ((TBase response, object arg) => {
						if (response != null) {
							Console.WriteLine ("respMsg:" + response);
						} else {
							Console.WriteLine ("check resource no response");
						}
					}), null);
			}
		}
        #endregion
    }
}
