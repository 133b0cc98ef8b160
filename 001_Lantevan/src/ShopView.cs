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
    private ShopItemView pressedItem;

    private Dictionary<int, ShopItemView> itemViews = new Dictionary<int, ShopItemView>();

    void Awake () {
        // Only Dollar and Gold packs get a view; other types are skipped. Views are keyed by item
        // Id, so a repeated Id makes Dictionary.Add throw.
        List<IAPItem> types = ShopController.IAPItems;
        for(int i = 0; i < types.Count; i ++)
        {
            IAPItem item = types[i];
            if(item.Type == IAPType.Dollor)
                itemViews.Add(item.Id, CreateDollorItem(i, item));
            else if(item.Type == IAPType.Gold)
                itemViews.Add(item.Id, CreateGoldItem(i, item));
        }
        touchable.SetDownEvent(() => {
            return true;
        });
        // When a drag starts, the item under the finger is sent an up, so it leaves its pressed
        // state instead of staying pressed while the list scrolls.
        listController.delegateOnMoveStart += (touch) => {
            if(pressedItem != null)
                pressedItem.Touchable.NotifyUp(touch);
        };
        // The shop starts hidden even though its items are already built; Show makes it visible.
        this.gameObject.SetActive(false);
        ShowSaleBanner = !UserProfile.Test;
        // Static event, so it must be removed in OnDestroy or the event keeps calling into a
        // destroyed view.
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
    /// <summary>
    /// Only tag and bonus are refreshed here; amount, price, icon and title keep their values from
    /// creation. Keep this logic in step with the Create methods.
    /// </summary>
    void RefreshItemStatus()
    {
        foreach(int id in itemViews.Keys)
        {
            ShopItemView item = itemViews[id];
            IAPItem clientItem = ShopController.FindIAPItemByID(id);
            if(!UserProfile.Test)
            {
                // Outside Test mode the bonus is a flat 1 and no tag shows. In Test mode the bonus
                // is Multiplier - 1, so Multiplier 1.5 gives 0.5.
                item.Bonus = 1;
                item.Tag = ShopItemView.TagStatus.Null;
            }
            else
            {
                // Recommended wins over Selected when both are set.
                item.Tag = clientItem.IsRecommended ? ShopItemView.TagStatus.Recommend :
                    (clientItem.IsSelected ? ShopItemView.TagStatus.Selected : ShopItemView.TagStatus.Normal);
                item.Bonus = (float)(clientItem.Multiplier-1);
            }
        }
    }

    ShopItemView CreateGoldItem (int index, IAPItem item)
    {
        IAPItem clientItem = item;
        ShopItemView goldView = ((GameObject)Instantiate(shopItemPrefab)).GetComponent<ShopItemView>();
        goldView.transform.parent = listController.transform;
        goldView.transform.localPosition = new Vector3(0, 0, -1);
        goldView.Currency = PurchaseType.Gold;
        // The cast truncates, so BaseAmount 99 with Multiplier 1.5 gives 148.5, shown as 148.
        goldView.Amount = (int)(clientItem.BaseAmount * clientItem.Multiplier);
        goldView.Price = (float)(clientItem.Price);
        // Icons repeat every four Ids, so Id 5 uses icon 1. The array needs at least four entries.
        goldView.Icon = goldIcons[clientItem.Id % 4];
        listController.container.AddItem(goldView);
        goldView.Touchable.SetDownEvent(()=>{
            goldView.Down();
            // Remembered so the drag handler in Awake can release this item.
            pressedItem = goldView;
            return false;
        });
        goldView.Touchable.SetUpEvent(()=>{
            goldView.Up();
            pressedItem = null;
        });
        goldView.Touchable.SetClickEvent(()=>{
            AudioController.PlayButtonClick();
            ShopController.Pay(clientItem.Id);
        });

        if(!UserProfile.Test)
        {
            goldView.Bonus = 1;
            goldView.Tag = ShopItemView.TagStatus.Null;
        }
        else
        {
            goldView.Tag = clientItem.IsRecommended ? ShopItemView.TagStatus.Recommend :
                (clientItem.IsSelected ? ShopItemView.TagStatus.Selected : ShopItemView.TagStatus.Normal);
            goldView.Bonus = (float)(clientItem.Multiplier-1);
        }
        // The gold title key is Id + 1, so Id 0 reads "ShopGold1". Cash titles instead use Id % 4
        // + 1.
        goldView.Title = StringConfig.GetString(goldNameKeyPrefix + (clientItem.Id + 1));
        return goldView;
    }

    ShopItemView CreateDollorItem (int index, IAPItem iapItem)
    {
        IAPItem clientItem = iapItem;
        ShopItemView dollorView = ((GameObject)Instantiate(shopItemPrefab)).GetComponent<ShopItemView>();
        dollorView.transform.parent = listController.transform;
        dollorView.transform.localPosition = new Vector3(0, 0, -1);
        dollorView.Currency = PurchaseType.Dollar;
        dollorView.Amount = (int)(clientItem.BaseAmount * clientItem.Multiplier);
        dollorView.Price = (float)(clientItem.Price);
        dollorView.Icon = dollarIcons[clientItem.Id % 4];
        listController.container.AddItem(dollorView);
        dollorView.Touchable.SetDownEvent(()=>{
            dollorView.Down();
            pressedItem = dollorView;
            return false;
        });
        dollorView.Touchable.SetUpEvent(()=>{
            dollorView.Up();
            pressedItem = null;
        });
        dollorView.Touchable.SetClickEvent(()=>{
            AudioController.PlayButtonClick();
            ShopController.Pay(clientItem.Id);
        });

        if(!UserProfile.Test)
        {
            dollorView.Bonus = 1;
            dollorView.Tag = ShopItemView.TagStatus.Null;
        }
        else
        {
            dollorView.Tag = clientItem.IsRecommended ? ShopItemView.TagStatus.Recommend :
                (clientItem.IsSelected ? ShopItemView.TagStatus.Selected : ShopItemView.TagStatus.Normal);
            dollorView.Bonus = (float)(clientItem.Multiplier-1);
        }
        // Cash titles repeat every four Ids, like the icons. Id 6 reads "ShopCash3".
        dollorView.Title = StringConfig.GetString(cashNameKeyPrefix + (clientItem.Id % 4 + 1));
        return dollorView;
    }


    public void Show()
    {
        this.gameObject.SetActive(true);
        transform.localPosition = new Vector3(0, -30, -1);
    }
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    private void Update ()
    {
        // Update runs only while the shop is active, so Escape goes back only while it is shown.
        if(Input.GetKeyUp(KeyCode.Escape))
            SceneController.Back();
    }

    public bool ShowSaleBanner {
        set
        {
            saleBanner.SetActive(value);
        }
    }
}
