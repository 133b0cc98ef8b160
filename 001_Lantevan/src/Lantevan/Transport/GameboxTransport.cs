/*
 * Fetches a first-page ad as a coroutine. The request is serialized to JSON and sent to the
 * loadads service over an HTTP RPC channel, and the reply text is mapped to FirstPageAd. Call
 * StartGetGameAds, then yield on the returned coroutine or poll isDone before reading ad.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace Lantevan.Transport
{
    public class GameboxTransport
    {
        private const string serviceName = "loadads";

        private IRpcChannel _rpcChannel;
        private FirstPageAd _ad;
        private bool _isDone;
        public GameboxTransport()
        {
            _rpcChannel = new RpcHttpChannel(new GameBoxTransportConfig());
            // Starts as true so that isDone reads as idle before any request.
            _isDone = true;
        }

        private IEnumerator GetGameAdsCortinue(FirstPageAdRemote adRemote)
        {
            _isDone = false;
            string jsonString = JsonMapper.ToJson(adRemote);

            yield return _rpcChannel.StartInvokeJSON(serviceName, jsonString);

            // With no reply text, ad keeps its earlier value, or null, yet isDone still turns
            // true.
            if (_rpcChannel.text != null)
            {
                _ad = JsonMapper.ToObject<FirstPageAd>(_rpcChannel.text);
            }
            _isDone = true;
        }

        public Coroutine StartGetGameAds(FirstPageAdRemote adRemote)
        {
            return FTTransportRunner.RunCoroutine(GetGameAdsCortinue(adRemote));
        }

        public FirstPageAd ad
        {
            get
            {
                return _ad;
            }
        }


        public bool isDone
        {
            get
            {
                return _isDone;
            }
        }
    }
}
