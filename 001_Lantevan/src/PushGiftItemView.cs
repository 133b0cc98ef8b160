/*
 * Fills one push-dialog page that offers a gift package: brand logo, name, description, picture,
 * award, customize badge and a sale countdown. Awake builds the countdown from a prefab and wires
 * the press visuals and the cancel button, so every setter and StartTimeCount must run after
 * Awake. The caller fills the page through the setters, LoadImage and SetShopEvent, and forwards
 * touch releases through NotifyTouchUp. The cancel button unloads the whole PushDialog.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class PushGiftItemView : UIContainerItem
{
    [SerializeField]
    private GameObject _continer;
    [SerializeField]
    private GameObject _saleTimeCountViewPrefab;
    private SaleTimeCountView _saleTimeCountView;
    [SerializeField]
    private Sprite _button;
    [SerializeField]
    private TextureRegion _buttonNormal;
    [SerializeField]
    private TextureRegion _buttonDown;
    private bool _isButtonDown = false;
    [SerializeField]
    private BrandLogoView _brandLogo;
    [SerializeField]
    private NativeTextSprite _name;
    [SerializeField]
    private NativeTextSprite _description;
    [SerializeField]
    private Sprite _picture;
    [SerializeField]
    private AwardView _awardView;

    [SerializeField]
    private GameObject _customizePanel;
    [SerializeField]
    private Sprite _customizeType;
    [SerializeField]
    private TextureRegion freeDecal;
    [SerializeField]
    private TextureRegion freePaint;
    [SerializeField]
    private TextureRegion freeDecalAndPaint;

    private TextureDownloader _textureDownloader;
    [SerializeField]
    private CommonButton _cancelButton;

    void Awake()
    {
        // The countdown is a fresh instance of the prefab, parented under the container and placed
        // at (125, -40) in the container's local space; it starts unpaused.
        _saleTimeCountView = ((GameObject)GameObject.Instantiate(_saleTimeCountViewPrefab)).GetComponent<SaleTimeCountView>();
        _saleTimeCountView.transform.parent = _continer.transform;
        _saleTimeCountView.transform.localPosition = new Vector3(125.0f, -40.0f, 0.0f);
        
        _saleTimeCountView.isTimeCountPause = false;

        // Press and release swap the button between its down and normal regions and record the
        // pressed state that NotifyTouchUp checks; the shader is applied again along with each
        // region change.
        _button.touchableObject.SetDownEvent(delegate()
        {
            _button.SetImageRegion(_buttonDown);
            _button.ChangeShaderTo("Lantevan2D/TransColorZGreater");
            _isButtonDown = true;
        });

        _button.touchableObject.SetUpEvent(delegate()
        {
            _button.SetImageRegion(_buttonNormal);
            _button.ChangeShaderTo("Lantevan2D/TransColorZGreater");
            _isButtonDown = false;
        });

        // The downloader is added at runtime, so LoadImage works only after Awake has run.
        _textureDownloader = gameObject.AddComponent<TextureDownloader>();

        _cancelButton.touchableObject.SetClickEvent(delegate()
            {
                DialogManager.UnloadDialog<PushDialog>();
            });
    }

    void Start()
    {
        // Sends ChangeShaderTo to this object and all its children; DontRequireReceiver skips
        // children that lack the method without raising an error.
        BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
    }

    public void LoadImage(string url)
    {
        Shader[] shaders = new Shader[] { Shader.Find("Lantevan2D/TransColorZGreater") };
        // When the texture arrives, it is wrapped in a new TextureRegion built with the same
        // shader as the rest of the page and shown in the picture sprite.
        _textureDownloader.StartDownLoadFromCacheOrServer(url, delegate(Texture2D texture)
        {
            TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();
            region.Init(texture, shaders);
            _picture.SetImageRegion(region);           
        });
    }

    public void NotifyTouchUp(TouchWrapper touch)
    {
        // A release is forwarded only while the button is recorded as pressed, so a touch that
        // never pressed the button does not reach its up handler.
        if (_isButtonDown)
        {
            _button.touchableObject.NotifyUp(touch);
        }
    }

    public void SetShopEvent(Action action)
    {
        // A null action is allowed, and the click then does nothing.
        Action _action = action;
        _button.touchableObject.SetClickEvent(delegate()
        {
            if (_action != null)
            {
                _action();
            }
        });
    }

    public string brandName
    {
        set
        {
            _brandLogo.brandName = value;
        }
    }

    public string description
    {
        set
        {
            // The same value fills the name, fitted to 200 wide, and sits between two localized
            // phrases in the description, fitted to 350 wide.
            _name.SetTextWithLimitWidth(value, 200.0f);
            _description.SetTextWithLimitWidth(StringConfig.GetString("DialogPushGiftPurchaseDes1") + " " + value
                + " " + StringConfig.GetString("DialogPushGiftPurchaseDes2"), 350.0f);
        }
    }

    /// <summary>
    /// The car's full price; this page shows no price, so it is only kept.
    /// </summary>
    public int OriginalPrice;

    public void SetAward(AwardType type, int amount)
    {
        _awardView.Type = type;
        _awardView.Value = amount;
        // The award is hidden when the amount is zero or negative.
        _awardView.gameObject.SetActive(amount > 0);
    }

    public ShopPackageItemView.CustomizeStatus customizeStatus
    {
        set
        {
            // The panel shows for every status except Null, and for Null no region is changed.
            _customizePanel.SetActive((value != global::ShopPackageItemView.CustomizeStatus.Null));
            switch (value)
            {
                case global::ShopPackageItemView.CustomizeStatus.Null:
                    break;
                case global::ShopPackageItemView.CustomizeStatus.DecalFree:
                    _customizeType.SetImageRegion(freeDecal);
                    break;
                case global::ShopPackageItemView.CustomizeStatus.PaintFree:
                    _customizeType.SetImageRegion(freePaint);
                    break;
                case global::ShopPackageItemView.CustomizeStatus.DecalPaintFree:
                    _customizeType.SetImageRegion(freeDecalAndPaint);
                    break;
            }
        }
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
