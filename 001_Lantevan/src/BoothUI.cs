/*
 * Drives the car booth screen by choosing one of three states for the car on display: owned, where
 * a purchased sticker slides in; being delivered, where a countdown slides in with a gold price to
 * finish at once; or buyable, where the buy button shows a dollar and gold price or a gold price
 * only, plus an unlock tip for locked tiers. Every path also refills the attribute window. Awake
 * subscribes to BoothController and DeliverController delegates, and OnDestroy removes each one.
 * Start and every re-show of the UI replay OnCarChanged for the current car id.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

public class BoothUI : SingletonMonoBehaviour<BoothUI>
{
	[SerializeField]
	private GameObject m_oTopBar;
	private TopBar m_tTopBar;
	public BoothBuyButton m_tBoothBuyButton;
	public BoothCarAttributeWindow m_tAttriuteWindow;
	[SerializeField]
	private GameObject m_goTimeCounter;
	[SerializeField]
	private GameObject m_oShortTimeCount;
	private ShortTimeCountView m_tShortTimeCount;
	[SerializeField]
	private DeliverButtonView m_tDelierButton;
	[SerializeField]
	private UnlockTipBar m_tUnlockTipBar;
	[SerializeField]
	private GameObject m_oVIPFloatTip;
	private VIPFloatTip m_tVIPFloatTip;
	[SerializeField]
	private Sprite m_tPurchasedWindow;
	[SerializeField]
	private BoothBottomList m_tBottomList;
	[SerializeField]
	private TMInfoView m_tTMInfoView;
	private bool m_bTimeCounterHiding;
	private bool m_bPurchasedWindowHiding;

	#region override

	private void Awake()
	{
		// The top bar is built from a prefab and parented here. Its back button calls
		// SceneController.Back(null).
		m_tTopBar = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(m_oTopBar))
                .GetComponent<TopBar>();
		m_tTopBar.transform.parent = transform;
		m_tTopBar.transform.localPosition = new Vector3(0, 205, -100);
		m_tTopBar.SetBackEvent(delegate { SceneController.Back(null); });
		// These delegates are reached through the controller types, so each += here has a matching
		// -= in OnDestroy. Without it, a destroyed booth would still receive car, order, delivery
		// and visibility callbacks.
		BoothController.delegateOnCarChanged += OnCarChanged;
		BoothController.delegateOnCarOrdered += OnOrdered;
		DeliverController.delegateOnDeliverDone += OnDeliverDone;
		BoothController.delegateOnUIVisible += OnUIVisible;

		m_tShortTimeCount =
			((GameObject)Instantiate(m_oShortTimeCount))
			.GetComponent<ShortTimeCountView>();
		// The short countdown and the VIP tip are both children of the time counter container, so
		// they slide with it.
		m_tShortTimeCount.transform.parent = m_goTimeCounter.transform;
		m_tShortTimeCount.transform.localPosition = new Vector3(0, 13.5f, 0.5f);
		m_tShortTimeCount.transform.localScale = new Vector3(1.045f, 1.045f, 1f);

		m_tVIPFloatTip = ((GameObject)Instantiate(m_oVIPFloatTip)).GetComponent<VIPFloatTip>();
		m_tVIPFloatTip.transform.parent = m_goTimeCounter.transform;
		m_tVIPFloatTip.transform.localPosition = new Vector3(0, 0, 0);

		// x = 525 is the rest position that HideTimeCounter also tweens back to. ShowTimeCounter
		// slides the container in to x = 325.
		m_goTimeCounter.transform.localPosition = new Vector3(525, 10, -1);
		m_goTimeCounter.SetActive(false);

		// The sticker follows the same pattern as the counter, resting at (525, -30) and sliding
		// to (325, -30) on show.
		m_tPurchasedWindow.transform.localPosition = new Vector3(525, -30, -1);
		m_tPurchasedWindow.gameObject.SetActive(false);

		m_tAttriuteWindow.OnCreate();

		// The deliver button asks the controller to finish the pending delivery at once.
		m_tDelierButton.touchableObject.SetClickEvent(delegate()
			{
				BoothController.DeliverRightNow();
			});
		BoothController.delegateOnBuyButtonAble += OnBuyButtonAble;

		HideUnlockTip();

		// Parenting the law info strip to the top bar makes it move with the top bar when that bar
		// is shown or hidden.
		m_tTMInfoView.transform.parent = m_tTopBar.transform;
	}

	
	private void OnDestroy()
	{
		BoothController.delegateOnCarChanged -= OnCarChanged;
		BoothController.delegateOnCarOrdered -= OnOrdered;
		DeliverController.delegateOnDeliverDone -= OnDeliverDone;
		BoothController.delegateOnUIVisible -= OnUIVisible;
		BoothController.delegateOnBuyButtonAble -= OnBuyButtonAble;
	}

	/// <summary>
	/// Start runs after every Awake, so the first render of the current car happens once all
	/// subscriptions are in place.
	/// </summary>
	private void Start()
	{
		OnCarChanged(BoothController.s_CurrentCarId);
	}

	#endregion


	/// <summary>
	/// Used once an order succeeds: the buy controls leave and the delivery countdown takes their
	/// place.
	/// </summary>
	private void AnimUpgradeBtnToTimeCounter()
	{
		m_tBoothBuyButton.Hide();
		ShowTimeCounter();
		HideUnlockTip();
		HidePurchasedWindow();
	}

	#region UI事件响应

	/// <summary>
	/// On hide, every panel is closed in one pass. On show, only the top bar and bottom list are
	/// shown directly, and OnCarChanged picks which of the other panels belong to the current car.
	/// </summary>
	void OnUIVisible(bool Visible)
	{
		if (!Visible)
		{
			m_tTopBar.Hide();
			m_tBottomList.Hide();
			//必须一次性关闭，否则会造成动画卡顿
			m_tAttriuteWindow.Hide();
			m_tBoothBuyButton.Hide();
			HideTimeCounter();
			HideUnlockTip();
			HidePurchasedWindow();
		}
		else
		{
			m_tTopBar.Show();
			m_tBottomList.Show();

			//必须重新调用一下，否则界面不出来
			OnCarChanged(BoothController.s_CurrentCarId);
		}
	}

	//Enable or Disable the cost button
	void OnBuyButtonAble(bool Bool)
	{
		// The same flag is applied to both price buttons, so they are always enabled or disabled
		// together.
		m_tBoothBuyButton.buttonDollar.touchableObject.IsTouchEnable = Bool;
		m_tBoothBuyButton.buttonGold.touchableObject.IsTouchEnable = Bool;
	}

	//倒计时出现
	void ShowTimeCounter()
	{
		// The method returns early only when the counter is already out and not sliding back. If a
		// hide is running, it continues and interrupts that hide.
		if (m_goTimeCounter.activeSelf && !m_bTimeCounterHiding)
		{
			return;
		}
		m_bTimeCounterHiding = false;

		m_goTimeCounter.SetActive(true);
		// Stopping the running hide tween also drops its DisableTimeCounter callback, so the
		// counter is not deactivated after it has been shown again.
		iTween.Stop(m_goTimeCounter);
		// The counter waits 0.3 s, then takes 0.3 s to ease in. On completion,
		// OnShowTimeCounterComplete reports step 0 to the tutorial.
		iTween.MoveTo(m_goTimeCounter, iTween.Hash(
			"position", new Vector3(325, 10, -1),
			"islocal", true,
			"time", 0.3f,
			"delay", 0.3f,
			"easeType", iTween.EaseType.easeOutCubic,
			"oncompletetarget", gameObject,
			"oncomplete", "OnShowTimeCounterComplete"
			));
	}

	void OnShowTimeCounterComplete()
	{
		BoothController.AniDoneForTutorial(0);
	}

	//倒计时隐藏
	void HideTimeCounter()
	{
		// This mirrors ShowTimeCounter. It does nothing if the counter is already inactive or
		// already sliding out, which keeps the hide from restarting.
		if (!m_goTimeCounter.activeSelf || m_bTimeCounterHiding)
		{
			return;
		}
		m_bTimeCounterHiding = true;

		iTween.Stop(m_goTimeCounter);
		iTween.MoveTo(m_goTimeCounter, iTween.Hash(
			"position", new Vector3(525, 10, -1),
			"islocal", true,
			"time", 0.3f,
			"easetype", iTween.EaseType.easeInCubic,
			"oncompletetarget", gameObject,
			"oncomplete", "DisableTimeCounter"
			));
	}

	/// <summary>
	/// Runs as the hide tween's completion. It is the only place the hiding flag is cleared after a
	/// finished hide.
	/// </summary>
	void DisableTimeCounter()
	{
		m_goTimeCounter.SetActive(false);
		m_bTimeCounterHiding = false;
	}

	//出现贴纸
	void ShowPurchasedWindow()
	{
		// Same guard and interrupt rules as ShowTimeCounter, but with no completion callback on
		// show.
		if (m_tPurchasedWindow.gameObject.activeSelf && !m_bPurchasedWindowHiding)
		{
			return;
		}
		m_bPurchasedWindowHiding = false;

		m_tPurchasedWindow.gameObject.SetActive(true);
		iTween.Stop(m_tPurchasedWindow.gameObject);
		iTween.MoveTo(m_tPurchasedWindow.gameObject, iTween.Hash(
			"position", new Vector3(325, -30, -1),
			"islocal", true,
			"time", 0.3f,
			"delay", 0.3f,
			"easeType", iTween.EaseType.easeOutCubic
			));
	}

	//隐藏贴纸
	void HidePurchasedWindow()
	{
		if (!m_tPurchasedWindow.gameObject.activeSelf
			|| m_bPurchasedWindowHiding)
		{
			return;
		}
		m_bPurchasedWindowHiding = true;

		iTween.Stop(m_tPurchasedWindow.gameObject);
		iTween.MoveTo(m_tPurchasedWindow.gameObject, iTween.Hash(
			"position", new Vector3(525, -30, -1),
			"islocal", true,
			"time", 0.3f,
			"easetype", iTween.EaseType.easeInCubic,
			"oncompletetarget", gameObject,
			"oncomplete", "DisablePurchasedWindow"
			));
	}

	void DisablePurchasedWindow()
	{
		m_tPurchasedWindow.gameObject.SetActive(false);
		m_bPurchasedWindowHiding = false;
	}

	/// <summary>
	/// Only Level reaches the tip bar. It turns the value into the "unlock in level" text.
	/// </summary>
	void ShowUnlockTip(int TierID, int Level)
	{
		m_tUnlockTipBar.Show();
		m_tUnlockTipBar.Level = Level;
	}

	void HideUnlockTip()
	{
		m_tUnlockTipBar.Hide();
	}

	void OnOrdered(int CarId)
	{
		// Events for any car other than the one on display are ignored.
		if (BoothController.s_CurrentCarId == CarId)
		{
			DeliverController.Deliver deliver = DeliverController.GetDeliver(CarId);
			if (deliver != null)
			{
				AnimUpgradeBtnToTimeCounter();
				m_tShortTimeCount.StartTimeCount(deliver.RemainSpan, null);
				m_tDelierButton.currencyType = Lantevan.JallaBex.Protocol.Common.PurchaseType.Gold;
				// The instant delivery cost is rounded up, for example DeliverNowPrice 7 with a
				// GoldPriceModify of 1.1 gives 7.7, which becomes 8 gold.
				m_tDelierButton.currencyValue = Mathf.CeilToInt((float)(deliver.DeliverNowPrice * UserProfile.instance.GoldPriceModify));
			}
		}
	}

	void OnDeliverDone(DeliverController.Deliver oDeliver)
	{
		// Once the displayed car arrives, the view switches to the owned state, matching the else
		// branch of OnCarChanged.
		if (BoothController.s_CurrentCarId == oDeliver.Profile.car_id)
		{
			m_tBoothBuyButton.Hide();
			HideTimeCounter();
			HideUnlockTip();
			ShowPurchasedWindow();
		}
	}

	void OnCarChanged(int iCarId)
	{
		CarProfile abProfile = null;
		CarDataObject oCarDataObject = GameConfig.Instance.carOption.FindByID(iCarId);
		// An id with no config entry returns before any panel is touched, so the previous car's UI
		// stays as it was.
		if (null == oCarDataObject)
		{
			return;
		}

		Lantevan.Jallabex.Protocol.RaceBasic.DiscountCarItem abDiscountCarItem
			= DiscountController.FindCarItem(oCarDataObject.carId);

		abProfile = GarageProfile.FindCar(iCarId);
		// No garage profile means the car is not owned, so it is either on its way or still for
		// sale.
		if (null == abProfile)
		{
			// A delivery in progress takes the countdown state, with the same rounded-up gold
			// price as OnOrdered.
			if (DeliverController.Contains(iCarId))
			{
				DeliverController.Deliver aliverController_Deliver
					= DeliverController.GetDeliver(iCarId);

				ShowTimeCounter();
				m_tBoothBuyButton.Hide();
				m_tShortTimeCount.StartTimeCount(DeliverController.GetDeliver(iCarId).RemainSpan, null);
				m_tDelierButton.currencyType = Lantevan.JallaBex.Protocol.Common.PurchaseType.Gold;
				m_tDelierButton.currencyValue = Mathf.CeilToInt((float)(aliverController_Deliver.DeliverNowPrice * UserProfile.instance.GoldPriceModify));
				HideUnlockTip();
			}
			else
			{
				HideTimeCounter();
				// In an unlocked tier, a car with cashCost <= 0 is offered for gold only.
				// Otherwise both currencies are offered.
				if (UserProfile.IsTierUnlocked(oCarDataObject.collectionType))
				{
					//普通购买模式
					m_tBoothBuyButton.status =
						(oCarDataObject.cashCost <= 0) ?
						BoothBuyButton.CurrencyStatus.Gold
						: BoothBuyButton.CurrencyStatus.DollarAndGold;
					// The dollar price always uses factor 1. The gold factor comes from the
					// discount item, or 1 when there is none.
					float fSaveByCash = 1;
					double fSaveByGold = null == abDiscountCarItem ? 1 : abDiscountCarItem.Discount;
					m_tBoothBuyButton.SetCostDollar(oCarDataObject.cashCost * UserProfile.instance.PriceModify, fSaveByCash);
					m_tBoothBuyButton.SetCostGold(oCarDataObject.price * UserProfile.instance.PriceModify, fSaveByGold);
					m_tBoothBuyButton.buttonDollar.touchableObject.SetClickEvent(
						delegate()
						{
							BoothController.OrderCarByDollars();
						}
					);
					m_tBoothBuyButton.buttonGold.touchableObject.SetClickEvent(
						delegate()
						{
							BoothController.OrderCarByGolds();
						}
					);
					m_tBoothBuyButton.Show();

					// A factor below 1 means a discount is running. The buy button then counts
					// down the time left on that discount.
					if (fSaveByGold < 1.0f)
					{
						m_tBoothBuyButton.StartTimeCount(DiscountController.GetRemainTimeOfCar(oCarDataObject.carId), delegate { });
					}

					HideUnlockTip();
				}
				else
				{
					//VIP车购买模式
					m_tBoothBuyButton.status = BoothBuyButton.CurrencyStatus.Gold;
					double fSaveByGold = null == abDiscountCarItem ? 1 : abDiscountCarItem.Discount;
					m_tBoothBuyButton.SetCostGold(oCarDataObject.price * UserProfile.instance.PriceModify, fSaveByGold);
					m_tBoothBuyButton.buttonGold.touchableObject.SetClickEvent(
						delegate()
						{
							BoothController.OrderCarByGolds();
						}
					);
					m_tBoothBuyButton.Show();

					if (fSaveByGold < 1.0f)
					{
						m_tBoothBuyButton.StartTimeCount(DiscountController.GetRemainTimeOfCar(oCarDataObject.carId), delegate { });
					}

					// In a locked tier, the tip shows the level from GetTierUnlockLevel for the
					// car's collectionType.
					ShowUnlockTip(oCarDataObject.collectionType + 1, LevelAndGloryData.GetTierUnlockLevel(oCarDataObject.collectionType));
				}
			}

			// Both not-owned branches end with the sticker hidden.
			HidePurchasedWindow();
		}
		else
		{
			m_tBoothBuyButton.Hide();
			HideTimeCounter();
			HideUnlockTip();
			ShowPurchasedWindow();
		}

		// The attribute window is filled from a CarProfile built from config data, not from the
		// garage profile. Each bar is scaled against a fixed maximum: 1500 power, 50000 weight,
		// 500 gear and 6500 grip.
		CarProfile carProfile = new CarProfile(oCarDataObject, null, true);
		m_tAttriuteWindow.LabelID = carProfile.car_battle_data.carId;
		m_tAttriuteWindow.Tier = carProfile.car_battle_data.collectionType;
		m_tAttriuteWindow.Type = carProfile.car_battle_data.powerTend;
		// The frame type is one more than collectionType, for example tier 0 uses frame 1.
		m_tAttriuteWindow.carPanel.nFrameType = carProfile.car_battle_data.collectionType + 1;
		m_tAttriuteWindow.carPanel.nPeriod = (int)carProfile.Level;
		m_tAttriuteWindow.powerItem.SetValue(carProfile.displayPower, 1500);
		m_tAttriuteWindow.weightItem.SetValue(carProfile.displayWeight, 50000);
		m_tAttriuteWindow.gearItem.SetValue(carProfile.displayGear, 500);
		m_tAttriuteWindow.gripItem.SetValue(carProfile.displayGrip, 6500);
		m_tAttriuteWindow.DisableTrending();
		m_tAttriuteWindow.Show();
	}

	#endregion

}
