/*
 * A shop row for a VIP card that shows its tier name, image, duration in days and price, and
 * invokes a buy callback when the button is clicked.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class ShopVIPItemView : MonoBehaviour
{
    public enum VIPStatus
    {
        Silver,
        Gold,
        Platinum,
        Diamond,
    }

    [SerializeField]
    private NativeTextSprite _vip;
    [SerializeField]
    private Sprite _sprite;
    [SerializeField]
    private NativeTextSprite _dayText;
    [SerializeField]
    private CommonButton _button;
    [SerializeField]
    private CurrencyIconView _currencyIcon;

    [SerializeField]
    private NativeTextSprite _priceText;
	private string _vipString = "ShopVIPCard";

    public VIPStatus Status
    {
        set
        {
            // The string key is the prefix plus the enum name, for example Gold gives
            // "ShopVIPCardGold".
            _vip.text = StringConfig.GetString( _vipString + value.ToString());
        }
    }

    public TextureRegion Image
    {
        set
        {
            _sprite.SetImageRegion(value);
        }
    }

    public int Days
    {
        set
        {
            // Above 1 the plural key is used, so 30 shows "30" followed by the ShopVIPDays text.
            // Values of 1, 0 and below use the singular key.
            if(value > 1)
            {
                _dayText.text = value + " " + StringConfig.GetString("ShopVIPDays");
            }
            else
            {
                _dayText.text = value + " " + StringConfig.GetString("ShopVIPDay");
            }
        }
    }


    public void SetPrice(PurchaseType type, int price)
    {
        _currencyIcon.currencyType = type;
        _priceText.text = price.ToString();
    }

    public void SetBuyEvent(Action callback)
    {
        _button.touchableObject.SetClickEvent(callback);
    }
}
