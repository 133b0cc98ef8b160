/*
 * Top-level shop screen that switches panels and shows the gold and dollar balances. Awake
 * subscribes to ShopController page changes and to UserProfile balance updates, and OnDestroy
 * removes the same handlers. OnPageChange hides the previous page's panel, shows the new one, sets
 * the tab icon and logs the page visit. A rise in a balance rolls its text up over one second with
 * particles playing; a drop or an unchanged value replaces the text at once. Each currency has its
 * own named tween.
 */
using UnityEngine;

public class ShopUI : MonoBehaviour
{
    public ShopEntryPanelView shopEntryPanel;

    [SerializeField]
    private ShopView _shopPanel;
    [SerializeField]
    private ShopFreePanelView _freePanel;
    [SerializeField]
    private ShopPackagePanelView _giftPanel;
	[SerializeField]
	private ShopVIPPanelView _vipPanel;

    [SerializeField]
    private Sprite _tabIcon;
    [SerializeField]
    private TextureRegion _currencyRegion;
    [SerializeField]
    private TextureRegion _currencyOnRegion;
    [SerializeField]
    private TextureRegion _giftRegion;
    [SerializeField]
    private TextureRegion _vipRegion;
    [SerializeField]
    private TextureRegion _freeRegion;

    [SerializeField]
    private CommonButton _back;

    [SerializeField]
    private NativeTextSprite _gold;
    [SerializeField]
    private NativeTextSprite _dollar;

    [SerializeField]
    private ParticleSystem _particleGold;
    [SerializeField]
    private ParticleSystem _particleDollar;

    /// <summary>
    /// Latest balances received; a running roll animates toward these values.
    /// </summary>
    private int _currGold;
    private int _currDollar;

    void Awake()
    {
        // Each subscription here is paired with a removal in OnDestroy, so a destroyed screen no
        // longer receives callbacks.
        ShopController.delegateOnPageChange += OnPageChange;
        _back.ClickSound = "back";
        _back.touchableObject.SetClickEvent(() =>
        {
            ShopController.Back();
        });

        UserProfile.delegateGoldUpdated += OnGoldUpdate;
        UserProfile.delegateDollorUpdated += OnDollorUpdate;

        // The update handlers parse these texts back as the currently displayed value, so they
        // must hold plain integers.
        _gold.text = UserProfile.Gold.ToString();
        _dollar.text = UserProfile.Dollar.ToString();

        DialogManager.UnloadDialog<SceneLoadingDialog>();
    }

    void Start()
    {
        // The entry page is visible first and the other panels start hidden.
        shopEntryPanel.Show();
        _shopPanel.Hide();
        _giftPanel.Hide();
        _vipPanel.Hide();
        _freePanel.Hide();

        ShopController.ShowFirstPurchaseDialog();
    }

    void OnDestroy()
    {
        ShopController.delegateOnPageChange -= OnPageChange;
        UserProfile.delegateGoldUpdated -= OnGoldUpdate;
        UserProfile.delegateDollorUpdated -= OnDollorUpdate;
    }

    //更改状态
    void OnPageChange(ShopController.Page prev, ShopController.Page curr)
    {
        switch (prev)
        {
            case ShopController.Page.Currency:
                _shopPanel.Hide();
                break;
            case ShopController.Page.Entry:
                shopEntryPanel.Hide();
                break;
            case ShopController.Page.Free:
                _freePanel.Hide();
                break;
            case ShopController.Page.Package:
                _giftPanel.Hide();
                break;
            case ShopController.Page.VIP:
                _vipPanel.Hide();
                break;
            default:
                break;
        }

        switch (curr)
        {
            case ShopController.Page.Currency:
                _shopPanel.Show();
                _tabIcon.SetImageRegion(_currencyOnRegion);
				DataAnalysis.LogIntoIAPPage("Shop");
                break;
            case ShopController.Page.Entry:
                shopEntryPanel.Show();
                _tabIcon.SetImageRegion(_currencyRegion);
                break;
            case ShopController.Page.Free:
                _freePanel.Show();
                _tabIcon.SetImageRegion(_freeRegion);
                DataAnalysis.LogIntoOfferwallPage();
                break;
            case ShopController.Page.Package:
                _giftPanel.Show();
                _tabIcon.SetImageRegion(_giftRegion);
                DataAnalysis.LogIntoGiftPage("Shop");
                break;
            case ShopController.Page.VIP:
                _vipPanel.Show();
                _tabIcon.SetImageRegion(_vipRegion);
				DataAnalysis.LogIntoVIPPage();
                break;
            default:
                break;
        }
    }

    #region 数值变动
    /// <summary>
    /// The displayed value is compared with the new one. For example, a display of 100 with gold
    /// 250 rolls 100 to 250, while a display of 300 with gold 250 sets 250 at once and plays the
    /// pay sound.
    /// </summary>
    void OnGoldUpdate(int gold)
    {
        int currGold = int.Parse(_gold.text);

        // Stored before the roll starts, because AniGoldNumber reads it as the target.
        _currGold = gold;
        if (currGold < gold)
        {
            AniGoldNumber(currGold);
        }
        else
        {
            // Stops a running roll so that it cannot overwrite the value set below.
            iTween.StopByName(gameObject, "ShopUIAniGoldNumber");

            if(currGold != gold)
            {
                AudioController.PlayPay();
            }

            _gold.text = gold.ToString();
            _particleGold.Stop();
            _particleGold.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Starts a roll from currGold to the stored target. Any earlier roll with the same name is
    /// stopped first, so two tweens never write the text at once.
    /// </summary>
    public void AniGoldNumber(int currGold)
    {
        iTween.StopByName(gameObject, "ShopUIAniGoldNumber");

        if (currGold != _currGold)
        {
            AudioController.PlayPay();
        }

        _particleGold.gameObject.SetActive(true);
        _particleGold.Play();
        // iTween calls OnRollGold by name with each interpolated value over one linear second,
        // then calls OnRollGoldComplete to hide the particles.
        iTween.ValueTo(gameObject, iTween.Hash("name", "ShopUIAniGoldNumber", "from", currGold, "to", _currGold, "time", 1, "easetype", iTween.EaseType.linear, "onupdate", "OnRollGold", "oncomplete", "OnRollGoldComplete"));
    }

    void OnRollGold(int value)
    {
        _gold.text = value.ToString();
    }

    void OnRollGoldComplete()
    {
        _particleGold.Stop();
        _particleGold.gameObject.SetActive(false);
    }

    /// <summary>
    /// Mirrors OnGoldUpdate for dollars, using its own tween name, target field and particles.
    /// </summary>
    void OnDollorUpdate(int dollor)
    {
        int currDollar = int.Parse(_dollar.text);

        _currDollar = dollor;
        if (currDollar < dollor)
        {
            AniDollarNumber(currDollar);
        }
        else
        {
            iTween.StopByName(gameObject, "ShopUIAniDollarNumber");
            if (currDollar != dollor)
            {
                AudioController.PlayPay();
            }

            _dollar.text = dollor.ToString();
            _particleDollar.Stop();
            _particleDollar.gameObject.SetActive(false);
        }
    }

    public void AniDollarNumber(int currDollar)
    {
        iTween.StopByName(gameObject, "ShopUIAniDollarNumber");
        if (currDollar != _currDollar)
        {
            AudioController.PlayPay();
        }

        _particleDollar.gameObject.SetActive(true);
        _particleDollar.Play();
        // Same one-second linear roll as gold, driving OnRollDollar and OnRollDollarComplete.
        iTween.ValueTo(gameObject, iTween.Hash("name", "ShopUIAniDollarNumber", "from", currDollar, "to", _currDollar, "time", 1, "easetype", iTween.EaseType.linear, "onupdate", "OnRollDollar", "oncomplete", "OnRollDollarComplete"));
    }

    void OnRollDollar(int value)
    {
        _dollar.text = value.ToString();
    }

    void OnRollDollarComplete()
    {
        _particleDollar.Stop();
        _particleDollar.gameObject.SetActive(false);
    }
    #endregion
}
