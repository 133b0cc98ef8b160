/*
 * Wires two offerwall buttons: the Tapjoy button opens its offers and logs the start, while the
 * second button only logs a start for its offerwall type.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class ShopOfferWallView : BaseMonoBehaviour {
    [SerializeField]
    private TouchableObject _taptapOfferwall;
    [SerializeField]
    private TouchableObject _sponsepayOfferwall;

    private void Awake()
    {
        this._taptapOfferwall.SetClickEvent(delegate()
        {
            TapjoyPlugin.ShowOffers();
            DataAnalysis.LogStartOfferwall(OfferwallType.Tapjoy);
        });
        this._sponsepayOfferwall.SetClickEvent(delegate()
        {
            DataAnalysis.LogStartOfferwall(OfferwallType.SponsePay);
        });
    }

    private void Update()
    {

    }
}
