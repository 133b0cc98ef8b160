/*
 * Runs Google Play in-app purchases through AndroidIab and has the server check each one through
 * DRNetwork before any reward is granted. LaunchPurchase opens the store flow and sends the signed
 * receipt to VerifyPurchase. When the server reports a purchase as paid but not consumed,
 * ProcessPurchaseVerify consumes it with the store and sends it to VerifyConsume, and
 * ProcessConsumeVerify then raises onPurchaseDone for each item confirmed as consumed.
 * ConsumeCachedItems repeats the same verify, consume and re-verify chain for purchases already
 * sitting in the store inventory. Setup must run first, and its result is kept in
 * m_isSetupSuccess, which the cached-item routine reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Error;
using UnityEngine;

public class DRIAPHelper
{
    private const string LicenseKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

    /// <summary>
    /// Raised with the item's IAPType and the amount returned by the server, once for each verified
    /// and consumed result in ProcessConsumeVerify.
    /// </summary>
    public static event Action<IAPType, int> onPurchaseDone;

    /// <summary>
    /// Written only by the StartSetup callback, so it stays false until that callback arrives with
    /// a successful result.
    /// </summary>
    private static bool m_isSetupSuccess;

    #region Init
    public static void Setup()
    {
        AndroidIab.Init(LicenseKey);
        // The setup result arrives later through this callback, so m_isSetupSuccess is not yet
        // meaningful when Setup returns.
        AndroidIab.StartSetup(delegate(IabResult result) { m_isSetupSuccess = result.IsSuccess;});
    }

    #endregion


    public static void NotifyPurchaseDone(IAPType type, int amount)
    {
        // Skips the call when no listener is subscribed, which would otherwise throw a
        // NullReferenceException.
        if (onPurchaseDone != null)
        {
            onPurchaseDone(type, amount);
        }
    }

    /// <summary>
    /// The message is appended to the fixed prefix, so the default empty message shows the prefix
    /// alone.
    /// </summary>
    private static void ShowInvaildPurchase(string message = "")
    {
        WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
        WarningDialogSetting setting = new WarningDialogSetting();
        setting.warningStr = "Invaild Purchase:" + message;
        setting.showOneOption = false;
        dialog.Setup(setting);
        dialog.Show();
    }


    /// <summary>
    /// Handles the server verdict for one fresh purchase. Invalid shows a warning and logs a
    /// failure, PurchasedNotConsumed consumes and then re-verifies, and any other result matches no
    /// case and does nothing.
    /// </summary>
    private static void ProcessPurchaseVerify(Purchase purchase, VerifyResult result)
    {
        if (purchase == null)
        {
            Debug.Log("purchase is null");
            return;
        }


        if (result == null)
        {
            Debug.Log("verify is null");
            return;
        }

        // The item may be null for an unknown productId; here it is only passed to the analytics
        // calls.
        IAPItem item = ShopController.FindIAPItemByID(result.productId);

        switch (result.result)
        {
            case IAPResult.Invalid:
                ShowInvaildPurchase();
                DataAnalysis.LogFailedAIP(item, "PurchaseVerifyError:Invaild");
                break;
            case IAPResult.PurchasedNotConsumed:
                DialogManager.ShowNetworking();
                // The store consume must succeed before the server is asked to verify it. On
                // failure the purchase stays in the inventory, where ConsumeCachedItems later
                // finds and retries it.
                AndroidIab.ConsumeAsync(purchase, delegate(Purchase p, IabResult r)
                {
                    DialogManager.HideNetworking();

                    if (!r.IsSuccess)
                    {
                        DataAnalysis.LogFailedAIP(item, "ConsumeFailed:" + r);
                        Debug.LogError(r);
                        return;
                    }

                    // The signature and original JSON of the consumed purchase are what the server
                    // checks.
                    VerifyPara para = new VerifyPara();
                    para.sign = purchase.GetSignature();
                    para.signedData = purchase.GetOriginalJson();

                    // This second networking indicator covers the VerifyConsume round trip,
                    // because the first one was already hidden when the consume finished.
                    DialogManager.ShowNetworking();
                    List<VerifyPara> paras = new List<VerifyPara>() { para };
                    DRNetwork.VerifyConsume(paras, w =>
                    {
                        DialogManager.HideNetworking();
                        DRIAPHelper.ProcessConsumeVerify(w);
                    });
                });
                break;
        }
    }


    /// <summary>
    /// Grants rewards for each result marked PurchasedAndConsumed, first in forPlayer and then in
    /// forFriend. A null response counts as a failed consume verification.
    /// </summary>
    private static void ProcessConsumeVerify(ResponseVerifyIAP result)
    {
        if (result == null)
        {
            ShowInvaildPurchase("Verify Consume Failed!");
            return;
        }

        for (int i = 0; i < result.forPlayer.Count; i++)
        {
            VerifyResult verifyResult = result.forPlayer[i];
            IAPItem item = ShopController.FindIAPItemByID(verifyResult.productId);
            if (verifyResult.result == IAPResult.PurchasedAndConsumed)
            {
                // An unknown product id skips the reward without logging a failure.
                if (item != null)
                {
                    NotifyPurchaseDone(item.Type, verifyResult.amount);
                    DataAnalysis.LogCompleteIAP(item);
                }
            }
            else
            {
                // The item may be null here, and the raw result value is appended to the failure
                // reason.
                DataAnalysis.LogFailedAIP(item, "ConsumeVerifyFailed:" + verifyResult.result);
            }
        }

        // forFriend is optional and skipped when null. Its results go through the same grant path,
        // so onPurchaseDone fires for them as well.
        if (result.forFriend != null)
        {
            for (int i = 0; i < result.forFriend.Count; i++)
            {
                VerifyResult verifyResult = result.forFriend[i];
                IAPItem item = ShopController.FindIAPItemByID(verifyResult.productId);
                if (verifyResult.result == IAPResult.PurchasedAndConsumed)
                {
                    if (item != null)
                    {
                        NotifyPurchaseDone(item.Type, verifyResult.amount);
                        DataAnalysis.LogCompleteIAP(item);
                    }
                }
                else
                {
                    DataAnalysis.LogFailedAIP(item, "ConsumeVerifyFailed:" + verifyResult.result);
                }
            }
        }

    }


    #region Show Not Support
    /// <summary>
    /// Shown when the IAB library has not finished initialising and a purchase cannot start.
    /// </summary>
    private static void ShowNotSupport()
    {
        WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();

        WarningDialogSetting setting = new WarningDialogSetting();
        setting.showOneOption = false;
        setting.warningStr = "Failed to Setup Goole Play InApp Purchase.";
        dialog.Setup(setting);
        dialog.Show();
    }

    #endregion


    #region Launch Purchase

    /// <summary>
    /// Starts a purchase: it checks that AndroidIab is initialised, logs the start, opens the store
    /// flow, and sends the resulting receipt for server verification.
    /// </summary>
    public static void LaunchPurchase(IAPItem item)
    {
        // Gates on the library's own IsInitDone flag. When that flag is false, the purchase is
        // refused and logged as NotSupport.
        if (!AndroidIab.IsInitDone)
        {
            ShowNotSupport();
            DataAnalysis.LogFailedAIP(item, "NotSupport");
            return;
        }

        DataAnalysis.LogStartIAP(item);

        AndroidIab.LaunchPurchaseFlow(item.googlePlayId, 10001,
            delegate(IabResult result, Purchase purchase)
            {
                if (!result.IsSuccess)
                {
                    Debug.LogError(result);
                    DataAnalysis.LogFailedAIP(item, result.ToString());
                    ShowInvaildPurchase(result.ToString());
                    return;
                }

                // Only one purchase is sent, so the server is expected to answer with exactly one
                // VerifyResult in forPlayer.
                VerifyPara para = new VerifyPara();
                para.sign = purchase.GetSignature();
                para.signedData = purchase.GetOriginalJson();

                DialogManager.ShowNetworking();
                List<VerifyPara> paras = new List<VerifyPara>() { para };
                DRNetwork.VerifyPurchase(paras, delegate(ResponseVerifyIAP p)
                {
                    // Dialog and logging work is moved onto the main thread through
                    // MainThreadRunner.
                    MainThreadRunner.Run(() =>
                    {
                        DialogManager.HideNetworking();
                        // Any count other than one, such as 0 or 2, is logged as a mismatch, and
                        // the purchase is not processed.
                        if (p.forPlayer.Count != 1)
                        {
                            DataAnalysis.LogFailedAIP(item, "PurchaseVerifyError:List Length Not Match.");
                            Debug.LogError("Result List Length does not match!");
                            return;
                        }

                        // Exceptions from processing are logged as a failure instead of escaping
                        // the main-thread callback.
                        try
                        {
                            ProcessPurchaseVerify(purchase, p.forPlayer[0]);
                        }
                        catch (Exception e)
                        {
                            DataAnalysis.LogFailedAIP(item, "ProcessPurchaseVerifyException:" + e.Message);
                            Debug.LogException(e);
                        }
                    });
                }, delegate(ServerError x)
                {
                    // The server error code becomes the message appended to the warning text.
                    ShowInvaildPurchase(x.Code.ToString());
                });
            }, "dragracing");
    }
    #endregion


    #region Consume Cached Items
    /// <summary>
    /// Recovers purchases left in the store inventory. It waits, queries the inventory, verifies
    /// every owned shop item, consumes those reported as PurchasedNotConsumed, and re-verifies the
    /// consumed ones.
    /// </summary>
    private static IEnumerator RoutineConsumeCachedItems()
    {
        // Yields one frame per pass while all three conditions hold. The wait ends as soon as
        // setup has succeeded, the shop list has items, or the network is off.
        while (!m_isSetupSuccess && ShopController.iapItems.Count == 0 && DRNetwork.IsNetOn)
        {
            yield return 0;
        }

        AndroidIab.QueryInventoryAsync(delegate(IabResult result, Inventory inventory)
        {
            if (!result.IsSuccess)
            {
                Debug.LogError(result.ToString());
                return;
            }

            List<VerifyPara> paras = new List<VerifyPara>();

            List<IAPItem> items = ShopController.iapItems;

            List<Purchase> purchases = new List<Purchase>();

            // purchases and paras are filled in the same order, so index i in the server's
            // forPlayer list refers back to purchases[i].
            for (int i = 0; i < items.Count; i++)
            {
                if (inventory.HasPurchase(items[i].googlePlayId))
                {
                    Purchase p = inventory.GetPurchase(items[i].googlePlayId);
                    purchases.Add(p);
                    VerifyPara para = new VerifyPara();
                    para.sign = p.GetSignature();
                    para.signedData = p.GetOriginalJson();
                    paras.Add(para);
                }
            }

            DRNetwork.VerifyPurchase(paras, delegate(ResponseVerifyIAP results)
            {
                MainThreadRunner.Run(() =>
                {
                    List<Purchase> need_consume_purchases = new List<Purchase>();

                    for (int i = 0; i < results.forPlayer.Count; i++)
                    {
                        VerifyResult verifyResult = results.forPlayer[i];
                        if (verifyResult.result == IAPResult.PurchasedNotConsumed)
                        {
                            // This relies on that positional match between forPlayer results and
                            // the purchases sent.
                            need_consume_purchases.Add(purchases[i]);
                        }
                    }

                    AndroidIab.ConsumeAsync(need_consume_purchases, delegate(List<Purchase> successItems, List<IabResult> results1)
                    {
                        List<VerifyPara> verifyParas = new List<VerifyPara>();

                        // successItems and results1 are read at the same index, so each consume
                        // result pairs with the purchase in that position. Only successful
                        // consumes are sent for re-verification.
                        for (int i = 0; i < successItems.Count; i++)
                        {
                            if (results1[i].IsSuccess)
                            {
                                VerifyPara v = new VerifyPara();
                                v.sign = successItems[i].GetSignature();
                                v.signedData = successItems[i].GetOriginalJson();
                                verifyParas.Add(v);
                            }
                        }

                        Debug.Log("Start verify consume");

                        //Re-Verify.
                        DRNetwork.VerifyConsume(verifyParas, ProcessConsumeVerify);
                    });
                });
            });
        });
    }

    /// <summary>
    /// Runs the recovery routine on MainThreadRunner. Setup should come first so the wait loop can
    /// end on m_isSetupSuccess.
    /// </summary>
    public static void ConsumeCachedItems()
    {
        MainThreadRunner.RunCoroutine(RoutineConsumeCachedItems());
    }

    #endregion

}
