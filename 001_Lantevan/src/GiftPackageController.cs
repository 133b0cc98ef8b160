/*
 * Keeps the current list of gift packages, each offering a car for a gold price, along with an
 * expiry deadline per package. Setup replaces the list, drops packages whose car the garage
 * already owns or has on delivery, and then records a deadline for each package left. BuyPackage
 * checks gold and opens a price confirmation, and confirming sends the purchase request. The
 * response removes the package, adds the car and overwrites the player's gold and dollars. Remove
 * is the shared exit path: it deletes the list entry, raises delegateOnPackageRemoved and drops
 * the deadline.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class GiftPackageController
{
	private static GiftPackages _packages;
	/// <summary>
	/// Maps each gift ID to an absolute local deadline; an ID with no entry counts as having no
	/// time left.
	/// </summary>
	public static Dictionary<int, DateTime> _packageIDToDateDic = new Dictionary<int, DateTime>();

	private static event Action<GiftPackageBean> _delegateOnPackageRemoved;
	public static event Action<GiftPackageBean> delegateOnPackageRemoved {
		add{
			_delegateOnPackageRemoved += value;
		}
		remove{
			_delegateOnPackageRemoved -= value;
		}
	}

	public static GiftPackages packages {
		get {
			return _packages;
		}
		private set {
			_packages = value;
		}
	}

	public static void Setup(GiftPackages packs)
	{
		GiftPackageController.packages = packs;
		_packageIDToDateDic.Clear();
		
		// Filtering runs before deadlines are recorded, so packages removed here never get a
		// deadline entry.
		FilterPackages ();
		if (packs != null) {
			for (int i = 0; i < packs.packages.Count; ++i) {
				// A deadline is now plus ExpiredTime seconds, so ExpiredTime 3600 gives a deadline
				// one hour after Setup. When GiftIDs repeat, the first package's deadline is kept.
				if(!_packageIDToDateDic.ContainsKey(packs.packages[i].GiftID))
				{
					_packageIDToDateDic.Add(packs.packages[i].GiftID, DateTime.Now + TimeSpan.FromSeconds(packs.packages[i].ExpiredTime));
				}
			}
		}
	}

	private static void FilterPackages()
	{
		if (packages != null)
		{
			// Walks backwards so that RemoveAt does not shift entries that have not been visited
			// yet.
			for (int i = packages.packages.Count - 1; i >= 0; --i) {
				GiftPackageBean package = packages.packages[i];
				if(GarageProfile.IsOwnedOrOnDeliver(package.CarID))
				{
					packages.packages.RemoveAt(i);
				}
			}
		}
	}

	public static void RemoveAllTimeOverPackages()
	{
		if (packages != null) {
			for (int i = packages.packages.Count - 1; i >= 0; -- i) {
				GiftPackageBean package = packages.packages[i];
				// Zero or negative remaining time, or an ID with no recorded deadline, removes the
				// package.
				if (GetTimeRemain (package.GiftID) <= TimeSpan.Zero) {
					Remove(package.GiftID);
				}
			}
		}
	}



	private static void ShowNoEnoughGoldDialog ()
	{
		NoEnoughDialog dialog = DialogManager.LoadDialog<NoEnoughDialog> ();
		dialog.CurrencyType = PurchaseType.Gold;
		dialog.Show ();
	}

	public static void BuyPackage (int packageID)
	{
		if (packages != null) {
			for (int i = 0; i < packages.packages.Count; i ++) {
				GiftPackageBean package = packages.packages[i];
				if (package.GiftID == packageID) {
					CarDataObject carObj = GameConfig.FindCarByID (package.CarID);
					if(carObj == null)
					{
						return;
					}

					// Only gold is compared against Price.
					if(UserProfile.Gold < package.Price)
					{
						ShowNoEnoughGoldDialog();
						return;
					}

					PriceDialog dialog = DialogManager.LoadDialog<PriceDialog>();
					PriceDialogSetting setting = new PriceDialogSetting();
					// Regular prices are zero and both promotion prices are set to the package
					// Price.
					setting.cashPrice = 0;
					setting.CashPromotionPrice = package.Price;
					
					setting.goldPrice = 0;
					setting.GoldPromotionPrice = package.Price;

					setting.tip = StringConfig.GetString("textSure");
					// The callback captures this package and car, so confirming later buys exactly
					// what was found here.
					setting.okEvent = ()=>{
						ConfirmBuyPackage(package, carObj);
					};

					setting.leftInactiveImageRegion = UserProfile.DollarCurrencyRegion;
					setting.rightInactiveImageRegion = UserProfile.GoldCurrencyRegion;

					dialog.Setup(setting);
					dialog.Show();
					// Only the first package with a matching ID is handled.
					return;
				}
			}
		}
	}

	private static void ConfirmBuyPackage(GiftPackageBean package, CarDataObject carObj)
	{
		GiftPackageBean realPackage = package;
		
		// The networking overlay stays up until the response callback hides it.
		DialogManager.ShowNetworking();
		// A fresh GUID string is sent with every request.
		DRNetwork.RequestBuyPackage(realPackage.GiftID, System.Guid.NewGuid().ToString(), carObj.requestCode, carObj.requestMd5, realPackage.Price, delegate (ResponseBuyGiftPackage rspObj) {
			DialogManager.HideNetworking();

			Remove (realPackage.GiftID);
			GarageProfile.AddCar(new CarProfile((int)rspObj.CarID, true));
			// Gold and dollars are replaced by the totals from the response rather than adjusted
			// locally.
			UserProfile.Gold = (int)rspObj.GoldNum;
			UserProfile.Dollar = (int)rspObj.DollarNum;

			DataAnalysis.LogBuyGift(realPackage);
		});
	}

	public static TimeSpan GetTimeRemain (int packageID)
	{
		if (!_packageIDToDateDic.ContainsKey (packageID)) {
			return TimeSpan.Zero;
		}
		// Goes negative once the deadline has passed.
		return _packageIDToDateDic[packageID] - DateTime.Now;
	}

	public static GiftPackageBean FindPackageByGiftID (int id)
	{
		if (packages != null) {
			for (int i = 0; i < packages.packages.Count; i ++) {
				GiftPackageBean package = packages.packages[i];
				if (package.GiftID == id) {
					return package;
				}
			}
		}
		return null;
	}

	public static GiftPackageBean FindPackageByCarID (int carID)
	{
		if (packages != null) {
			for (int i = 0; i < packages.packages.Count; i ++) {
				GiftPackageBean package = packages.packages[i];
				if (package.CarID == carID) {
					return package;
				}
			}
		}
		return null;
	}

	public static void Remove (int packageID)
	{
		for (int i = 0; i < packages.packages.Count; i ++) {
			GiftPackageBean package = packages.packages [i];
			if (package.GiftID == packageID) {
				packages.packages.RemoveAt (i);
				if(_delegateOnPackageRemoved != null)
				{
					// Listeners receive the removed package after it has already left the list.
					_delegateOnPackageRemoved(package);
				}
				break;
			}
		}
		// The deadline entry is dropped even when no package in the list matched.
		_packageIDToDateDic.Remove (packageID);
	}
}
