/*
 * Posts a JSON string to the configured base URL with the service name appended, sending the
 * configured headers. The result is exposed as polled state: isDone is false while the coroutine
 * runs, and text then holds the response body.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;

namespace Lantevan.Transport
{
	public class RpcHttpChannel : IRpcChannel
	{
		
		private TransportConfig _config;
		private string _text;
		private bool _isDone = true;
	
		
		
		public RpcHttpChannel (TransportConfig config)
		{
			this._config = config;
		    _isDone = true;
		}
		
		
		private IEnumerator invokeJSONCoroutine (string service, string jsonContent)
		{
		    _isDone = false;
			
			byte[] postData = System.Text.Encoding.Default.GetBytes (jsonContent);
		
			WWW www = new WWW (string.Concat (_config.baseUrl, service), postData, _config.header);
			
			yield return www;
			
			// On any error the body is discarded and text becomes null, which callers treat as
			// failure.
			if(www.error != null)
			{
				Debug.Log(www.error);
				_text = null;
			}
			else
			{
				_text = www.text;
			}
			
			_isDone = true;
		}
		
		public Coroutine StartInvokeJSON (string service, string jsonContent)
		{
			return FTTransportRunner.RunCoroutine(invokeJSONCoroutine(service,jsonContent));
		}
		
		public bool isDone
		{
			get
			{
				return _isDone;
			}
		}
		
		public string text
		{
			get
			{
				return _text;
			}
		}
	}
}
