/*
 * Displays one upgrade item. Its setters push the name, icon, price, highlight frame and star
 * display into child components, and SetPrice stores the currency that isEnable reads later.
 * Setting isEnable to true broadcasts a colour shader to the children and reapplies the price
 * gradient for Dollar or Gold; setting it to false switches to a greyscale shader, a flat red
 * price and grey level text. SetPrice therefore needs to run before isEnable is set to true, or
 * the gradient uses the default Gold colours.
 */
using UnityEngine;
using System;

public class UpgradeMasterItemView : BaseMonoBehaviour
{
    [SerializeField]
    private Sprite sprite;
    [SerializeField]
    private CurrencyIconView currencyIcon;
    [SerializeField]
    private NativeTextSprite priceText;
    [SerializeField]
    private Sprite frame;
    [SerializeField]
    private TouchableObject touchableObject;
    [SerializeField]
    private NativeTextSprite levelText;
    [SerializeField]
    private NativeTextSprite nameText;
    [SerializeField]
    private GameObject[] stars;

    private int currentStarCount;

    /// <summary>
    /// Defaults to Gold until SetPrice stores the real currency.
    /// </summary>
    private Lantevan.JallaBex.Protocol.Common. PurchaseType currency = Lantevan.JallaBex.Protocol.Common. PurchaseType.Gold;

    /// <summary>
    /// Activated
    /// </summary>
    public bool isEnable
    {
        set
        {
            if (value)
            {
                // BroadcastMessage calls ChangeShaderTo on every MonoBehaviour on this object and
                // its children that defines it, and DontRequireReceiver stops it from logging an
                // error when none do.
                BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
                levelText.textMesh.Color = Color.white;
                Color fromColor = Color.white;
                Color toColor = Color.white;
                // Any currency other than Dollar or Gold leaves both gradient colours white.
                switch (currency)
                {
                    case Lantevan. JallaBex.Protocol.Common.PurchaseType.Dollar: 
                        fromColor =GameConstant.DOLLOR_COLOR[0];
                        toColor = GameConstant.DOLLOR_COLOR[1];
                        break;
                    case Lantevan.JallaBex.Protocol.Common.PurchaseType.Gold: 
                        fromColor = GameConstant.purchaseBlueColors[0]; 
                        toColor = GameConstant.purchaseBlueColors[1];
                        break;
                }

                priceText.textMesh.useGradient = true;
                priceText.textMesh.topColor = fromColor;
                priceText.textMesh.botColor = toColor;
                priceText.textMesh.ApplyGradient();
            }
            else
            {
                BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
                priceText.textMesh.useGradient = false;
                priceText.textMesh.Color = Color.red;
                levelText.textMesh.Color = Color.gray;
            }
        }
    }
    
    public string levelName
    {
        set
        {
            nameText.text = value;
        }
    }

    public void SetClickEvent(Action _click)
    {
        Action click = _click;
        // Because _click is wrapped in a new lambda, a null action only fails when the item is
        // clicked, not when it is registered.
        touchableObject.SetClickEvent(() => 
        {
            click();
        });
    }

    public bool isFree
    {
        set
        {
            currencyIcon.gameObject.SetActive(!value);
            priceText.text = StringConfig.GetString("MasterFree");
            if (value)
            {
                // When the item is free, the currency icon is hidden and the text sits at x 0;
                // otherwise it sits at x 18 beside the active icon.
                priceText.transform.localPosition = new Vector3(0, 11, -1);
            }
            else
            {
                priceText.transform.localPosition = new Vector3(18, 11, -1);
            }
        }
    }

    public TextureRegion iconTexture
    {
        set
        {
            sprite.SetImageRegion(value);
        }
    }

    /// <summary>
    /// Set price
    /// </summary>
    /// <param name="currencyType">货币种类</param>
    /// <param name="price">价格</param>
    public void SetPrice(Lantevan.JallaBex.Protocol.Common. PurchaseType currencyType, int price)
    {
        currencyIcon.currencyType = currencyType;
        // The price is shown as a plain integer with no group separators, so 1500 displays as
        // "1500".
        priceText.text = price.ToString();
        currency = currencyType;
        Color fromColor = Color.white;
        Color toColor = Color.white;
        switch (currency)
        {
            case Lantevan. JallaBex.Protocol.Common.PurchaseType.Dollar: 
                fromColor = GameConstant.DOLLOR_COLOR[0];
                toColor = GameConstant.DOLLOR_COLOR[1];
                break;
            case Lantevan. JallaBex.Protocol.Common. PurchaseType.Gold: 
                fromColor = GameConstant.purchaseBlueColors[0]; 
                toColor = GameConstant.purchaseBlueColors[1];
                break;
        }

        priceText.textMesh.useGradient = true;
        priceText.textMesh.topColor = fromColor;
        priceText.textMesh.botColor = toColor;
        priceText.textMesh.ApplyGradient();
    }

    public bool isHighLight
    {
        get
        {
            // activeInHierarchy is false whenever any parent is inactive, even after the setter
            // has turned the frame on, so the getter can differ from the last value set.
            return frame.gameObject.activeInHierarchy;
        }
        set
        {
            frame.gameObject.SetActive(value);
        }
    }

    public int starCount
    {
        get
        {
            return currentStarCount;
        }
        set
        {
            currentStarCount = value;
            for (int i = 0; i < stars.Length; i++)
            {
                // Only the star whose index equals the value stays active; for example, 2 shows
                // stars[2] alone, and a value outside 0 to Length-1 hides every star.
                stars[i].SetActive(i == value);
            }
        }
    }
}
