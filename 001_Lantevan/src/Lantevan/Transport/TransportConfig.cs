/*
 * Holds per-server request settings: base URL, encoding, content type, timeout and version, all
 * fixed at construction. Subclasses call one of three constructors, and the two shorter ones fill
 * the gaps from the DEFAULT constants. The full constructor also builds a header table whose
 * Content-Type and Content-Encoding come from those settings.
 */
using UnityEngine;
using System.Collections;

namespace Lantevan.Transport
{
    //网络请求的通用配置信息
	public abstract class TransportConfig
	{
		//Domain名、版本号信息是通用的
		protected const int DEFAULT_VERSION_CODE				= 1;
		#region DEFAULT_VALUE
		//每个网络请求的配置信息，在以下均为默认值
		protected const string DEFAULT_BASE_URL 				= "http://server/";
		protected const string DEFAULT_ENCODING 				= "UTF-8";
		/// <summary>
		/// Zero is the default timeout; what zero means is left to the code that reads
		/// connectionTimeOut.
		/// </summary>
		protected const int DEFAULT_CONNECTION_TIME_OUT 		= 0 ;
		protected const string DEFAULT_CONTENT_TYPE 			= "text/json";
		//文件头，自定义类型
		public const string CONTENT_TYPE_JSON 				    = "application/json";
		public const string CONTENT_TYPE_JAVA 				    = "application/lantevan";
		#endregion
		//-----------------------------------------------------------------------------
		private string _baseUrl;
		private string _encoding;
		private string _contentType;
		private int _connectionTimeOut;
		private int _versionCode;
		private Hashtable _header;

		//-----------------------------------------------------------------------------

		protected TransportConfig (string pBaseUrl, string pEncoding, string pContentType , int pConnectionTimeOut, int pVersionCode)
		{
			_baseUrl = pBaseUrl;
			_encoding = pEncoding;
			_contentType = pContentType;
			_connectionTimeOut = pConnectionTimeOut;
			_versionCode = pVersionCode;

			// The headers are built once, from the values just stored. header returns this same
			// Hashtable, so any caller that changes it changes this config's table.
			_header = new Hashtable();
			_header.Add("Content-Type",_contentType);
			_header.Add("Content-Encoding",_encoding);
		}

		/// <summary>
		/// Example: AdsTransportConfig passes its URL and "text/json", and gets UTF-8, timeout 0
		/// and version 1.
		/// </summary>
		protected TransportConfig(string pBaseUrl, string pContentType) : this(  pBaseUrl,  DEFAULT_ENCODING,  pContentType ,  DEFAULT_CONNECTION_TIME_OUT,  DEFAULT_VERSION_CODE)
		{
			
		}

		protected TransportConfig() : this(  DEFAULT_BASE_URL,  DEFAULT_ENCODING,  DEFAULT_CONTENT_TYPE,  DEFAULT_CONNECTION_TIME_OUT,  DEFAULT_VERSION_CODE)
		{
			
		}

		public int versionCode
		{
			get
			{
				return _versionCode;
			}
		}

		public string baseUrl
		{
			get
			{
				return _baseUrl;
			}
		}

		public string contentType
		{
			get
			{
				return _contentType;
			}
		}

		public string encoding
		{
			get
			{
				return _encoding;
			}
		}

		public int connectionTimeOut
		{
			get
			{
				return _connectionTimeOut;
			}
		}

		public Hashtable header
		{
			get
			{
				return _header;
			}
		}
	}
}
