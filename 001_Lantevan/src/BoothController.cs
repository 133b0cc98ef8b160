using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The car dealer: which car is on show, the UI over it, and buying. A bought car is not owned at
/// once; it goes on delivery, as the server says.
/// </summary>
public static class BoothController
{
	public static event Action delegateOnLoadDone;
	public static event Action<int> delegateOnCarChanged;
	public static event Action<int> delegateOnCarOrdered;
	public static event Action<bool> delegateOnUIVisible;
	public static event Action<bool> delegateOnBuyButtonAble;
	public static event Action<bool> delegateOnTutorialCommonDialogVisible;
	public static event Action<int> delegateOnAniDoneForTutorial;

	/// <summary>Car to show when the booth opens; -1 picks the first car of defaultTab.</summary>
	public static int PreSelectCarID = -1;
	public static int defaultTab;

	/// <summary>False while the shown car is being swapped; touches are ignored then.</summary>
	public static bool changingCar;
	public static bool isSwipeNotAllowed;

	static int _currentCarId = -1;
	static bool _uiVisible = true;

	public static void Reset()
	{
		PreSelectCarID = -1;
		defaultTab = 0;
		_currentCarId = -1;
		_uiVisible = true;
		changingCar = false;
		isSwipeNotAllowed = false;
	}

	/// <summary>
	/// The car the booth starts with: the preselected one, else the first of the default tab.
	/// </summary>
	public static int displayCar
	{
		get
		{
			if (_currentCarId >= 0) return _currentCarId;
			if (PreSelectCarID >= 0) return PreSelectCarID;
			CarDataObject first = GameConfig.Instance.carOption.FindByIndex((CarDataCollection.Collection)defaultTab, 0);
			return first == null ? -1 : first.carId;
		}
	}

	public static void LoadDone()
	{
		_currentCarId = displayCar;
		PreSelectCarID = -1;
		if (delegateOnLoadDone != null) delegateOnLoadDone();
	}

	/// <summary>
	/// The car on show (from the booth's opening, as its UI reads it while waking); setting another
	/// one tells the scene and the UI to switch to it.
	/// </summary>
	public static int s_CurrentCarId
	{
		get { return displayCar; }
		set
		{
			if (_currentCarId == value) return;
			_currentCarId = value;
			if (delegateOnCarChanged != null) delegateOnCarChanged(value);
		}
	}

	public static bool UIVisible
	{
		get { return _uiVisible; }
	}

	public static void SetUIVisible(bool visible)
	{
		if (_uiVisible == visible) return;
		_uiVisible = visible;
		if (delegateOnUIVisible != null) delegateOnUIVisible(visible);
	}

	public static void AniDoneForTutorial(int tab)
	{
		if (delegateOnAniDoneForTutorial != null) delegateOnAniDoneForTutorial(tab);
	}

	/// <summary>
	/// Dollar price of a car after the player's price multiplier, rounded up.
	/// </summary>
	public static int DollarPrice(CarDataObject car)
	{
		return Mathf.CeilToInt((float)(car.cashCost * UserProfile.instance.PriceModify));
	}

	/// <summary>
	/// Gold price after the player's multiplier and the car's sale discount, if it has one.
	/// </summary>
	public static int GoldPrice(CarDataObject car)
	{
		DiscountCarItem discount = DiscountController.FindCarItem(car.carId);
		double saleRate = discount == null ? 1 : discount.Discount;
		return Mathf.CeilToInt((float)(car.price * UserProfile.instance.PriceModify * saleRate));
	}

	public static void OrderCarByDollars()
	{
		CarDataObject car = GameConfig.FindCarByID(_currentCarId);
		if (car == null) return;
		Order(car, PurchaseType.Dollar, DollarPrice(car));
	}

	public static void OrderCarByGolds()
	{
		CarDataObject car = GameConfig.FindCarByID(_currentCarId);
		if (car == null) return;
		Order(car, PurchaseType.Gold, GoldPrice(car));
	}

	/// <summary>
	/// Checks the balance here, then lets the server take the price and start the delivery. The
	/// buy buttons stay off until it answers.
	/// </summary>
	static void Order(CarDataObject car, PurchaseType type, int price)
	{
		int balance = type == PurchaseType.Gold ? UserProfile.Gold : UserProfile.Dollar;
		if (balance < price)
		{
			ShowNoEnough(type);
			return;
		}
		int carId = car.carId;
		SetBuyButtonAble(false);
		DialogManager.ShowNetworking();
		DRNetwork.RequestBuyCar(carId, type, price, delegate(ResponseBuyCar response)
		{
			DialogManager.HideNetworking();
			SetBuyButtonAble(true);
			UserProfile.Gold = response.Gold;
			UserProfile.Dollar = response.Dollar;
			DiscountController.RemoveCarSale(carId);
			DeliverController.AddDeliver(new DeliverController.Deliver(new CarProfile(carId, true),
				TimeSpan.FromMilliseconds(response.LeftTime), car.collectionType));
			DataAnalysis.LogBuyCar(car, type == PurchaseType.Dollar, UserProfile.instance.PriceModify);
			if (delegateOnCarOrdered != null) delegateOnCarOrdered(carId);
		});
	}

	/// <summary>
	/// Pays gold to finish the delivery of the car on show. Returns false when it is not being
	/// delivered or the gold is short.
	/// </summary>
	public static bool DeliverRightNow()
	{
		DeliverController.Deliver deliver = DeliverController.GetDeliver(_currentCarId);
		if (deliver == null) return false;
		int price = Mathf.CeilToInt((float)(deliver.RemainSpan.TotalMilliseconds
			* UserProfile.instance.RefreshGoldByMillSecond * UserProfile.instance.GoldPriceModify));
		if (UserProfile.Gold < price)
		{
			ShowNoEnough(PurchaseType.Gold);
			return false;
		}
		if (delegateOnTutorialCommonDialogVisible != null) delegateOnTutorialCommonDialogVisible(false);
		DialogManager.ShowNetworking();
		DeliverController.PickUp(deliver, true, delegate
		{
			DialogManager.HideNetworking();
			if (delegateOnTutorialCommonDialogVisible != null) delegateOnTutorialCommonDialogVisible(true);
		});
		return true;
	}

	static void SetBuyButtonAble(bool able)
	{
		if (delegateOnBuyButtonAble != null) delegateOnBuyButtonAble(able);
	}

	static void ShowNoEnough(PurchaseType type)
	{
		NoEnoughDialog dialog = DialogManager.LoadDialog<NoEnoughDialog>();
		dialog.CurrencyType = type;
		dialog.Show();
	}
}
