/*
 * Shows one priced item in a shop list, and its container lays it out using the fixed vectorSize.
 * Callers fill it in through write-only properties: currency type and amount, item image,
 * real-money price, discount title, bonus and tag. Each property updates the matching sprites,
 * text and layout. Down and Up swap the buy button's image to show the pressed state.
 */
using System;
using UnityEngine;

public class ShopItemView : UIContainerItem {
    [SerializeField]
    private CurrencyIconView _iconView;
    [SerializeField]
    private NativeTextSprite _currencyText;
    [SerializeField]
    private Sprite _itemSprite;
    [SerializeField]
    private Sprite _btn;
    [SerializeField]
    private TextureRegion _btnR;
    [SerializeField]
    private TextureRegion _btnR1;
    [SerializeField]
    private Sprite _tag;
    [SerializeField]
    private TextureRegion _hotR;
    [SerializeField]
    private TextureRegion _bestR;
    [SerializeField]
    private GameObject _tag1;
    [SerializeField]
    private NativeTextSprite _price;
    [SerializeField]
    private NativeTextSprite _title;
    [SerializeField]
    private GameObject _oldPrice;
    [SerializeField]
    private GameObject _oldSprite;
    [SerializeField]
    private TextSprite _salepercent;
    [SerializeField]
    private GameObject _bonusText;

    public float bonus
    {
        set
        {
            // A positive bonus shows the old price. A bonus of exactly 1 shows the bonus text in
            // place of the percentage and its sprite.
            _oldPrice.SetActive(value > 0);
            _bonusText.SetActive(value == 1);
            _salepercent.gameObject.SetActive(value != 1);
            _oldSprite.SetActive(value != 1);

            // The percentage is truncated, so 0.25 gives "25%" and 0.333 gives "33%".
            _salepercent.text = (int)(value * 100) + "%";
            // With a bonus, the title shrinks to 0.6 and shifts left; without one, it is 0.8 and
            // centred.
            if (value > 0)
            {
                _title.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                _title.transform.localPosition = new Vector3(-31.5f, 99.5f, -1);
            }
            else
            {
                _title.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                _title.transform.localPosition = new Vector3(0, 102.5f, -1);
            }
        }
    }

    public override Vector2 vectorSize
    {
        get
        {
            // The container sees a fixed size of 200 by 227.
            return new Vector2(200f, 227);
        }
    }

    private void Awake()
    {
    }


    public Lantevan.JallaBex.Protocol.Common.PurchaseType Type
    {
        set
        {
            _iconView.currencyType = value;
            Color from = Color.white;
            Color to = Color.white;
            // Currencies other than Gold and Dollar keep a plain white gradient.
            switch (value)
            {
                case Lantevan.JallaBex.Protocol.Common.PurchaseType.Gold:
                    from = GameConstant.GOLD_COLOR[0];
                    to = GameConstant.GOLD_COLOR[1];
                    break;
                case Lantevan.JallaBex.Protocol.Common.PurchaseType.Dollar:
                    from = GameConstant.DOLLOR_COLOR[0];
                    to = GameConstant.DOLLOR_COLOR[1];
                    break;
            }
            _currencyText.textMesh.useGradient = true;
            _currencyText.textMesh.topColor = from;
            _currencyText.textMesh.botColor = to;
            _currencyText.textMesh.ApplyGradient();
        }
    }

    public int CurrencyValue
    {
        set
        {
            _currencyText.text = value.ToString();
        }
    }


    public TextureRegion shopItemRegion
    {
        set
        {
            _itemSprite.SetImageRegion(value);
        }
    }

    public float RealCostValue
    {
        set
        {
            // The price always shows two decimals: 4.99 shows "$ 4.99" and 5 shows "$ 5.00".
            _price.text = "$ " + value.ToString("F2");
        }
    }

    public void Down()
    {
        _btn.SetImageRegion(_btnR1);
    }

    public void Up()
    {
        _btn.SetImageRegion(_btnR);
    }

    public TouchableObject touchableObject
    {
        get
        {
            // Returns the buy button's touch handler, so touch events set through it fire only on
            // the button.
            return _btn.touchableObject;
        }
    }

    public TagStatus tagStatus
    {
        set
        {
            // Null hides the tag sprite and resets _tag1 to unit scale at the origin. Hot and
            // BestValue scale _tag1 to 0.8 and move it to (-35, -17).
            _tag.gameObject.SetActive(value != TagStatus.Null);
            switch (value)
            {
                case TagStatus.Null:
                    _tag1.transform.localScale = new Vector3(1, 1, 1);
                    _tag1.transform.localPosition = new Vector3(0, 0, 0);
                    break;
                case TagStatus.Hot:
                    _tag1.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                    _tag1.transform.localPosition = new Vector3(-35, -17, 0);
                    _tag.SetImageRegion(_hotR);
                    break;
                case TagStatus.BestValue:
                    _tag1.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                    _tag1.transform.localPosition = new Vector3(-35, -17, 0);
                    _tag.SetImageRegion(_bestR);
                    break;
            }
        }
    }

    public string discountText
    {
        set
        {
            // The 200 limit equals the width reported by vectorSize.
            _title.SetTextWithLimitWidth(value, 200f);
        }
    }

    public enum TagStatus
    {
        Null,
        Hot,
        BestValue
    }
}
