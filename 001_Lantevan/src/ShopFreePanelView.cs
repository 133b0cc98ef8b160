using UnityEngine;

public class ShopFreePanelView : MonoBehaviour
{
    public GameObject PrefabShopFreeItem;
    [SerializeField]
    private GameObject _NoGoldHintFrame;
    [SerializeField]
    private NativeTextSprite _NoGoldHintLabel;

    #region Unity APIs

    void Awake()
    {
        // Builds two items: index 0 becomes the hidden gold item and index 1 the visible dollar
        // item.
        for (int i = 0; i < 2; i++)
        {
            CreateShopFreeItem(i);
        }

        // Turns on the no-gold hint and fills its label from the "FreeDes" string, then hides the
        // whole panel until Show is called.
        IsNoGoldHint = true;
        NoGoldDesc   = StringConfig.GetString("FreeDes");
        this.gameObject.SetActive(false);
    }

    #endregion

    #region Private Functions

    private void CreateShopFreeItem(int i)
    {
        GameObject goItem = Instantiate(PrefabShopFreeItem) as GameObject;
        ShopFreeItemView item = goItem.GetComponent<ShopFreeItemView>();
        item.transform.parent = this.transform;
        // Both items get the same local position, so only the active one is seen there.
        item.transform.localPosition = new Vector3(0, 30.0f, -1);        
        if (i == 0)
        {
            item.Type = ShopFreeItemView.Status.Gold;
            item.gameObject.SetActive(false);
        }
        else if (i == 1)
        {
            item.Type = ShopFreeItemView.Status.Dollar;
            item.gameObject.SetActive(true);
        }

        // Each call has its own i, so every item reports its own index when selected.
        item.SetSelectEvent(() => SelectShopFreeItem(i));      
    }

    /// <summary>
    /// Only index 1, the dollar item, triggers an action: it opens the Tapjoy offers.
    /// </summary>
    private void SelectShopFreeItem(int i)
    {
        if (i == 0)
        {
        }
        else if (i == 1)
        {
            TapjoyPlugin.ShowOffers();
        }
    }

    #endregion

    #region Public APIs

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {        
        this.gameObject.SetActive(false);
    }

    public bool IsNoGoldHint
    {
        set { _NoGoldHintFrame.SetActive(value); }
    }

    public string NoGoldDesc
    {
        // The text is laid out within a width limit of 1000 units.
        set { _NoGoldHintLabel.SetTextWithLimitWidth(value, 1000.0f); }
    }

    #endregion
}
