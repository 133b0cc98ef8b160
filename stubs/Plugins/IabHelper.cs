// Stand-in for the Java Google Play billing helper that AndroidIab drives (IabHelper, IabResult, Purchase, Inventory):
// set-up succeeds and every purchase ends unpaid; only a test's own Pay call makes one paid.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace com.lantevan.unityandroidinappbillingplugin.util
{
	public class IabHelper
	{
		const int ResponseOk = 0;
		const int ResponseUserCanceled = 1;
		const int ResponseItemNotOwned = 8;

		static readonly List<string> sPaidSkus = new List<string>();

		bool mSetupDone;
		readonly List<AndroidJavaObject> mOwned = new List<AndroidJavaObject>();

		public IabHelper(AndroidJavaObject context, string base64PublicKey)
		{
		}

		// For tests: the next purchase flow of this sku is paid.
		public static void Pay(string sku)
		{
			sPaidSkus.Add(sku);
		}

		void enableDebugLogging(bool enable, string tag)
		{
		}

		void startSetup(AndroidJavaProxy listener)
		{
			mSetupDone = true;
			Answer(listener, "onIabSetupFinished", Result(ResponseOk, "Setup successful."));
		}

		void launchPurchaseFlow(AndroidJavaObject activity, string sku, int requestCode, AndroidJavaProxy listener, string extraData)
		{
			if (!sPaidSkus.Remove(sku))
			{
				Answer(listener, "onIabPurchaseFinished", Result(ResponseUserCanceled, "User canceled."), null);
				return;
			}
			AndroidJavaObject purchase = new AndroidJavaObject(typeof(Purchase).FullName, sku, extraData);
			mOwned.Add(purchase);
			Answer(listener, "onIabPurchaseFinished", Result(ResponseOk, "Success"), purchase);
		}

		// One purchase, or (from AndroidIab's list overload) a java.util.ArrayList, which holds nothing here.
		void consumeAsync(AndroidJavaObject purchases, AndroidJavaProxy listener)
		{
			if (purchases == null || mOwned.Contains(purchases))
			{
				bool owned = mOwned.Remove(purchases);
				AndroidJavaObject result = owned ? Result(ResponseOk, "Successful consume.") : Result(ResponseItemNotOwned, "Item not owned.");
				Answer(listener, "onConsumeFinished", purchases, result);
				return;
			}
			Answer(listener, "onConsumeMultiFinished", purchases, new AndroidJavaObject("java.util.ArrayList"));
		}

		void queryInventoryAsync(AndroidJavaProxy listener)
		{
			Answer(listener, "onQueryInventoryFinished", Result(ResponseOk, "Inventory refresh successful."), new AndroidJavaObject(typeof(Inventory).FullName, mOwned));
		}

		bool handleActivityResult(int requestCode, int resultCode, AndroidJavaObject data)
		{
			return false;
		}

		void dispose()
		{
			mSetupDone = false;
		}

		static AndroidJavaObject Result(int response, string message)
		{
			return new AndroidJavaObject(typeof(IabResult).FullName, response, message);
		}

		// Calls the listener's method of that name, as Java calls an AndroidJavaProxy.
		static void Answer(AndroidJavaProxy listener, string methodName, params object[] args)
		{
			MethodInfo method = listener.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method.Invoke(listener, args);
		}
	}

	public class IabResult
	{
		readonly int mResponse;
		readonly string mMessage;

		public IabResult(int response, string message)
		{
			mResponse = response;
			mMessage = message;
		}

		bool isSuccess()
		{
			return mResponse == 0;
		}

		string toString()
		{
			return "IabResult: " + mMessage + " (response: " + mResponse + ")";
		}
	}

	public class Purchase
	{
		readonly string mSku;
		readonly string mDeveloperPayload;

		public Purchase(string sku, string developerPayload)
		{
			mSku = sku;
			mDeveloperPayload = developerPayload;
		}

		string getSku()
		{
			return mSku;
		}

		string getOriginalJson()
		{
			return "{\"productId\":\"" + mSku + "\",\"developerPayload\":\"" + mDeveloperPayload + "\"}";
		}

		// Nothing here holds Google's key, so a purchase is never signed.
		string getSignature()
		{
			return "";
		}
	}

	public class Inventory
	{
		readonly List<AndroidJavaObject> mPurchases;

		public Inventory(List<AndroidJavaObject> purchases)
		{
			mPurchases = new List<AndroidJavaObject>(purchases);
		}

		bool hasPurchase(string sku)
		{
			return getPurchase(sku) != null;
		}

		AndroidJavaObject getPurchase(string sku)
		{
			return mPurchases.Find(p => p.Call<string>("getSku") == sku);
		}
	}
}
