/*
 * Handles push 295 after a purchase. It finds the IAP item by ID, reports the quantity gained to
 * DRIAPHelper and logs the purchase; unknown item IDs and other message types are ignored.
 */
using Lantevan.JallaBex.Protocol.Common;
using BrariRio.ClientAPI;
using System;
using Thrift.Protocol;

public class PublishAccountFillServlet : IServlet
{
  public int getID()
  {
    return 295;
  }

  public void onInfo(TBase info)
  {
    TBase message = info;
    MainThreadRunner.Run(() =>
    {
      if (message is PublishAccountFill)
      {
        var r = (PublishAccountFill)(message);
        var iAPItem = ShopController.FindIAPItemByID(r.ItemId);
        if (iAPItem != null)
        {
          // The gain is the server's balance after the fill minus the local balance, which is gold
          // for gold items and Dollar otherwise. For example, 1500 on the server against 1000
          // locally reports 500, and the value is truncated to int.
          var getQuantity = 0f;
          if (iAPItem.Type == IAPType.Gold)
          {
            getQuantity = r.GoldInSeverAfterFill - UserProfile.Gold;
          }
          else
          {
            getQuantity = r.DiamondInSeverAfterFill - UserProfile.Dollar;
          }

          DRIAPHelper.NotifyPurchaseDone(iAPItem.Type, (int)getQuantity);
          DataAnalysis.LogCompleteIAP(iAPItem);
        }
      }
    });
  }

  public TBase onRequest(TBase request)
  {
    throw new NotSupportedException();
  }
}
