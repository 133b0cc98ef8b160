/*
 * Requests banner ads from a remote service and reports ad clicks, both through one JSON-over-HTTP
 * channel created in the static constructor. A caller starts StartGetGameBannerAds, polls isDone
 * until it is true again, then reads ad. The coroutine serializes the request, waits for the
 * channel's coroutine, and parses the channel's response text into the cached package.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace Lantevan.Transport
{
	public static class AdsTransport
	{
		public const string RPC_GAME_SUBMIT_CLICK = "submitClick";
        //-----------------------------------------------------------
        private const string serviceName = "loadBannerads";

        private static IRpcChannel _rpcChannel;
        private static AdsPackage   _adsPackage;
		//------------------------------------------
		private static bool _isDone;
		//-----------------------------------------------------------
		static AdsTransport ()
		{
            _isDone = true;
            _rpcChannel = new RpcHttpChannel(new AdsTransportConfig());
            _isDone = true;
        }
	    //------------------------------------------
		private static void Log(string message)
		{
		}
	
        private static IEnumerator GetGameBannerAdsCoroutine(BannerAdRemote remote)
        {   
			_isDone = false;
            string jsonString = JsonMapper.ToJson(remote);

			Log("start send bannerAD request");

            // Yielding the returned Coroutine suspends this coroutine until the channel's request
            // finishes, so the text read next has already been set.
            yield return _rpcChannel.StartInvokeJSON(serviceName, jsonString);

			Log("Get bannerAd response");

            string responseText = _rpcChannel.text;

			Log(responseText);

            // The channel reports an HTTP error as null text. isDone is still reset here, and the
            // previous package is left unchanged.
            if (responseText == null)
			{
             	_isDone = true;
				yield break;
			}

            try
            {
                // If parsing throws, the exception is only logged and _adsPackage keeps its
                // earlier value.
                _adsPackage = JsonMapper.ToObject<AdsPackage>(responseText);
            }
            catch (System.Exception e)
            {
                Log(e.Message);
            }

			Log("Get bannerAd finished");

			_isDone = true;
        }
	       
   
        /// <summary>
        /// Holds null until a response parses successfully.
        /// </summary>
        public static AdsPackage ad
        {
			get
			{
				return _adsPackage;
			}
    	}

        public static Coroutine StartGetGameBannerAds(BannerAdRemote remote)
        {
            return FTTransportRunner.RunCoroutine(GetGameBannerAdsCoroutine(remote));
        }

        public static bool isDone
        {
            get
			{
				return _isDone;
        	}
		}

		public static void SubmitClick(string fromPackageName,string uniqueID,string toPackageName,int type,string language,string country)
		{
			JsonData data = new JsonData();
			data["fromPackageName"] = fromPackageName;
			data["imei"] = uniqueID;
			data["toPackageName"] = toPackageName;
			data["type"] = type;
			data["lan"] = language;
			data["con"] = country;

			// The request coroutine is started but not awaited, and its response is never read.
			_rpcChannel.StartInvokeJSON(RPC_GAME_SUBMIT_CLICK,data.ToJson());
		}
		
		//------------------------------------------
    }
}
