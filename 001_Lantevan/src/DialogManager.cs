/*
 * Keeps at most one instance of each dialog type, keyed by the type's name, and builds missing
 * ones from the prefab at "CommonDialogs/" plus that name. LoadDialog and LoadDialogAsync return
 * the cached instance or instantiate and cache a new one. GetDialog only looks, and UnloadDialog
 * removes the entry and destroys the object, so the next load builds it again. Cache entries that
 * compare equal to null are dropped on lookup. The remaining helpers load a specific dialog, fill
 * its setting object with texts, prices and callbacks that check UserProfile gold or call the
 * network, and then show it.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

public static class DialogManager
{
    private const float OffsetZ = -500f;
    /// <summary>
    /// The key is typeof(T).Name, e.g. PriceDialog for LoadDialog&lt;PriceDialog&gt;(), which also
    /// names the prefab "CommonDialogs/PriceDialog".
    /// </summary>
    private static Dictionary<string, IDialog> _dialogCache = new Dictionary<string, IDialog>();
    private static GameObject _tmpUiCamera;

    /// <summary>
    /// 异步加载Dialog
    /// </summary>
    public static Coroutine LoadDialogAsync<T>(Action<T> onDone) where T : IDialog
    {
        // The coroutine runs on MainThreadRunner; onDone gets the dialog either at once from the
        // cache or after the prefab load completes.
        return MainThreadRunner.RunCoroutine(RoutineLoadDialogAsync(onDone));
    }

    /// <summary>
    /// 异步加载Dialog的协程
    /// </summary>
    private static IEnumerator RoutineLoadDialogAsync<T>(Action<T> onDone) where T : IDialog
    {
        string key = typeof(T).Name;
        IDialog cacheDialog = null;

        ///1、先从缓存查找Dialog，如果找到，则直接传出。
        if (_dialogCache.TryGetValue(key, out cacheDialog))
        {
            // An entry that compares equal to null is removed, so the code below rebuilds the
            // dialog from its prefab.
            if (cacheDialog != null)
            {
                onDone(cacheDialog as T);
                yield break;
            }
            else
            {
                _dialogCache.Remove(key);
            }
        }

        ///2、如果在缓存中没有找到，那么从Resource中读取。先读取预制，再实例化。
        if (cacheDialog == null)
        {
            yield return UIPrefabManager.LoadAsync("CommonDialogs/" + key, (GameObject objDialog) =>
                {
                    // This is checked again inside the callback. If another load of the same type
                    // cached an instance while this one waited, nothing is created here and this
                    // request's onDone is not called.
                    if (!_dialogCache.ContainsKey(key))
                    {
                        // Unlike LoadDialog, this path leaves the new instance's active state as
                        // the prefab has it.
                        cacheDialog = (UnityEngine.Object.Instantiate(objDialog) as GameObject).GetComponent<T>();
                        _dialogCache.Add(key, cacheDialog);
                        onDone(cacheDialog as T);
                    }
                });
        }

        yield break;
    }

    /// <summary>
    /// 取对话框Dialog，如果不存在则返回null
    /// </summary>
    public static T GetDialog<T>() where T : IDialog
    {
        //取Dialog类型名，作为key
        string key = typeof(T).Name;
        // Never loads: it returns the cached dialog, or null when there is none or the entry was
        // stale, in which case the entry is removed.
        IDialog resultDialog = null;

        ///1、先从缓存查找Dialog
        if (_dialogCache.TryGetValue(key, out resultDialog))
        {
            if (resultDialog != null)
            {
                //如果在找到Dialog，则直接传出。
                return resultDialog as T;
            }
            else
            {
                _dialogCache.Remove(key);
            }
        }

        return resultDialog as T;
    }

    /// <summary>
    /// 创建Dialog，如果缓存中存在则返回。
    /// 
    /// </summary>
    public static T LoadDialog<T>() where T : IDialog
    {
        //取Dialog类型名，作为key
        string key = typeof(T).Name;
        IDialog resultDialog = null;

        ///1、先从缓存查找Dialog
        if (_dialogCache.TryGetValue(key, out resultDialog))
        {
            if (resultDialog != null)
            {
                //如果在找到Dialog，则直接传出。
                return resultDialog as T;
            }
            else
            {
                _dialogCache.Remove(key);
            }
        }

        ///2、如果在缓存中没有找到，那么从Resource中读取。先读取预制，再实例化。
        if (resultDialog == null)
        {
            // Loads and instantiates synchronously; the new dialog is cached before it is
            // returned.
            resultDialog = (UnityEngine.Object.Instantiate(UIPrefabManager.Load("CommonDialogs/" + key))
                as GameObject).GetComponent<T>();
            _dialogCache.Add(key, resultDialog);
        }

        // Every returned dialog is deactivated, including a cached one that was showing, so
        // callers must call Show to make it visible.
        resultDialog.gameObject.SetActive(false);
        return resultDialog as T;
    }

    /// <summary>
    /// 卸载Dialog
    /// </summary>
    public static void UnloadDialog<T>() where T : IDialog
    {
        //取Dialog类型名，作为key
        string key = typeof(T).Name;

        ///1、查找Dialog
        if (_dialogCache.ContainsKey(key))
        {
            // The entry is removed even when the cast gives null, and only a non-null dialog's
            // GameObject is destroyed. Nothing happens when no entry exists.
            T dialog = _dialogCache[key] as T;

            //移除
            _dialogCache.Remove(key);

            //删除
            if (dialog != null)
            {
                UnityEngine.Object.Destroy(dialog.gameObject);
            }
        }
    }

    // 显示无网络提示
    public static void ShowNetworking()
    {
        // After HideNetworking has unloaded the dialog, the next call builds a fresh instance from
        // the prefab.
        NetworkingDialog dialog = LoadDialog<NetworkingDialog>();
        dialog.Show();
    }

    // 隐藏无网络提示
    public static void HideNetworking()
    {
        UnloadDialog<NetworkingDialog>();
    }

    /// <summary>
    /// 提示用户购买燃料
    /// </summary>
    public static void LoadGasDialog()
    {
        NoEnoughFuelDialog dialog = LoadDialog<NoEnoughFuelDialog>();

        NoEnoughFuelDialogSetting setting = new NoEnoughFuelDialogSetting();

        setting.type = PurchaseType.Gold;
        setting.price = EconomyData.BuyFuelPrice;

        // The gold check runs when the fill button is pressed. With a price of 10 and 8 gold,
        // NoEnoughDialog opens and nothing is sent; with 10 or more gold the buy request is sent.
        setting.fillEvent = () =>
        {
            //如果用户钻石不足
            //引导用户购买钻石
            if (UserProfile.Gold < EconomyData.BuyFuelPrice)
            {
                NoEnoughDialog noEno = LoadDialog<NoEnoughDialog>();
                noEno.CurrencyType = PurchaseType.Gold;
                noEno.Show();

                return;
            }

            ///1、请求购买燃料
            ShowNetworking();

            int num = EconomyData.BuyFuelPrice;
            // The networking dialog stays up until the success callback hides it. Gold and fuel
            // are then taken from the server response rather than computed locally.
            DRNetwork.RequestBuyFuel(num,
                (ResponseBuyPower resp) =>
                {
                    //成功回调中，修改用户上传的钻石和燃料
                    UserProfile.Gold = resp.GoldCount;
                    UserProfile.FuelCount = resp.FuelCount;

                    HideNetworking();
                });

            // Logged right after the request is sent, without waiting for its response.
            DataAnalysis.LogBuyGas();
        };

        // The watch button starts a video ad; the fuel reward is requested separately in
        // videoEndEvent.
        setting.watchEvent = () =>
        {
            ADController.DisplayVideoAd();
            DataAnalysis.LogWatchVideoAD();
        };

        setting.videoEndEvent = () =>
        {
            DRNetwork.RequestAddFuel(
                (ResponseUpdatePower resp) =>
                {
                    UserProfile.FuelCount = resp.FuelCount;
                });
        };

        dialog.Setup(setting);

        dialog.Show();
    }

    /// <summary>
    /// 车库中，使用钻石创建车队。
    /// </summary>
    public static void LoadCreateClubByGold()
    {
        PriceDialog priceDialog = LoadDialog<PriceDialog>();

        PriceDialogSetting priceDialogSetting
            = new PriceDialogSetting();

        priceDialogSetting.tip = StringConfig.GetString("textCreateClub");
        // title is passed as a key string, while tip is already resolved through StringConfig.
        priceDialogSetting.title = "titleRequirement";
        priceDialogSetting.goldPrice = EconomyData.CreateClubPrice;
        // Equal gold is enough: with a price of 50, a user holding 50 goes to the club creation
        // page and one holding 49 gets NoEnoughDialog. This callback itself changes no gold.
        priceDialogSetting.okEvent = () =>
        {
            //如果金钱足够，创建车队。
            if (UserProfile.Gold >= EconomyData.CreateClubPrice)
            {
                //创建车队
                GaragePageController.ToPage(GaragePageController.PageType.ClubCreate);
            }
            else //如果不足
            {
                //提示用户购买钻石
                NoEnoughDialog noEno = LoadDialog<NoEnoughDialog>();
                noEno.CurrencyType = PurchaseType.Gold;
                noEno.Show();
            }
        };

        priceDialog.Setup(priceDialogSetting);
        priceDialog.Show();
    }

    /// <summary>
    /// 钻石自定义头像
    /// </summary>
    public static void LoadCustomAvatarByGold(Action customAvatarEvent)
    {
        //执行自定义头像
        Action OnConsume = customAvatarEvent;

        PriceDialog priceDialog = LoadDialog<PriceDialog>();

        PriceDialogSetting priceDialogSetting
          = new PriceDialogSetting();

        priceDialogSetting.tip = StringConfig.GetString("textAvatar");
        priceDialogSetting.goldPrice = EconomyData.CustomAvatarPrice;
        // The caller's action runs only when gold is at least CustomAvatarPrice; otherwise
        // NoEnoughDialog asks for more gold and the action is skipped.
        priceDialogSetting.okEvent = () =>
        {
            //如果无法消费
            if (UserProfile.Gold < EconomyData.CustomAvatarPrice)
            {
                //提示用户购买钻石
                NoEnoughDialog noEno = LoadDialog<NoEnoughDialog>();
                noEno.CurrencyType = PurchaseType.Gold;
                noEno.Show();
            }
            //如果可以钻石购买
            else
            {
                //执行留下的回调
                OnConsume();
            }
        };
        priceDialogSetting.title = "titleInfo";

        priceDialog.Setup(priceDialogSetting);
        priceDialog.Show();
    }

    /// <summary>
    /// 加载首次充值
    /// </summary>
    public static void LoadFirstPurchaseDialog()
    {
        FirstPurchaseDialog firstPurchaseDialog = LoadDialog<FirstPurchaseDialog>();
        firstPurchaseDialog.Show();
    }

    /// <summary>
    /// 显示登陆奖励
    /// </summary>
    public static LoginRewardDialog LoadLoginRewardDialog()
    {
        LoginRewardDialog loginRewardDialog = LoadDialog<LoginRewardDialog>();
        loginRewardDialog.Show();

        return loginRewardDialog;
    }

    /// <summary>
    /// 显示车辆成功到达的Dialog
    /// </summary>
    public static CarDeliverDoneDialog LoadCarDeliverDoneDialog(CarDataObject car)
    {
        CarDeliverDoneDialogSetting setting = new CarDeliverDoneDialogSetting();
        // Only the id is kept. The OK action looks the car up in GarageProfile when pressed,
        // equips it, and sets it as the current garage car once UserProfile.EquipCar reports
        // completion.
        setting.CarId = car.carId;
        //直接装配
        setting.actionOk = () =>
        {
            //获取当前输出的车辆信息
            CarProfile carProfile = GarageProfile.FindCar(setting.CarId);

            UserProfile.EquipCar(carProfile,
                () =>
                {
                    GarageController.MyCarProfile = carProfile;
                });
        };
        setting.Brand = car.brandName;
        setting.CarName = car.ShortNameString;

        CarDeliverDoneDialog carDeliverDoneDialog = LoadDialog<CarDeliverDoneDialog>();
        carDeliverDoneDialog.Setup(setting);
        carDeliverDoneDialog.Show();

        return carDeliverDoneDialog;
    }

    /// <summary>
    /// 显示俱乐部的Dialog
    /// </summary>
    public static void LoadClubInfoDialog(GuildInfo info)
    {
        GuildInfo clubInfo = info;
        ClubInfoPanelView clubInfoV = LoadDialog<ClubInfoPanelView>();
        clubInfoV.gloryID = clubInfo.Level;
        clubInfoV._GlodCost = clubInfo.CreateCast;
        clubInfoV._ClubGold = clubInfo.Gold;
        clubInfoV.SetClubMember(clubInfo.Count, clubInfo.MaxCount);
        clubInfoV._ClubRank = clubInfo.Rank;
        clubInfoV._ClubKingRank = clubInfo.KingRank;
        clubInfoV.clubName = clubInfo.Name;
        clubInfoV.notice = clubInfo.Describe;
        // On the join button, an id of 0 or less only logs an error, and a user already in a club
        // gets a one-button warning. Otherwise the join request is made and this panel is unloaded
        // right away, which destroys it.
        clubInfoV.SetJoinEvent(() =>
            {
                if (clubInfo.GuildID <= 0)
                {
                    Debug.LogError("GuildID is invaild");
                    return;
                }

                if (ClubController.IsJoinedClub)
                {
                    WarningDialog wd = DialogManager.LoadDialog<WarningDialog>();
                    WarningDialogSetting wd_set = new WarningDialogSetting();
                    wd_set.warningStr = StringConfig.GetString("DialogHaveBeenInClub");
                    wd_set.showOneOption = true;
                    wd.Setup(wd_set);
                    wd.Show();
                    return;
                }
                ClubController.JoinClub(clubInfo.GuildID);

                DialogManager.UnloadDialog<ClubInfoPanelView>();
            });

        clubInfoV.Show();
    }

    /// <summary>
    /// 显示评价对话框
    /// </summary>
    public static void LoadRateDialog()
    { }
}
