/*
 * Daily login reward dialog with six reward slots, a marker on the current day and a button that
 * claims the reward through the network. ShowDialog queues ShowLoginReward. That coroutine loads
 * the UI asset bundle, builds the dialog and fills the slot amounts from EconomyData. It then
 * wires the claim button, waits until the dialog hides and unloads the bundle. A claim sends a
 * normal-day or last-day request. Its reply updates UserProfile and sets HasReceivedLoginReward,
 * which Setup checks before showing anything.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol;
using System;
using System.Collections;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.GameData;
using Color = UnityEngine.Color;

public class LoginRewardDialog : IDialog
{
    public TextureRegion[]  images;
    public GameObject       PrefabItem;

    [SerializeField]
    private CommonButton        _getRewardButton;

    [SerializeField]
    private Sprite          _completedPoint;
    [SerializeField]
    private Sprite          _nextPoint;

    [SerializeField]
    private RGBARectangle   _maskTouchArea;

    [SerializeField]
	private GameObject		_items;

	[SerializeField]
	private Sprite			_getText;
    [SerializeField]
    private Sprite          _hideText;

	Action					_onGetBonusEvent;
    
	[SerializeField]
	TouchableObject			_touch;

	List<LoginRewardItem>	_rewardItems = new List<LoginRewardItem>();
	//=================================================================================
    void Awake()
    {
        // The six items, indices 0 to 5, are the count that SetDay, SetItemReward and
        // ShowLoginReward's loop rely on.
        for (int i = 0; i < 6; ++i )
        {
            LoginRewardItem item = CreateItem(i);
            _rewardItems.Add(item);
        }

        _getRewardButton.touchableObject.SetClickEvent(delegate()
                                                {
													if (_onGetBonusEvent != null)
													{
														_onGetBonusEvent();
                                                    }
                                                });

        // The next-day marker and the hide text bob up and down in endless half-second ping-pong
        // tweens.
        iTween.MoveTo(_nextPoint.gameObject, iTween.Hash("position", new Vector3(0f, 117f, -1f), "islocal", true, "looptype", iTween.LoopType.pingPong, "time", .5f, "easetype", iTween.EaseType.linear));

		iTween.MoveTo(_hideText.gameObject, iTween.Hash("position", new Vector3(0f, 127f, -1f), "islocal", true, "looptype", iTween.LoopType.pingPong, "time", .5f, "easetype", iTween.EaseType.linear));

		_maskTouchArea.touchableObject.SetDownEvent(
			delegate()
			{
				return true;
			});

		// Clicking the _touch object closes the dialog without claiming anything.
		_touch.SetClickEvent(delegate()
		{
            Hide();
		});
    }

	public void SetGetEvent(Action cb)
	{
		_onGetBonusEvent = cb;
	}

	//=================================================================================
	LoginRewardItem CreateItem(int i)
	{
		// Each slot sits at x = -355 + 105 * i, so i = 0 gives -355 and i = 5 gives 170. Even
		// indices are typed Cash and odd ones Gold. The amount is 1000 until SetItemReward
		// overwrites it.
		LoginRewardItem item = (Instantiate(PrefabItem) as GameObject).GetComponent<LoginRewardItem>();
		item.iconImage = images[i];
        if (i % 2 == 0)
        {
            item.type = LoginRewardItem.RewardType.Cash;
        }
        else
        {
            item.type = LoginRewardItem.RewardType.Gold;
        }
		item.amount = 1000;
		item.isActived = false;
		item.transform.parent = _items.transform;
		item.transform.localPosition = new Vector3(-355 + 105 * i, 15f, -2f);

		return item;
	}
	
    public void SetItemReward(int i, int num)
    {
        // i indexes the six-item list, so it must be 0 to 5.
        _rewardItems[i].amount = num;
    }

    /// <summary>
    /// 关灯下一不按钮
    /// </summary>
    public bool IsGetRewardButtonOff
    {
        set 
        {
            // Off turns the button grey and stops it taking touches; on restores the normal shader
            // and touch.
            if (value)
            {
                _getRewardButton.sprite.ChangeShaderTo("DragRacing/GreyScale");
                _getRewardButton.touchableObject.IsTouchEnable = false;
            }
            else
            {
                _getRewardButton.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                _getRewardButton.touchableObject.IsTouchEnable = true;
            }
        }
    }

    /// <summary>
    /// 设置今天是签到的第几天
    /// </summary>
    /// <param name="day">日期</param>
	/// <param name="getReward">是否已经领取</param>
	public void SetDay(int day, bool getReward)
	{
		// Example with day 2 and getReward false: items 0 and 1 become active and completed, and
		// items 2 to 5 are inactive. With day 6, all six items are marked completed.
		for (int i = 0; i < _rewardItems.Count; ++i)
		{
			if (i < day)
			{
				_rewardItems[i].isActived = true;
                _rewardItems[i].isCompleted = true;
            }
			else if (i == day)
			{
				_rewardItems[i].isActived = getReward;
			}
			else if (i > day)
			{
				_rewardItems[i].isActived = false;
			}
		}

        // The marker's x is -357 + 105 * day, so day 2 gives -147. At day 6 the marker hides and
        // _getText shows instead.
        _completedPoint.transform.localPosition = new Vector3(-357 + 105 * day, 7f, -3f);
        _completedPoint.gameObject.SetActive(day < 6);
        _getText.gameObject.SetActive(day == 6);        
    }
	
	//=================================================================================
    protected override void OnShow()
	{
		gameObject.SetActive(true);

		// Tweens are stopped before the scale reset, so a repeated show starts again from zero
		// size.
		iTween.Stop(_items);
		_items.transform.localScale = new Vector3(0, 0, 1);
		_maskTouchArea.meshWrapper.Color = new Color(0, 0, 0, 0);

        iTween.ScaleTo(_items, iTween.Hash("scale", new Vector3(1, 1, 1), "time", .2f, "easetype", iTween.EaseType.easeOutExpo));
        // The mask fades from alpha 0 to 0.7 over 0.2 s, with iTween calling OnMaskUpdate by name.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", .7f, "time", .2f, "onupdate", "OnMaskUpdate"));
	}

    void OnMaskUpdate(float alpha)
    {
        _maskTouchArea.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

	protected override void OnHide()
	{
        iTween.Stop(_items);
        gameObject.SetActive(false);
	}

	public static void Setup()
	{
		// The dialog is queued only while today's reward is unclaimed.
		if (!UserProfile.HasReceivedLoginReward)
		{
			ShowDialog();
        }
	}

	public static void ShowDialog()
	{
		// UserProfile.Day is read when the action is queued, not when it runs.
		EventQueue.PushAction(EventQueue.Normal, ShowLoginReward(UserProfile.Day));
    }

    static IEnumerator ShowGetGloryDialog(ResponseCollectLoginReward response)
    {
        GloryBonusDialog dialog = DialogManager.LoadDialog<GloryBonusDialog>();
        GloryBonusDialogSetting setting = new GloryBonusDialogSetting();
        // AwardGold is the difference from the old profile value, because UserProfile.Glory is
        // updated only after the dialog hides.
        setting.AwardGold = response.Glory - UserProfile.Glory;
        setting.Event = delegate
        {

        };

        dialog.Setup(setting);
        dialog.Show();

        while (!dialog.IsHide)
        {
            yield return 0;
        }

        UserProfile.Glory = response.Glory;
    }	
	
	/// <summary>
	/// One shared bundle handle is loaded on each show and released with Unload(false) once the
	/// dialog hides.
	/// </summary>
	static SceneController.AssetsObject image = new SceneController.AssetsObject("UI_LoginReward.unity3d");
	//=================================================================================
	static IEnumerator ShowLoginReward(int day)
	{
		yield return image.LoadAsync(null);

		// While unclaimed, Day is one past the slot to claim: Day 3 selects index 2, and Day 0
		// clamps to 0.
		if (!UserProfile.HasReceivedLoginReward)
		{
			--day;

			if (day < 0)
			{
				day = 0;
			}
		}

		LoginRewardDialog dialog = DialogManager.LoadLoginRewardDialog();
		dialog.SetDay(day, false);

        // Even slots take the award's Gold and odd slots its Cash.
        for (int i = 0; i < 6; ++i)
        {
            int reward;
            if (i % 2 == 0)
            {
                reward = EconomyData.GetKeepLoginAward(i).Gold;
            }
            else
            {
                reward = EconomyData.GetKeepLoginAward(i).Cash;
            }
            dialog.SetItemReward(i, reward);
        }

		dialog.IsGetRewardButtonOff = UserProfile.HasReceivedLoginReward;
		dialog.SetGetEvent(delegate
		{
			// Day 6 is the last-day reward, past the six slots, and goes through the last-day
			// request.
			if(day == 6)
			{
				CarDataObject coupon = GarageProfile.FindLoginRewardCar();
				if(coupon != null)
				{
					DialogManager.ShowNetworking();
					// With a login-reward car, the request sends a new GUID, the car id twice and
					// its default colour. The reply's assembly is added to the garage and an
					// arrival dialog is queued.
					DRNetwork.RequestKeepLoginRewardLastDay(Guid.NewGuid().ToString(), coupon.carId, coupon.carId, coupon.defaultColor, 
						delegate(ResponseCollectLoginReward response)
						{
							DialogManager.HideNetworking();

							GarageProfile.AddCar(new CarProfile(response.assembly, true));
							PushCarArrivedDialog(coupon);

							DialogManager.UnloadDialog<LoginRewardDialog>() ;
							UserProfile.HasReceivedLoginReward = true;
						});
				}
				else
				{
					DialogManager.ShowNetworking();
					// Without such a car, the request sends null, zeros and white, and the glory
					// dialog runs after the reward dialog unloads.
					DRNetwork.RequestKeepLoginRewardLastDay(null, 0, 0, Color.white,
						delegate(ResponseCollectLoginReward response)
						{
							DialogManager.HideNetworking();
							DialogManager.UnloadDialog<LoginRewardDialog>();
							MainThreadRunner.RunCoroutine(ShowGetGloryDialog(response));

							UserProfile.HasReceivedLoginReward = true;
						});
                }
			}
			else
			{
				Award award = EconomyData.GetKeepLoginAward(day);

				// With no award for the day, the dialog closes without a request and
				// HasReceivedLoginReward stays false.
				if (award == null)
				{
					DialogManager.UnloadDialog<LoginRewardDialog>();
					return;
				}
				
				DialogManager.ShowNetworking();
				DRNetwork.RequestKeepLoginReward(day, award.Gold, award.Cash, delegate(ResponseCollectLoginReward response)
				{
					DialogManager.HideNetworking();

                    UserProfile.Gold = response.gold;
                    UserProfile.Dollar = response.cash;

					DialogManager.UnloadDialog<LoginRewardDialog>();                 
					UserProfile.HasReceivedLoginReward = true;

					// A claim made while Day is 0 moves Day to 1.
					if(UserProfile.Day == 0)
					{
						UserProfile.Day = 1;
					}
				});
			}
		});

		while (!dialog.IsHide)
		{
			yield return 0;
		}

		image.Unload(false);
	}

	static IEnumerator ShowDeliverDone(CarDataObject car)
	{
		// No deliver-done dialog appears when the delivered car is already the current car.
		if(car.carId == UserProfile.CurrentCar.car_id)
		{
			yield break;
        }

		CarDeliverDoneDialog dialog = DialogManager.LoadCarDeliverDoneDialog(car);
		
		while (!dialog.IsHide)
		{
			yield return 0;
		}
	}
	
	static void PushCarArrivedDialog(CarDataObject car)
	{
		// The DELIVER_DONE queue is cleared before this car's action is pushed.
		EventQueue.Clear(EventQueue.DELIVER_DONE);
		EventQueue.PushAction(EventQueue.DELIVER_DONE, ShowDeliverDone(car));
	}
}
