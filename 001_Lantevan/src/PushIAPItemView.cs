/*
 * Fills one push-dialog page that sells a currency pack, either cash or gold, from an IAPItem.
 * Awake creates the sale countdown from a prefab and wires cancel to unload PushDialog. Setup then
 * branches on the item type, and each branch sets the title, icons, currency colours, amounts and
 * price through the private setters. The caller wires SetBuyEvent and StartTimeCount separately.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using System;

public class PushIAPItemView : UIContainerItem
{
    [SerializeField]
    private CommonButton _cancelButton;
    [SerializeField]
    private NativeTextSprite _tip;
    [SerializeField]
    private TextureRegion[] _goldIcons;
    [SerializeField]
    private TextureRegion[] _dollarIcons;
    [SerializeField]
    private NativeTextSprite _iapTitle;
    [SerializeField]
    private Sprite _goldIconBG;
    [SerializeField]
    private Sprite _dollarIconBG;
    [SerializeField]
    private CurrencyIconView _currentItemIcon;
    [SerializeField]
    private CurrencyIconView _buyButtonItemIcon;
    [SerializeField]
    private NativeTextSprite _goldAmount;
    [SerializeField]
    private NativeTextSprite _receiveAmount;
    [SerializeField]
    private NativeTextSprite _freePercent;
    [SerializeField]
    private CommonButton _buyButton;
    [SerializeField]
    private NativeTextSprite _price;

    private string purchaseDollarIAPTitle = "ShopCash";
    private string purchaseGoldIAPTitle = "ShopGold";

    [SerializeField]
    private GameObject _saleTimeCountViewPrefab;
    private SaleTimeCountView _saleTimeCountView;
    [SerializeField]
    private GameObject _continer;

    void Awake()
    {
        _saleTimeCountView = ((GameObject)GameObject.Instantiate(_saleTimeCountViewPrefab)).GetComponent<SaleTimeCountView>();
        _saleTimeCountView.transform.parent = _continer.transform;
        // Placed at (135, 15) under the container and scaled up by a quarter in x and y.
        _saleTimeCountView.transform.localPosition = new Vector3(135.0f, 15.0f, 0.0f);
        _saleTimeCountView.transform.localScale = new Vector3(1.25f, 1.25f, 1f);

        _cancelButton.touchableObject.SetClickEvent(delegate()
        {
            DialogManager.UnloadDialog<PushDialog>();
        });
    }

    public void Setup(IAPItem item)
    {
        // Any type other than Dollor or Gold only logs an error and leaves the page as it was.
        if (item.Type == IAPType.Dollor)
        {
            SetupForDollor(item);
        }
        else if (item.Type == IAPType.Gold)
        {
            SetupForGold(item);
        }
        else
        {
            Debug.LogError("IAPItem's type is wrong!");
        }
    }

    void SetupForDollor(IAPItem item)
    {
        // The title key and the icon both come from the id modulo 4, so the cash page cycles
        // through four looks; id 5 reads key ShopCash2 and icon index 1. Both icon backgrounds get
        // the same region.
        _iapTitle.text = StringConfig.GetString(purchaseDollarIAPTitle + (item.Id % 4 + 1));
        _goldIconBG.SetImageRegion(_dollarIcons[item.Id % 4]);
        _dollarIconBG.SetImageRegion(_dollarIcons[item.Id % 4]);
        this.currencyType = PurchaseType.Dollar;
        SetGetValue(item.BaseAmount, item.Multiplier);
        Price = (float)item.Price;
    }

    void SetupForGold(IAPItem item)
    {
        // The gold title key adds one to the id without the modulo, so id 2 reads ShopGold3, while
        // the icon still uses the id modulo 4.
        _iapTitle.text = StringConfig.GetString(purchaseGoldIAPTitle + (item.Id + 1));
        _goldIconBG.SetImageRegion(_goldIcons[item.Id % 4]);
        _dollarIconBG.SetImageRegion(_goldIcons[item.Id % 4]);
        this.currencyType = PurchaseType.Gold;
        SetGetValue(item.BaseAmount, item.Multiplier);
        Price = (float)item.Price;
    }

    /// <summary>
    /// Sets the currency icon on the page and on the buy button, then gives both amount labels the
    /// matching fill and stroke colours from GameConstant; any other currency leaves both colours
    /// white.
    /// </summary>
    PurchaseType currencyType
    {
        set
        {
            _currentItemIcon.currencyType = value;
            _buyButtonItemIcon.currencyType = value;

            Color _normalColor = Color.white;
            Color _strokeColor = Color.white;
            switch (value)
            {

                case PurchaseType.Gold:
                    _normalColor = GameConstant.IAPCoin_NormalColor_Gold[0];
                    _strokeColor = GameConstant.IAPCoin_NormalColor_Gold[1];
                    break;
                case PurchaseType.Dollar:
                    _normalColor = GameConstant.IAPCoin_NormalColor_Cash[0];
                    _strokeColor = GameConstant.IAPCoin_NormalColor_Cash[1];
                    break;
            }

            _goldAmount.textMesh.useGradient = true;
            _goldAmount.textMesh.Color = _normalColor;
            _goldAmount.textMesh.strokeColor = _strokeColor;
            _goldAmount.textMesh.ApplyGradient();

            _receiveAmount.textMesh.useGradient = true;
            _receiveAmount.textMesh.Color = _normalColor;
            _receiveAmount.textMesh.strokeColor = _strokeColor;
            _receiveAmount.textMesh.ApplyGradient();
        }
    }

    /// <summary>
    /// Shows the base amount and the bonus: a proportion of 1.5 on 1000 gives a received amount of
    /// 500 and a free percent of 50. The int casts truncate toward zero, and the tip is fitted to
    /// 600 wide.
    /// </summary>
    void SetGetValue(int value, double proportion)
    {
        _goldAmount.text = value.ToString();
        _receiveAmount.text = ((int)(value * (proportion - 1.0))).ToString();
        _tip.SetTextWithLimitWidth(string.Format(StringConfig.GetString("PurchaseDescribe"), (int)((proportion - 1.0f) * 100)), 600.0f);
        _freePercent.text = string.Format(StringConfig.GetString("PurchaseFreePercent"), (int)((proportion - 1.0f) * 100));
    }



    float Price
    {
        set
        {
            // Two decimals follow a dollar sign, so 4.99 shows as $ 4.99 and 5 as $ 5.00.
            _price.text = "$ " + value.ToString("F2");
        }
    }

    public void SetBuyEvent(Action action)
    {
        // The action may be null, in which case a click has no effect.
        Action _action = action;
        _buyButton.touchableObject.SetClickEvent(delegate()
        {
            if (_action != null)
            {
                _action();
            }
        });
    }

    public void StartTimeCount(TimeSpan timeSpan, Action onFinish)
    {
        _saleTimeCountView.StartTimeCount(timeSpan, onFinish);
    }

    public override Vector2 vectorSize
    {
        get
        {
            return new Vector2(854, 480);
        }
    }
}
