/*
 * Holds the server's push offers ("proclaims") for the session and turns them into popup dialogs.
 * Setup takes the init response, drops offers that no longer apply, sorts them, records an expiry
 * time for each offer Id in _incomingPush, stores the private messages and calls Pop. Pop queues
 * coroutines on EventQueue. These show each private message, a sale dialog for new non-Text offers
 * and a text dialog for new Text offers. The dialog builders create one item view per offer. The
 * countdown on car and gift items calls Remove, so an expired offer leaves both _claims and
 * _incomingPush. All state is static and shared by every caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.JallaBex;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class PushClaimController
{
    /// <summary>
    /// Offer list from the last Setup. It may be null: the count and query members check for that,
    /// but Remove and the two Load...Dialog builders expect it to be non-null.
    /// </summary>
    static List<ProclaimInfo> _claims=new List<ProclaimInfo>();
    /// <summary>
    /// Absolute expiry time per offer Id, fixed in Setup so remaining time can be counted down
    /// locally from DateTime.Now.
    /// </summary>
    static Dictionary<int,DateTime> _incomingPush=new Dictionary<int, DateTime>();
    static PrivateInform inform;

    #region preload
    /// <summary>
    /// Both bundles are needed only by the Pay offer item view; RoutineShowSaleDialog loads them
    /// before building the dialog and unloads them right after.
    /// </summary>
    static SceneController.AssetsObject _shopAssets = new SceneController.AssetsObject("UI_Shop.unity3d");
    static SceneController.AssetsObject _pushAssets = new SceneController.AssetsObject("UI_PushIAP.unity3d");
    #endregion
    
    public static void Setup(ResponseInit response)
    {
        // The list is replaced, not merged, so offers from an earlier Setup are dropped.
        _claims=response.ProclaimList;
        FilterClaims();
        SortClaims();

        // Expiry entries are rebuilt after filtering, so removed offers get no entry.
        _incomingPush.Clear();
        if (_claims!=null)
            for (int i=0;i<_claims.Count;i++)
            {
                // Dictionary.Add throws ArgumentException if two offers share an Id. RemainSeconds
                // 90 gives an expiry 90 seconds after the current time.
                _incomingPush.Add(_claims[i].Id,DateTime.Now+TimeSpan.FromSeconds(_claims[i].RemainSeconds));
            }

        inform = response.Inform;

        Pop();
    }

    /// <summary>
    /// Returns Zero for an Id with no entry. For a known Id the result goes negative once expiry
    /// has passed, because nothing clamps it.
    /// </summary>
    public static TimeSpan GetRemainTime(int pushID)
    {
        if (!_incomingPush.ContainsKey(pushID))
            return TimeSpan.Zero;
        return _incomingPush[pushID]-DateTime.Now;
    }

    /// <summary>
    /// Removes only the first offer with this Id from the list, then its expiry entry.
    /// </summary>
    public static void Remove(int pushID)
    {
        for (int i=0;i<_claims.Count;i++)
        {
            if (_claims[i].Id==pushID)
            {
                _claims.RemoveAt(i);
                break;
            }
        }

        _incomingPush.Remove(pushID);
    }
    #region query push
    /// <summary>
    /// Returns the first NewCar offer for the car, or null when the list is null or has no match.
    /// </summary>
    public static NewCarProclaim GetNewCarProclaim(int carID)
    {
        if (_claims==null)
            return null;
        
        for (int i=0;i<_claims.Count;i++)
        {
            if (_claims[i].Type==ProclaimType.NewCar &&
                _claims[i].NewCarProclaim.carID==carID)
                return _claims[i].NewCarProclaim;
        }
        return null;
    }

    /// <summary>
    /// Walks from the end so RemoveAt never shifts entries not yet visited. Car discount and
    /// new-car offers are dropped for cars already owned or on delivery. Gift offers are dropped
    /// when their package can't be found. Other types are kept.
    /// </summary>
    static void FilterClaims()
    {
        if (_claims==null)
            return;
        
        for (int i=_claims.Count-1;i>=0;i--)
        {
            if (_claims[i].Type==ProclaimType.CarDiscount)
            {
                if (GarageProfile.IsOwnedOrOnDeliver(_claims[i].CarDiscountProclaim.carID))
                    _claims.RemoveAt(i);
            }
            else if (_claims[i].Type==ProclaimType.NewCar)
            {
                if (GarageProfile.IsOwnedOrOnDeliver(_claims[i].NewCarProclaim.carID))
                    _claims.RemoveAt(i);
            }
            else if (_claims[i].Type==ProclaimType.Gift)
            {
                GiftProclaim gift=_claims[i].GiftProclaim;
                if (GiftPackageController.FindPackageByGiftID(gift.giftID)==null)
                    _claims.RemoveAt(i);
            }
        }
    }

    static void SortClaims()
    {
        if (_claims==null)
            return;
        // New offers come first; among equals, fewer remaining seconds comes first. Two new offers
        // with 30 and 90 seconds give 30-90=-60, so the 30 second one sorts ahead.
        _claims.Sort((ProclaimInfo A,ProclaimInfo B)=>
        {
            if (A.NewProclaim && !B.NewProclaim)
                return -1;
            if (B.NewProclaim && !A.NewProclaim)
                return 1;
            return A.RemainSeconds-B.RemainSeconds;
        });
    }
    #endregion

    #region pop
    public static void Pop()
    {
        // Does nothing until the tutorial has ended; the data from Setup stays for a later Pop
        // call.
        if (TutorialController.Step!=TutorialController.TutorialStep.End)
            return;
        
        if (inform!=null && inform.informDic!=null)
        {
            // Each private message gets its own coroutine on the EVENT_PUSH queue.
            foreach (int id in inform.informDic.Keys)
            {
                PrivateInformBean bean = inform.informDic[id];
                 EventQueue.PushAction(EventQueue.EVENT_PUSH,RoutineShowPrivateInform(bean));
            }
        }

        if (_claims==null)
            return;
        if (_claims.Count==0)
            return;

        // Each dialog is built only when its queued coroutine runs, not here.
        if (HasSaleDialog)
            EventQueue.PushAction(RoutineShowSaleDialog());
        if (HasTextProclaim)
            EventQueue.PushAction(RoutineShowTextProclaimDialog());

        // After SortClaims, index 0 holds a new offer whenever any exists; only that one offer is
        // marked as seen here.
        _claims[0].NewProclaim=false;
    }

    static IEnumerator RoutineShowPrivateInform(PrivateInformBean bean)
    {
        string message=bean.message;

        LongMessageDialog dialog=DialogManager.LoadDialog<LongMessageDialog>();
        LongMessageDialog.LongMessageDialogSetting setting=new LongMessageDialog.LongMessageDialogSetting();
        setting.Describe=message;
        setting.isShowYes=true;
        setting.OkButtonLabel=StringConfig.GetString("DialogPushClaimOK");
        setting.OkEvent=()=>{};
        dialog.Setup(setting);
        dialog.Show();

        while (!dialog.IsHide)
            yield return 0;

        // Deletion is requested only after the player has closed the dialog; the server reply is
        // ignored.
        DRNetwork.RequestDelPrivateInform(bean.id,(RspDelPrivateInform obj)=>
            {

            });
    }
     
    #endregion
    
    public static int ClaimCount
    {
        get
        {
            if (_claims==null)
                return 0;
            return _claims.Count;
        }
    }

    /// <summary>
    /// Counts every non-Text offer, whether new or already seen.
    /// </summary>
    public static int SpecialProclaimCount
    {
        get
        {
            if (_claims == null)
                return 0;
            int count = 0;
            for(int i = 0; i < _claims.Count; i++)
            {
                if(_claims[i].Type != ProclaimType.Text)
                {
                    ++count;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// True while any non-Text offer is still new; Pop uses it to decide whether to queue the sale
    /// dialog.
    /// </summary>
    public static bool HasSaleDialog
    {
        get
        {
            if (_claims==null)
                return false;
            
            for (int i=0;i<_claims.Count;i++)
            {
                if (_claims[i].Type!=ProclaimType.Text && _claims[i].NewProclaim)
                    return true;
            }
            return false;
        }
    }

    public static int TextProclaimCount
    {
        get
        {
            if (_claims == null)
                return 0;
            int count = 0;
            for (int i = 0; i < _claims.Count; i++)
            {
                if (_claims[i].Type == ProclaimType.Text)
                {
                    ++count;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// Same check as HasSaleDialog, but for Text offers; it drives the text dialog in Pop.
    /// </summary>
    public static bool HasTextProclaim
    {
        get
        {
            if (_claims==null)
                return false;
            
            for (int i=0;i<_claims.Count;i++)
            {
                if (_claims[i].Type==ProclaimType.Text && _claims[i].NewProclaim)
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Any Pay offer, new or not, counts; RoutineShowSaleDialog uses this to decide whether the
    /// shop bundles must load.
    /// </summary>
    public static bool HasPayProclaim
    {
        get
        {
            if (_claims == null)
                return false;

            for (int i = 0; i < _claims.Count; i++)
            {
                if (_claims[i].Type == ProclaimType.Pay)
                    return true;
            }
            return false;
        }
    }

    #region Dialog
    /// <summary>
    /// Fills one dialog with an item per non-Text offer, in sorted order; NewDecal and unlisted
    /// types add nothing. The car and gift loaders return null when a config lookup fails, and that
    /// null is passed to AddItem as is.
    /// </summary>
    public static PushDialog LoadSaleDialog()
    {
        PushDialog dialog=DialogManager.LoadDialog<PushDialog>();
        for (int i=0;i<_claims.Count;i++)
        {
            ProclaimInfo claim=_claims[i];
            switch (claim.Type)
            {
                case ProclaimType.CarDiscount:
                    dialog.AddItem(LoadCarDiscountItem(claim.CarDiscountProclaim,claim.Id));
                    break;
                case ProclaimType.Gift:
                    dialog.AddItem(LoadGiftItemView(claim.GiftProclaim,claim.Id));
                    break;
                case ProclaimType.NewCar:
                    dialog.AddItem(LoadNewCarItemView(claim.NewCarProclaim,claim.Id));
                    break;
                case ProclaimType.NewDecal:
                    break;
                case ProclaimType.Pay:
                    dialog.AddItem(LoadIapPushView(claim.PayDiscountProclaim,claim.Id));
                    break;
                default:
                    break;
            }
        }
        dialog.Show();
        return dialog;
    }

    /// <summary>
    /// Text offers with a url become web views; the rest become long message views. Non-Text offers
    /// are skipped.
    /// </summary>
    public static PushDialog LoadTextProclaimDialog()
    {
        PushDialog dialog = DialogManager.LoadDialog<PushDialog>();
        for (int i = 0; i < _claims.Count; i++)
        {
            ProclaimInfo info = _claims[i];
            ProclaimType type = info.Type;
            switch (type)
            {
                case ProclaimType.Text:
                    if (!string.IsNullOrEmpty(info.TextProclaim.url))
                    {
                        dialog.AddItem(LoadWebProclaimDialog(info));
                    }
                    else
                    {
                        // Calls the private overload that takes a ProclaimInfo, not this method.
                        dialog.AddItem(LoadTextProclaimDialog(info));
                    }
                    break;
                default:
                    break;
            }
        }
        dialog.Show();
        return dialog;
    }

    static PushWebView LoadWebProclaimDialog(ProclaimInfo info)
    {
        GameObject go = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Push/PushWebView")) as GameObject;
        PushWebView claim = go.GetComponent<PushWebView>();
        claim.LoadURL(info.TextProclaim.url);
        return claim;
    }

    static PushLongMessageView LoadTextProclaimDialog(ProclaimInfo info)
    {
        GameObject go = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Push/PushLongMessageView")) as GameObject;
        PushLongMessageView claim = go.GetComponent<PushLongMessageView>();
        claim.message = info.TextProclaim.longMessage;
        return claim;
    }

    public static void UnloadPushDialog()
    {
        DialogManager.UnloadDialog<PushDialog>();
    }

        /// <summary>
        /// The loading indicator covers the bundle loads, which run only when a Pay offer exists.
        /// After the dialog is built the bundles are unloaded, and the routine waits for the dialog
        /// to hide before calling finishCallBack.
        /// </summary>
        public static IEnumerator RoutineShowSaleDialog(Action finishCallBack = null)
    {
        DialogManager.ShowNetworking();
        if (HasPayProclaim)
        {
            yield return _shopAssets.LoadAsync();
            yield return _pushAssets.LoadAsync();
        }
        DialogManager.HideNetworking();

        PushDialog dialog=LoadSaleDialog();

        _shopAssets.Unload(false);
        _pushAssets.Unload(false);

        while (!dialog.IsHide)
            yield return 0;
        if(null != finishCallBack)
        {
            finishCallBack();
        }
        yield break;
    }

    /// <summary>
    /// The null check lets pushFinish still run if no dialog came back.
    /// </summary>
    public static IEnumerator RoutineShowTextProclaimDialog(Action pushFinish = null)
    {
        PushDialog textDialog = LoadTextProclaimDialog();
        while (textDialog != null && !textDialog.IsHide)
            yield return 0;
        if (null != pushFinish)
        {
            pushFinish();
        }
        yield break;
    }

    static PushIAPItemView LoadIapPushView(PayDiscountProclaim iapInfo,int pushID)
    {
        Lantevan.JallaBex.Protocol.Common.IAPItem iapItem = ShopController.FindIAPItemByID(iapInfo.iapId);

        GameObject go=UnityEngine.Object.Instantiate(UIPrefabManager.Load("Push/PushIAPItem")) as GameObject;
        PushIAPItemView item = go.GetComponent<PushIAPItemView>();
        item.Setup(iapItem);
        // The expiry callback is empty, so unlike car and gift offers, an expired Pay offer stays
        // in _claims.
        item.StartTimeCount(GetRemainTime(pushID),()=>{ });
        item.SetBuyEvent(()=>{
            ShopController.Pay(iapItem.Id);
        });
        return item;
    }
    
    static PushCarItemView LoadNewCarItemView(NewCarProclaim newCar,int pushID)
    {
        CarDataObject car=GameConfig.FindCarByID(newCar.carID);
        if (car==null)
            return null;

        GameObject go=UnityEngine.Object.Instantiate(UIPrefabManager.Load("Push/PushCarItem")) as GameObject;
        PushCarItemView item=go.GetComponent<PushCarItemView>();
        item.status=PushCarItemView.Status.New;
        item.sCarName=car.ShortNameString;
        // fSale is the new price over the list price: newPrice 8000 with price 10000 gives 0.8.
        item.fSale=(double)newCar.newPrice/car.price;
        // When the countdown ends, the offer is removed from both collections.
        item.StartTimeCount(GetRemainTime(pushID),()=>{Remove(pushID);});
        item.SetShopEvent(()=>{
            BoothController.PreSelectCarID=car.carId;
            GaragePageController.Clear();
            SceneController.ToScene(SceneController.Type.Booth);

            // Pauses the event queue for the frame of the scene switch and turns it back on in the
            // next frame.
            EventQueue.IsEnable=false;
            MainThreadRunner.RunOnNextFrame(()=>{
                EventQueue.IsEnable=true;
            });
        });
        item.LoadImage(newCar.iconUrl);
        return item;
    }

    static PushCarItemView LoadCarDiscountItem(CarDiscountProclaim discountCar,int pushID)
    {
        CarDataObject car=GameConfig.FindCarByID(discountCar.carID);
        if (car==null)
            return null;

        GameObject go=UnityEngine.Object.Instantiate(UIPrefabManager.Load("Push/PushCarItem")) as GameObject;
        PushCarItemView item=go.GetComponent<PushCarItemView>();
        item.status=PushCarItemView.Status.Discount;
        item.sCarName=car.ShortNameString;
        // Here the ratio uses the discount amount: discount 2000 with price 10000 gives 0.2.
        item.fSale=(double)discountCar.discount/car.price;
        item.StartTimeCount(GetRemainTime(pushID),()=>{Remove(pushID);});
        item.SetShopEvent(()=>{
            BoothController.PreSelectCarID=car.carId;
            GaragePageController.Clear();
            SceneController.ToScene(SceneController.Type.Booth);

            EventQueue.IsEnable=false;
            MainThreadRunner.RunOnNextFrame(()=>{
                EventQueue.IsEnable=true;
            });
        });
        item.LoadImage(discountCar.iconUrl);
        return item;
    }

    static PushGiftItemView LoadGiftItemView(GiftProclaim giftProclaim,int pushID)
    {
        int id=pushID;

        // Returns null when the gift package or its car can't be found.
        GiftPackageBean bean=GiftPackageController.FindPackageByGiftID(giftProclaim.giftID);
        if (bean==null)
            return null;

        CarDataObject car=GameConfig.FindCarByID(bean.CarID);
        if (car==null)
            return null;

        GameObject go=UnityEngine.Object.Instantiate(UIPrefabManager.Load("Push/PushGiftItem")) as GameObject;
        PushGiftItemView item=go.GetComponent<PushGiftItemView>();
        item.description=car.ShortNameString;
        item.OriginalPrice=car.price;
        item.LoadImage(bean.Url);
        item.StartTimeCount(GetRemainTime(id),()=>{Remove(id);});
        item.SetShopEvent(()=>{
            DataAnalysis.LogIntoShop("PushGiftPackage");
            DataAnalysis.LogIntoGiftPage("PushGiftPackage");
            // The queue stays disabled until the shop reports that loading has finished.
            EventQueue.IsEnable=false;
            Action loadFinished=null;
            loadFinished=()=>{
                EventQueue.IsEnable=true;
            };
            ShopController.Load(loadFinished,ShopController.Page.Entry,ShopController.Page.Package);
        });
        item.customizeStatus=ShopPackageItemView.GetStatus(bean);
        // The award is set only for a positive Dollor amount.
        if (bean.Dollor>0)
            item.SetAward(AwardType.Dollor,bean.Dollor);

        return item;
    }
    #endregion
}
