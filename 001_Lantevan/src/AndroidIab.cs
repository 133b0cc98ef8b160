/*
 * Wraps a Java in-app billing helper so Unity code can set up billing, buy items, consume them and
 * list owned items from C#. Init builds the one shared Java helper and hooks activity results back
 * into it. Every call that uses the helper goes through that static field and stops with a logged
 * error while it is null. Most asynchronous calls post their work to the Android UI thread and
 * hand the helper an AndroidJavaProxy listener. They then wrap the raw Java objects the listener
 * receives as IabResult, Purchase and Inventory before invoking the caller's delegate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidIab
{
    /// <summary>
    /// Java package of the helper and result classes; the proxy classes further down spell this
    /// package out in full, so renaming it means changing both places.
    /// </summary>
    public const string PackageName = "com.lantevan.unityandroidinappbillingplugin.util";
    public const string HelperClassName = PackageName + ".IabHelper";
    public const string ResultClassName = PackageName + ".IabResult";

    /// <summary>
    /// Kept from Init and used only to build the helper.
    /// </summary>
    static string PublicKey;
    /// <summary>
    /// Shared Java helper: null before Init and after Destroy, and the only thing CheckIsInitDone
    /// tests.
    /// </summary>
    static AndroidJavaObject helper;
    
    /// <summary>
    /// Creates the helper with the current activity and key, then subscribes OnActivityResult so
    /// activity results reach the helper. A null or empty key logs an error and leaves the helper
    /// unset, so every later call fails its check. Setup is not started here; StartSetup has to
    /// follow.
    /// </summary>
    public static void Init(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            Debug.LogError("key is null or empty");
            return;
        }

        PublicKey = key;
        helper = new AndroidJavaObject(HelperClassName, AndroidSystem.activity, PublicKey);

        AndroidSystem.onActivityResult += OnActivityResult;
    }

    /// <summary>
    /// Returns false and logs when Init has not run or Destroy has cleared the helper; it says
    /// nothing about whether setup has finished.
    /// </summary>
    static bool CheckIsInitDone()
    {
        if (helper == null)
        {
            Debug.LogError("Call AndroidIab.Init(string publicKey) first");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Unlike CheckIsInitDone, reads the Java helper's mSetupDone field, so it becomes true only
    /// once the helper itself marks setup as done.
    /// </summary>
    public static bool IsInitDone
    {
        get
        {
            if (!CheckIsInitDone())
            {
                return false;
            }
            return helper.Get<bool>("mSetupDone");
        }
    }

    public static void EnableDebug(bool enable, string tag)
    {
        if (!CheckIsInitDone())
        {
            return;
        }
        helper.Call("enableDebugLogging", enable, tag);
    }

    /// <summary>
    /// Posts doWork to the Android UI thread through Unity's current activity and returns without
    /// waiting, so the action runs later and off Unity's main thread. The using only releases the
    /// C# reference to the activity.
    /// </summary>
    public static void RunOnAndroidThread(Action doWork)
    {
        using (var activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"))
        {
            activity.Call("runOnUiThread", new AndroidJavaRunnable(doWork.Invoke));
        }
    }

    /// <summary>
    /// Unlike the other asynchronous calls, starts setup on the calling thread instead of posting
    /// it to the UI thread. The delegate gets the wrapped setup result when the Java listener
    /// fires; without Init it is never called.
    /// </summary>
    public static void StartSetup(Action<IabResult> action)
    {
        var callback = action;
        if (!CheckIsInitDone())
        {
            return;
        }
        helper.Call("startSetup", new OnIabSetupFinishedListener(result =>
        {
            callback(new IabResult(result));
        }));
    }

    /// <summary>
    /// The init check runs inside the posted action, so a helper missing at that moment only logs
    /// an error and callback never fires. requestCode goes to the helper along with the activity,
    /// and the activity result that later arrives through OnActivityResult carries a request code
    /// as well.
    /// </summary>
    public static void LaunchPurchaseFlow(string sku, int requestCode, Action<IabResult, Purchase> callback, string extraData)
    {
        var sku_ = sku;
        int requestCod_ = requestCode;
        var callback_ = callback;
        var extraData_ = extraData;
        RunOnAndroidThread(() =>
        {
            if (!CheckIsInitDone())
            {
                return;
            }
            helper.Call("launchPurchaseFlow", AndroidSystem.activity, sku_, requestCod_, new OnIabPurchaseFinishedListener((result, purchase) =>
            {
                callback_(new IabResult(result), new Purchase(purchase));
            }), extraData_);
        });
    }

    /// <summary>
    /// A null purchase throws when purchase_.jo is read inside the posted action, on the UI thread
    /// rather than in the caller. The callback receives purchase first and result second, the
    /// reverse of the purchase-flow callback.
    /// </summary>
    public static void ConsumeAsync(Purchase purchase, Action<Purchase, IabResult> callback)
    {
        var purchase_ = purchase;
        var callback_ = callback;
        RunOnAndroidThread(() =>
        {
            if (!CheckIsInitDone())
            {
                return;
            }
            helper.Call("consumeAsync", purchase_.jo, new OnConsumeFinishedListener((purhcase_need, result) =>
            {
                callback_(new Purchase(purhcase_need), new IabResult(result));
            }));
        });
    }

    /// <summary>
    /// Copies each purchase's Java object into a java.util.ArrayList on the UI thread and consumes
    /// them all in one helper call; an empty list sends an empty ArrayList.
    /// </summary>
    public static void ConsumeAsync(List<Purchase> purchases, Action<List<Purchase>, List<IabResult>> callback)
    {
        var purchases_ = purchases;
        var callback_ = callback;
        RunOnAndroidThread(() =>
        {
            if (!CheckIsInitDone())
            {
                return;
            }
            AndroidJavaObject arrayList = new AndroidJavaObject("java.util.ArrayList");
            for (int i = 0; i < purchases_.Count; i++)
            {
                // ArrayList.add returns a boolean, so the call is typed bool; the value is
                // discarded.
                arrayList.Call<bool>("add", purchases_[i].jo);
            }

            helper.Call("consumeAsync", arrayList, new OnConsumeMultiFinishedListener((list,results) =>
            {
                var list_ = new List<Purchase>();
                var results_ = new List<IabResult>();
                // The two Java lists are sized and read separately, so each C# list takes whatever
                // length the helper returns. Two purchases with one result each give two entries
                // in both lists, which match by index only as far as the helper keeps that order.
                int size1 = list.Call<int>("size");
                int size2 = results.Call<int>("size");
                for(int i=0;i<size1;i++){
                    list_.Add(new Purchase(list.Call<AndroidJavaObject>("get",i)));
                }
                for(int i=0;i<size2;i++){
                    results_.Add(new IabResult(results.Call<AndroidJavaObject>("get",i)));
                }
                callback_(list_,results_);
            }));
        });
    }

    /// <summary>
    /// Both wrappers are built whatever the result says, so callers check IsSuccess before trusting
    /// the inventory.
    /// </summary>
    public static void QueryInventoryAsync(Action<IabResult,Inventory> callback)
    {
        var callback_ = callback;
        RunOnAndroidThread(() =>
        {
            if (!CheckIsInitDone())
            {
                return;
            }
            helper.Call("queryInventoryAsync", new QueryInventoryFinishedListener((result, inventory) =>
            {
                callback_(new IabResult(result),new Inventory(inventory));
            }));
        });
    }

    /// <summary>
    /// Subscribed in Init; forwards every activity result to the helper and ignores the bool it
    /// returns. After Destroy the handler stays subscribed but stops at the check.
    /// </summary>
    static void OnActivityResult(int requestCode, int resultCode, AndroidJavaObject data)
    {
        if (!CheckIsInitDone())
        {
            return;
        }
        helper.Call<bool>("handleActivityResult", requestCode, resultCode, data);
    }

    /// <summary>
    /// Disposes the Java helper and clears the field; from then on every call that needs the helper
    /// logs an error until Init runs again.
    /// </summary>
    public static void Destroy()
    {
        if (!CheckIsInitDone())
        {
            return;
        }
        helper.Call("dispose");
        helper = null;
    }
}

/// <summary>
/// Each member calls into the Java result object again; nothing is cached, and a null jo fails on
/// first use.
/// </summary>
public class IabResult
{
    AndroidJavaObject joIabResult;

    public IabResult(AndroidJavaObject jo)
    {
        joIabResult = jo;
    }

    public bool IsSuccess
    {
        get { return joIabResult.Call<bool>("isSuccess"); }
    }

    public override string ToString()
    {
        return joIabResult.Call<string>("toString");
    }
}

/// <summary>
/// Wraps a Java purchase; jo is exposed so ConsumeAsync can hand the same Java object back to the
/// helper. Each getter is a separate call into Java.
/// </summary>
public class Purchase
{
    AndroidJavaObject joPurchase;

    public Purchase(AndroidJavaObject jo)
    {
        joPurchase = jo;
    }

    public AndroidJavaObject jo
    {
        get
        {
            return joPurchase;
        }
    }

    public string GetOriginalJson()
    {
        return jo.Call<string>("getOriginalJson");
    }

    public string GetDeveloperPayload()
    {
        return jo.Call<string>("getDeveloperPayload");
    }

    public string GetOrderId()
    {
        return jo.Call<string>("getOrderId");
    }

    public string GetItemType()
    {
        return jo.Call<string>("getItemType");
    }

    public string GetToken()
    {
        return jo.Call<string>("getToken");
    }

    public string GetSignature()
    {
        return jo.Call<string>("getSignature");
    }

    public string GetSku()
    {
        return jo.Call<string>("getSku");
    }

    public string GetPackageName()
    {
        return jo.Call<string>("getPackageName");
    }

    public override string ToString()
    {
        return joPurchase.Call<string>("toString");
    }
}

public class Inventory
{
    AndroidJavaObject joInventory;

    public Inventory(AndroidJavaObject jo)
    {
        joInventory = jo;
    }

    public AndroidJavaObject jo
    {
        get
        {
            return joInventory;
        }
    }

    public bool HasPurchase(string sku)
    {
        return jo.Call<bool>("hasPurchase", sku);
    }

    /// <summary>
    /// Makes two Java calls, checking hasPurchase first so an unowned sku yields null instead of a
    /// Purchase.
    /// </summary>
    public Purchase GetPurchase(string sku)
    {
        if(!HasPurchase(sku))
            return null;

        AndroidJavaObject purchase = jo.Call<AndroidJavaObject>("getPurchase", sku);

        return new Purchase(purchase);
    }
}

//--------------Proxy---------------------------------

public class OnIabSetupFinishedListener : AndroidJavaProxy
{
    Action<AndroidJavaObject> onIabSetupFinishedAction;
    /// <summary>
    /// Implements the nested Java listener interface named in the base call. Unity routes each Java
    /// interface call to the C# method of the same name, so onIabSetupFinished has to keep that
    /// exact name and parameter count.
    /// </summary>
    public OnIabSetupFinishedListener(Action<AndroidJavaObject> onIabSetupFinished)
        : base("com.lantevan.unityandroidinappbillingplugin.util.IabHelper$OnIabSetupFinishedListener")
    {
        this.onIabSetupFinishedAction = onIabSetupFinished;
    }

    /// <summary>
    /// Runs on whatever Java thread fires the listener and passes the raw result on for AndroidIab
    /// to wrap.
    /// </summary>
    void onIabSetupFinished(AndroidJavaObject result)
    {
        onIabSetupFinishedAction(result);
    }
}

public class OnIabPurchaseFinishedListener : AndroidJavaProxy
{
    Action<AndroidJavaObject,AndroidJavaObject> onIabPurchaseFinishedListener;
    /// <summary>
    /// Same pattern for purchase completion: Java delivers the result first, then the purchase.
    /// </summary>
    public OnIabPurchaseFinishedListener(Action<AndroidJavaObject,AndroidJavaObject> onIabPurchaseFinishedListener)
        : base("com.lantevan.unityandroidinappbillingplugin.util.IabHelper$OnIabPurchaseFinishedListener")
    {
        this.onIabPurchaseFinishedListener = onIabPurchaseFinishedListener;
    }

    void onIabPurchaseFinished(AndroidJavaObject result, AndroidJavaObject purchase)
    {
        onIabPurchaseFinishedListener(result, purchase);
    }
}

public class OnConsumeFinishedListener : AndroidJavaProxy
{
    Action<AndroidJavaObject,AndroidJavaObject> onConsumeFinishedListener;
    /// <summary>
    /// Consume completion arrives as purchase, then result, and ConsumeAsync keeps that order in
    /// its callback.
    /// </summary>
    public OnConsumeFinishedListener(Action<AndroidJavaObject,AndroidJavaObject> onConsumeFinishedListener)
        : base("com.lantevan.unityandroidinappbillingplugin.util.IabHelper$OnConsumeFinishedListener")
    {
        this.onConsumeFinishedListener = onConsumeFinishedListener;
    }

    void onConsumeFinished(AndroidJavaObject purchase, AndroidJavaObject result)
    {
        onConsumeFinishedListener(purchase, result);
    }
}

public class OnConsumeMultiFinishedListener : AndroidJavaProxy
{
    Action<AndroidJavaObject,AndroidJavaObject> onConsumeMultiFinishedListener;
    /// <summary>
    /// Delivers two Java lists, which ConsumeAsync reads element by element.
    /// </summary>
    public OnConsumeMultiFinishedListener(Action<AndroidJavaObject,AndroidJavaObject> onConsumeMultiFinishedListener)
        : base("com.lantevan.unityandroidinappbillingplugin.util.IabHelper$OnConsumeMultiFinishedListener")
    {
        this.onConsumeMultiFinishedListener = onConsumeMultiFinishedListener;
    }

    void onConsumeMultiFinished(AndroidJavaObject pruchases, AndroidJavaObject results)
    {
        onConsumeMultiFinishedListener(pruchases, results);
    }
}

public class QueryInventoryFinishedListener : AndroidJavaProxy
{
    Action<AndroidJavaObject,AndroidJavaObject> onQueryInventoryFinishedAction;
    /// <summary>
    /// Delivers the query result first, then the inventory.
    /// </summary>
    public QueryInventoryFinishedListener(Action<AndroidJavaObject, AndroidJavaObject > onQueryInventoryFinished)
        : base("com.lantevan.unityandroidinappbillingplugin.util.IabHelper$QueryInventoryFinishedListener")
    {
        this.onQueryInventoryFinishedAction = onQueryInventoryFinished;
    }

    void onQueryInventoryFinished(AndroidJavaObject result, AndroidJavaObject inventory)
    {
        onQueryInventoryFinishedAction(result, inventory);
    }
}
