/*
 * Drives navigation between shop pages and applies in-app purchase results. Load fetches the
 * purchasable items from the server, then opens the shop scene and passes along the requested
 * pages. When the scene change completes, those pages are replayed through ToPage onto a back
 * stack whose bottom is Page.Empty. Back pops that stack and leaves the scene once Empty is
 * reached or the stack is empty. Every page change is announced through delegateOnPageChange. A
 * time stored in PlayerPrefs decides whether the first-purchase dialog may show again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public static class ShopController
{
	public enum Page
	{
		Empty,
		Entry,
		Currency,
		Package,
		VIP,
		Free,
	}

	private static Page _currentPage = Page.Entry;
	private static Stack<Page> _backStack = new Stack<Page>();

	private static List<IAPItem> _iapItems = new List<IAPItem>();

	public static event Action<Page, Page> delegateOnPageChange;

	private const string PREF_KEY_FIRST_PURCHASE_SHOW_TIME = "FirstPurchaseShowTime";

	/// <summary>
	/// Runs on first use of the class, so the purchase and scene handlers are hooked up only once
	/// something touches ShopController.
	/// </summary>
	static ShopController()
	{
		DRIAPHelper.onPurchaseDone += OnPurchaseDone;
		SceneController.delegateOnCompleteSceneChange += OnSceneCompleteChange;
	}

	private static void OnSceneCompleteChange (SceneController.Type from, SceneController.Type to, object obj)
	{
		if (to == SceneController.Type.Shop) {
			if (obj != null) {
				_backStack.Clear();
				// Starting from Empty puts Empty at the bottom of the stack. For pages {Entry,
				// Package}, the stack becomes Empty, Entry, with Package current. Back returns to
				// Entry, and a second Back pops Empty and leaves the scene.
				_currentPage = Page.Empty;

				Page[] pages = obj as Page[];
				if(pages.Length > 0)
				{
					for(int i = 0; i < pages.Length; ++ i){
						ToPage(pages[i]);
					}
				}
			}
		}
	}
	
	public static void ToPage(Page page)
	{
		_backStack.Push(_currentPage);
		Page from = _currentPage;
		_currentPage = page;
		if (delegateOnPageChange != null) {
			delegateOnPageChange(from, page);
		}
	}

	public static void Back()
	{
		if (_backStack.Count == 0) {
			SceneController.Back();
			return;
		}
		Page backPage = _backStack.Pop();
		Page from = _currentPage;
		_currentPage = backPage;
		// Leaving through Empty raises no page-change event.
		if (backPage == Page.Empty) {
			SceneController.Back();
			return;
		}
		if (delegateOnPageChange != null) {
			delegateOnPageChange(from, backPage);
		}
	}

	public static List<IAPItem> iapItems {
		get {
			return _iapItems;
		}
	}

	private static void OnPurchaseDone (IAPType type, int amount)
	{
		if (type == IAPType.Dollor) {
			UserProfile.Dollar += amount;
			TopNotificationController.PushToast("Get " + amount + " DOLLAR!");
		} else if (type == IAPType.Gold) {
			UserProfile.Gold += amount;
			TopNotificationController.PushToast("Get " + amount + " GOLD!");
		}
		// Set for every completed purchase, including types that grant no currency here.
		UserProfile.isPurchased = true;
	}

	public static void Pay(int itemID)
	{
		DRIAPHelper.LaunchPurchase(FindIAPItemByID(itemID));
	}

	public static IAPItem FindIAPItemByID(string id)
	{
		for (int i = 0; i < _iapItems.Count; i ++) {
			if(_iapItems[i].googlePlayId == id)
			{
				return _iapItems[i];
			}
		}
		return null;
	}

	public static IAPItem FindIAPItemByID(int id)
	{
		for (int i = 0; i < _iapItems.Count; i ++) {
			if(_iapItems[i].Id == id)
			{
				return _iapItems[i];
			}
		}
		return null;
	}

	public static void QueryIAPItems (Action onSucceed)
	{
        Action onSucceedFunc = onSucceed;
		DRNetwork.RefreshIAPItems(delegate (RspRefreshIAPItems rspObj) {
			// The server list replaces the old list whole.
			_iapItems = rspObj.iapItems;

			// Recomputed on each refresh: true when any item grants a positive dollar amount.
			_hasDollarIAP = false;
			for (int i = 0; i < _iapItems.Count; i ++) {
				if(_iapItems[i].dollarAmount > 0)
				{
					_hasDollarIAP = true;
					break;
				}
			}

			onSucceedFunc();
		});
	}

	private static bool _hasDollarIAP = false;
	public static bool hasDollarIAP {
		get {
			return _hasDollarIAP;
		}
		set {
			_hasDollarIAP = value;
		}
	}

	public static void Load (Action onLoadedAction, params Page[] pages)
	{
        Page[] pagesLocal = pages;
        Action onLoadedActionLocal = onLoadedAction;

        DialogManager.ShowNetworking();
		QueryIAPItems(delegate (){
			DialogManager.HideNetworking();
			if(pagesLocal == null || pagesLocal.Length == 0)
			{
				// Passing no pages opens the entry page.
				pagesLocal = new Page[]{Page.Entry};
			}
			// The page array reaches OnSceneCompleteChange as the scene-change payload.
			SceneController.ToScene (SceneController.Type.Shop, pagesLocal);
            onLoadedActionLocal();
		});
	}

	public static long firstPurchaseShowTime
	{
		get
		{
			long result = 0;
			// Holds the string form of DateTime.ToBinary; a missing or unparsable value reads as
			// 0.
			Int64.TryParse(PlayerPrefs.GetString(PREF_KEY_FIRST_PURCHASE_SHOW_TIME, "0"), out result);
			return result;
		}
		set
		{
			PlayerPrefs.SetString(PREF_KEY_FIRST_PURCHASE_SHOW_TIME, value.ToString());
		}
	}

	public static void RefreshFirstPurchaseShowTime()
	{
		firstPurchaseShowTime = DateTime.Now.ToBinary();
	}

	public static bool canShowFirstPurchaseAfterCD
	{
		get
		{
			if(UserProfile.isPurchased)
			{
				return false;
			}
			TimeSpan deltaTime = DateTime.Now - DateTime.FromBinary(firstPurchaseShowTime);
			// With the default of 0, FromBinary gives the earliest DateTime, so the cooldown has
			// long passed. Otherwise more than one full day must have passed since the last show.
			return deltaTime > TimeSpan.FromDays(1);
		}
	}

	public static void ShowFirstPurchaseDialog ()
	{
		if(!canShowFirstPurchaseAfterCD)
		{
			return;
		}
		DialogManager.LoadFirstPurchaseDialog();
		// The show time is stamped after the dialog loads, which starts a new one-day cooldown.
		RefreshFirstPurchaseShowTime();
	}


}
