/*
 * A garage button that shows an upgrade price beside a currency icon and slides in and out from
 * the right. Awake wires the press feedback, hides the object and parks it off-screen at x=525.
 * Show activates it and tweens it to x=325 after a delay. Hide turns off touch and tweens it back
 * to x=525, and Disable deactivates it when that tween completes. _isHide marks a slide-out in
 * progress, so a Show can interrupt it and a second Hide is ignored.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class GarageUpgradeButton : BaseMonoBehaviour {

    public TextureRegion TextureNormal;
    public TextureRegion TextureDown;

    [SerializeField]
    private GameObject prefabCurrencyIconView;
    /// <summary>
    /// Built on first read of CurrencyIcon; every later read returns this same instance.
    /// </summary>
    private CurrencyIconView _currencyIconView;
    [SerializeField]
    private Sprite spritebackground;
    [SerializeField]
    private TextSprite carLevel;

    /// <summary>
    /// True from the start of Hide until Disable runs, while the object is still active but sliding
    /// out.
    /// </summary>
    private bool _isHide = false;
    private float _animationTime = 0.2f;
    /// <summary>
    /// Only Show uses the delay; Hide starts moving at once.
    /// </summary>
    private float _animationDelay = 0.2f;

    void Awake()
    {
        // A press swaps the background to TextureDown and plays the click sound, and the release
        // restores TextureNormal.
        touchableObject.SetDownEvent(delegate()
        {
            spritebackground.SetImageRegion(TextureDown);
            AudioController.Play("buttonClick");
        });
        touchableObject.SetUpEvent(delegate()
        {
            spritebackground.SetImageRegion(TextureNormal);
        });

        gameObject.SetActive(false);

        // Matches Hide's target, so the first Show slides in from the same off-screen spot.
        transform.localPosition = new Vector3(525, -60, -1);
    }
	
    public CurrencyIconView CurrencyIcon
    {
        get
        {
            if (_currencyIconView == null)
            {
                // The icon is parented under the button and placed at its fixed offset the moment
                // it is created.
                _currencyIconView = (Instantiate(prefabCurrencyIconView) as GameObject).GetComponent<CurrencyIconView>();
                _currencyIconView.transform.parent = transform;
                _currencyIconView.transform.localPosition = new Vector3(-57, -18, -2);
            }
            return _currencyIconView;
        }
    }

    public int UpgradePrice
    {
        set
        {
            // The price is written into the carLevel text sprite, and that sprite is placed at its
            // fixed offset each time.
            carLevel.text = value.ToString();
            carLevel.transform.localPosition = new Vector3(15.5f, -7.5f, -2);
        }
    }

    public PurchaseType UpgradeType
    {
        set
        {
            // Reading CurrencyIcon here creates the icon if needed before its currency type is
            // set.
            CurrencyIcon.currencyType = value;
            Color topColor = Color.white;
            Color bottomColor = Color.white;
            switch (value)
            {
                case PurchaseType.Gold:
                    topColor = GameConstant.GOLD_COLOR[0];
                    bottomColor = GameConstant.GOLD_COLOR[1];
                    break;
                case PurchaseType.Dollar:
                    topColor = GameConstant.DOLLOR_COLOR[0];
                    bottomColor = GameConstant.DOLLOR_COLOR[1];
                    break;
            }
        }
    }

    public void Show()
    {
        // Returns only when the button is already fully shown; while it is sliding out, Show stops
        // that tween and slides it back in.
        if (gameObject.activeSelf && !_isHide)
            return;
        _isHide = false;
        touchableObject.IsTouchEnable = true;
        gameObject.SetActive(true);
        iTween.Stop(gameObject);
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", new Vector3(325, -60, -1),
            "islocal", true,
            "time", _animationTime,
            "delay", _animationDelay,
            "easeType", iTween.EaseType.easeOutCubic
            ));
    }
    public void Hide()
    {
        // Ignored while inactive or already sliding out, so repeated calls don't restart the
        // tween.
        if (!gameObject.activeSelf || _isHide)
            return;
        _isHide = true;
        touchableObject.IsTouchEnable = false;
        iTween.Stop(gameObject);
        // iTween calls Disable by name when the slide-out finishes.
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", new Vector3(525, -60, -1),
            "islocal", true,
            "time", _animationTime,
            "easetype", iTween.EaseType.easeInCubic,
            "oncomplete", "Disable"
            ));
    }

    /// <summary>
    /// Clears _isHide, so the next Show sees a hidden button and not one still sliding out.
    /// </summary>
    void Disable()
    {
        gameObject.SetActive(false);
        _isHide = false;
    }
}
