/*
 * Builds the in-game shop as one ShopItemView per IAP item from ShopController, kept in a
 * dictionary keyed by item Id and shown in a horizontal list. Gold and dollar items are built the
 * same way, except for their icon arrays and text key rules; items of other types get no view.
 * Press state is tracked in pressedItem, so that a drag on the list releases the pressed item.
 * After each purchase that DRIAPHelper reports, tags and bonuses are recomputed from
 * ShopController's current item data. The view starts hidden, and Show or Hide toggle it.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

public class ShopView : BaseMonoBehaviour {
    public GameObject shopItemPrefab;
    [SerializeField] 
    private TextureRegion[] goldIcons;
    [SerializeField]
    private TextureRegion[] dollarIcons;
    [SerializeField]
    private UILandscapeListDefalutController listController;
    [SerializeField]
    private GameObject saleBanner;
    private string goldNameKeyPrefix = "ShopGold";
    private string cashNameKeyPrefix = "ShopCash";
    /// <summary>
    /// The item currently held down, set by its down event and cleared by its up event or a list
    /// drag.
    /// </summary>
    private ShopItemView pressedItem;

    /// <summary>
    /// Keyed by IAP Id. Add throws if two IAP items share an Id.
    /// </summary>
    private Dictionary<int, ShopItemView> itemViews = new Dictionary<int, ShopItemView>();

    void Awake () {
        List<IAPItem> types = ShopController.iapItems;
        for(int i = 0; i < types.Count; i ++)
        {
            IAPItem item = types[i];
            if(item.Type == IAPType.Dollor)
                itemViews.Add(item.Id, CreateDollorItem(i, item));
            else if(item.Type == IAPType.Gold)
                itemViews.Add(item.Id, CreateGoldItem(i, item));
        }
        // Touches on the shop background itself return true from the down handler, while item down
        // handlers return false.
        touchableObject.SetDownEvent(() => {
            return true;
        });
        // Starting a drag sends an up notification to the held item, so a scroll does not leave it
        // pressed or trigger its click.
        listController.delegateOnMoveStart += (touch) => {
            if(pressedItem != null)
                pressedItem.touchableObject.NotifyUp(touch);
        };
        this.gameObject.SetActive(false);
        // The sale banner is shown only when UserProfile.Test is false.
        ShowSaleBanner = !UserProfile.Test;
        DRIAPHelper.onPurchaseDone += OnPurchaseDone;
    }
    void OnDestroy()
    {
        DRIAPHelper.onPurchaseDone -= OnPurchaseDone;
    }

    void OnPurchaseDone(IAPType type, int count)
    {
        RefreshItemStatus();
    }
    void RefreshItemStatus()
    {
        // Uses the same rules as the create methods. When Test is false every item gets bonus 1
        // and no tag. Otherwise the Hot tag takes priority over BestValue, and the bonus is
        // Multiplier minus 1, so a 1.5 multiplier gives 0.5.
        foreach(int id in itemViews.Keys)
        {
            ShopItemView item = itemViews[id];
            IAPItem clientItem = ShopController.FindIAPItemByID(id);
            if(!UserProfile.Test)
            {
                item.bonus = 1;
                item.tagStatus = ShopItemView.TagStatus.Null;
            }
            else
            {
                item.tagStatus = clientItem.IsRecommended ? ShopItemView.TagStatus.Hot :
                    (clientItem.IsSelected ? ShopItemView.TagStatus.BestValue : ShopItemView.TagStatus.Null);
                item.bonus = (float)(clientItem.Multiplier-1);
            }
        }
    }

    ShopItemView CreateGoldItem (int index, IAPItem item)
    {
        IAPItem clientItem = item;
        ShopItemView goldView = ((GameObject)Instantiate(shopItemPrefab)).GetComponent<ShopItemView>();
        goldView.transform.parent = listController.transform;
        goldView.transform.localPosition = new Vector3(0, 0, -1);
        goldView.Type = PurchaseType.Gold;
        // The amount is truncated to an int. For example, a base of 999 with a 1.5 multiplier
        // gives 1498.5, which is shown as 1498.
        goldView.CurrencyValue = (int)(clientItem.BaseAmount * clientItem.Multiplier);
        goldView.RealCostValue = (float)(clientItem.Price);
        // Id modulo 4 picks the icon, so Id 6 uses goldIcons[2]. A non-negative Id needs four
        // entries in the array.
        goldView.shopItemRegion = goldIcons[clientItem.Id % 4];
        listController.container.AddItem(goldView);
        goldView.touchableObject.SetDownEvent(()=>{
            goldView.Down();
            // Recording the pressed view lets the list's drag handler release it.
            pressedItem = goldView;
            return false;
        });
        goldView.touchableObject.SetUpEvent(()=>{
            goldView.Up();
            pressedItem = null;
        });
        goldView.touchableObject.SetClickEvent(()=>{
            AudioController.PlayButtonClick();
            // Payment is keyed by Id. The purchase result comes back through OnPurchaseDone.
            ShopController.Pay(clientItem.Id);
        });

        if(!UserProfile.Test)
        {
            goldView.bonus = 1;
            goldView.tagStatus = ShopItemView.TagStatus.Null;
        }
        else
        {
            goldView.tagStatus = clientItem.IsRecommended ? ShopItemView.TagStatus.Hot :
                (clientItem.IsSelected ? ShopItemView.TagStatus.BestValue : ShopItemView.TagStatus.Null);
            goldView.bonus = (float)(clientItem.Multiplier-1);
        }
        // The gold text key uses Id plus 1 without wrapping, so Id 2 reads "ShopGold3".
        goldView.discountText = StringConfig.GetString(goldNameKeyPrefix + (clientItem.Id + 1));
        return goldView;
    }

    ShopItemView CreateDollorItem (int index, IAPItem iapItem)
    {
        IAPItem clientItem = iapItem;
        ShopItemView dollorView = ((GameObject)Instantiate(shopItemPrefab)).GetComponent<ShopItemView>();
        dollorView.transform.parent = listController.transform;
        dollorView.transform.localPosition = new Vector3(0, 0, -1);
        dollorView.Type = PurchaseType.Dollar;
        dollorView.CurrencyValue = (int)(clientItem.BaseAmount * clientItem.Multiplier);
        dollorView.RealCostValue = (float)(clientItem.Price);
        dollorView.shopItemRegion = dollarIcons[clientItem.Id % 4];
        listController.container.AddItem(dollorView);
        dollorView.touchableObject.SetDownEvent(()=>{
            dollorView.Down();
            pressedItem = dollorView;
            return false;
        });
        dollorView.touchableObject.SetUpEvent(()=>{
            dollorView.Up();
            pressedItem = null;
        });
        dollorView.touchableObject.SetClickEvent(()=>{
            AudioController.PlayButtonClick();
            ShopController.Pay(clientItem.Id);
        });

        if(!UserProfile.Test)
        {
            dollorView.bonus = 1;
            dollorView.tagStatus = ShopItemView.TagStatus.Null;
        }
        else
        {
            dollorView.tagStatus = clientItem.IsRecommended ? ShopItemView.TagStatus.Hot :
                (clientItem.IsSelected ? ShopItemView.TagStatus.BestValue : ShopItemView.TagStatus.Null);
            dollorView.bonus = (float)(clientItem.Multiplier-1);
        }
        // Unlike the gold key, the cash key wraps with modulo 4, so Id 6 reads "ShopCash3", the
        // same as Id 2.
        dollorView.discountText = StringConfig.GetString(cashNameKeyPrefix + (clientItem.Id % 4 + 1));
        return dollorView;
    }


    public void Show()
    {
        this.gameObject.SetActive(true);
        // Each call to Show resets the panel to its fixed offset.
        transform.localPosition = new Vector3(0, -30, -1);
    }
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    private void Update ()
    {
        // Update runs only while the object is active, so Escape navigates back only while the
        // shop is shown.
        if(Input.GetKeyUp(KeyCode.Escape))
            SceneController.Back();
    }

    /// <summary>
    /// This property has only a setter, so it can be written but not read.
    /// </summary>
    public bool ShowSaleBanner {
        set
        {
            saleBanner.SetActive(value);
        }
    }
}
