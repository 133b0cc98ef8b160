/*
 * A shop list item that shows one gift package: brand logo, car name, a car image fetched on
 * demand, an award, a customize badge, a price and a sale countdown. Awake wires the buy sprite's
 * press and release handlers, adds the texture downloader and creates the countdown child, so the
 * other members rely on it having run. The image loads through LoadImage when the item is active,
 * or later through OnEnable. GetStatus turns a package's paint and decal lists into the badge
 * value that the Status setter shows.
 */
using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

public class ShopPackageItemView : UIContainerItem
{
    /// <summary>
    /// Badge kinds shown over the item; Null hides the badge.
    /// </summary>
    public enum CustomizeStatus
    {
        Null,
        DecalFree,
        PaintFree,
        DecalPaintFree,
    }

    [SerializeField]
    private BrandLogoView _logo;
    [SerializeField]
    private NativeTextSprite _name;

    [SerializeField]
    private Sprite _imageCar;

    [SerializeField]
    private AwardView _award;

    [SerializeField]
    private GameObject _customizeStatus;
    [SerializeField]
    private Sprite _spriteStatus;
    [SerializeField]
    private TextureRegion _decalFree;
    [SerializeField]
    private TextureRegion _paintFree;
    [SerializeField]
    private TextureRegion _decalPaintFree;

    [SerializeField]
    private TextureRegion _regionNormal;
    [SerializeField]
    private TextureRegion _regionPress;

    [SerializeField]
    private NativeTextSprite _priceText;
    [SerializeField]
    private CurrencyIconView _currencyIcon;

    [SerializeField]
    private LoadingCircle _loadingCircle;

    [SerializeField]
    private Sprite _del;

    [SerializeField]
    private GameObject _saleTimePrefab;

    private SaleTimeCountView _saleTimeCount;

    private string _urlString;
    /// <summary>
    /// Set by the buy sprite's down handler and cleared by its up handler, so NotifyTouchUp
    /// forwards a release only while a press begun on this item is still open.
    /// </summary>
    private bool _isTouchDown = false;

    private TextureDownloader _textureDownLoader;

    private int _id;

    /// <summary>
    /// Fixed size of 200 by 245 that the item reports to its container.
    /// </summary>
    public override Vector2 vectorSize
    {
        get
        {
            return new Vector2(200, 245);
        }
    }

    // Held for the package; the item shows the car by name and image.
    public int CarId;
    public string CarENName;

    public int Id
    {
        get
        {
            return _id;
        }
        set
        {
            _id = value;
        }
    }

    /// <summary>
    /// Ignored unless the buy sprite is currently pressed; otherwise the release goes to that
    /// sprite's touchable.
    /// </summary>
    public void NotifyTouchUp(TouchWrapper touch)
    {
        if (_isTouchDown)
        {
            _del.touchableObject.NotifyUp(touch);
        }
    }

    private void Awake()
    {
        // Pressing swaps in the pressed region and opens the press; releasing restores the normal
        // region and closes it.
        _del.touchableObject.SetDownEvent(() =>
        {
            _del.SetImageRegion(_regionPress);
            _isTouchDown = true;
            return false;
        });
        _del.touchableObject.SetUpEvent(() =>
        {
            _del.SetImageRegion(_regionNormal);
            _isTouchDown = false;
        });

        // LoadCarImage uses this downloader, so no image can load before Awake has added it.
        _textureDownLoader = gameObject.AddComponent<TextureDownloader>();
        _loadingCircle.Hide();

        // The countdown is built from the prefab, parented to this item, scaled to 0.65 and placed
        // left of and below the item's centre.
        _saleTimeCount = (Instantiate(_saleTimePrefab) as GameObject).GetComponent<SaleTimeCountView>();
        _saleTimeCount.transform.parent = transform;
        _saleTimeCount.transform.localScale = new Vector3(0.65f, 0.65f, 1);
        _saleTimeCount.transform.localPosition = new Vector3(-63.5f, -63.5f, -2);
        _saleTimeCount.isTimeCountPause = false;
    }

    public BrandLogoView BrandLogo
    {
        get
        {
            return _logo;
        }
    }

    public string CarName
    {
        set
        {
            // Names are limited to 200 wide, the same width as the item.
            _name.SetTextWithLimitWidth(value, 200);
        }
    }

    public TextureRegion CarImage
    {
        get
        {
            return _imageCar.m_TextureRegion;
        }
        set
        {
            _imageCar.SetImageRegion(value);
        }
    }

	/// <summary>
	/// The award is hidden when count is 0 or less, but its type and value are still stored.
	/// </summary>
	public void SetAward(AwardType type, int count)
	{
		_award.Type = type;
		_award.Value = count;
		_award.gameObject.SetActive(count > 0);
	}

    public void StartTimeCount(TimeSpan timeSpan, Action callback)
    {
        _saleTimeCount.StartTimeCount(timeSpan, callback);
    }

    /// <summary>
    /// Null hides the badge and leaves its region unchanged; the other values pick the matching
    /// region.
    /// </summary>
    public CustomizeStatus Status
    {
        set
        {
            _customizeStatus.SetActive(value != CustomizeStatus.Null);
            switch (value)
            {
                case CustomizeStatus.DecalFree:
                    _spriteStatus.SetImageRegion(_decalFree);
                    break;
                case CustomizeStatus.PaintFree:
                    _spriteStatus.SetImageRegion(_paintFree);
                    break;
                case CustomizeStatus.DecalPaintFree:
                    _spriteStatus.SetImageRegion(_decalPaintFree);
                    break;
                default:
                    break;
            }
        }
    }

    public void SetBuyEvent(Action callback)
    {
        _del.touchableObject.SetClickEvent(callback);
    }

    public void SetPrice(PurchaseType currencyType , int price)
    {
        _currencyIcon.currencyType = currencyType;
        _priceText.text = price.ToString();
    }

    /// <summary>
    /// The URL is kept so that OnEnable can start the download if the item is inactive now.
    /// </summary>
    public void LoadImage(string urlString)
    {
        _urlString = urlString;
        if (gameObject.activeInHierarchy)
        {
            LoadCarImage();
        }
    }

    /// <summary>
    /// Downloads only while no image is set, so an item that already has one keeps it. The spinner
    /// stays up until the callback wraps the texture in a new TextureRegion and assigns it.
    /// </summary>
    private void LoadCarImage()
    {
        if (CarImage == null)
        {
            _loadingCircle.Show();
            _textureDownLoader.StartDownLoadFromCacheOrServer(_urlString, tex =>
            {
                TextureRegion textureRegion = ScriptableObject.CreateInstance<TextureRegion>();
                textureRegion.Init(tex);
                CarImage = textureRegion;

                _loadingCircle.Hide();
            });
        }
    }

    void  OnEnable()
    {
        LoadCarImage();
    }

    /// <summary>
    /// A null or empty list counts as absent. For example, two paints and a null decal list give
    /// PaintFree, both lists non-empty give DecalPaintFree, and both empty give Null.
    /// </summary>
    public static CustomizeStatus GetStatus(GiftPackageBean giftPackageBean)
    {
        if(giftPackageBean.PaintList != null
            && giftPackageBean.PaintList.Count >0
            && giftPackageBean.DecalList!=null
            && giftPackageBean.DecalList.Count >0)
        {
            return CustomizeStatus.DecalPaintFree;
        }
        else if (giftPackageBean.PaintList != null
            && giftPackageBean.PaintList.Count > 0)
        {
            return CustomizeStatus.PaintFree;
        }
        else if (giftPackageBean.DecalList != null
            && giftPackageBean.DecalList.Count > 0)
        {
            return CustomizeStatus.DecalFree;
        }
        return CustomizeStatus.Null;
    }
}
