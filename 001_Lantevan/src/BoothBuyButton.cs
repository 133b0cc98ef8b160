/*
 * Drives a buy panel that offers dollar, gold or both purchase buttons, lays them out for the
 * chosen currency mode and shows sale pricing. The status setter picks which buttons and money
 * icons are visible. SetCostDollar and SetCostGold then fill in prices and, when the multiplier is
 * below 1, show a sale badge and countdown and rearrange the labels, so status should be set
 * before the cost calls. Show and Hide slide the panel between an offscreen x of 525 and an
 * onscreen x of 325, and _isHiding lets Show interrupt a running Hide.
 */
using UnityEngine;

public class BoothBuyButton : BaseMonoBehaviour
{
    [SerializeField]
    GameObject wordYouaHave;
    [SerializeField]
    GameObject moneyDollar;
    [SerializeField]
    GameObject moneyGold;

    [SerializeField]
    NativeTextSprite wordYouHave;

    [SerializeField]
    public CommonButton buttonDollar;
    [SerializeField]
    public CommonButton buttonGold;

    [SerializeField]
    TextSprite textDollarMoney;
    [SerializeField]
    TextSprite textDollarCurrencyCost;
    [SerializeField]
    TextSprite textGoldMoney;
    [SerializeField]
    TextSprite textGoldCurrencyCost;

    [SerializeField]
    GameObject prefabSaleTimeCountView;
    /// <summary>
    /// Built from prefabSaleTimeCountView; it shows the discount fraction through saleRatio.
    /// </summary>
    SaleLabelView _saleNumberView;

    [SerializeField]
    GameObject prefabSaleRemainTimeView;
    /// <summary>
    /// Built from prefabSaleRemainTimeView; it runs the countdown started by StartTimeCount.
    /// </summary>
    SaleTimeCountView _saleTimeView;

	public enum CurrencyStatus
	{
		Dollar,
		Gold,
		DollarAndGold,
	}
	
	CurrencyStatus _currencyStatus;

    bool _isHiding = false;
    /// <summary>
    /// Slide time in seconds for both Show and Hide; _delayTime delays only Show.
    /// </summary>
    float _duration = 0.2f;

    float _delayTime = 0.2f; 

	void Awake()
	{
        // Both sale views start hidden and are turned on only by a cost call whose multiplier is
        // below 1.
        _saleNumberView = (Instantiate(prefabSaleTimeCountView) as GameObject).GetComponent<SaleLabelView>();
        _saleNumberView.transform.parent = this.transform;
        _saleNumberView.transform.localPosition = new Vector3(0f, 0f, -1f);
        _saleNumberView.gameObject.SetActive(false);

        _saleTimeView = (Instantiate(prefabSaleRemainTimeView) as GameObject).GetComponent<SaleTimeCountView>();
        _saleTimeView.transform.parent = this.transform;
        _saleTimeView.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
        _saleTimeView.transform.localPosition = new Vector3(0f, 0f, -1f);
        _saleTimeView.gameObject.SetActive(false);



        // Starts inactive and parked at the offscreen position that Hide returns to, so the first
        // Show slides in from the right.
        this.gameObject.SetActive(false);
		this.transform.localPosition = new Vector3(525f, -60f, -1f);

        wordYouHave.text = StringConfig.GetString("LabelBuyNow");
	}
	
	public CurrencyStatus status{
		get{
			return _currencyStatus;
		}
		set{
			_currencyStatus = value;
			
			// Dollar mode shows only the dollar button and Gold only the gold one. DollarAndGold
			// shows both buttons plus both money icons, with wordYouaHave hidden.
			buttonDollar.gameObject.SetActive(!(value == CurrencyStatus.Gold));
			buttonGold.gameObject.SetActive(!(value == CurrencyStatus.Dollar));
			
			wordYouaHave.SetActive(!(value == CurrencyStatus.DollarAndGold));
			moneyDollar.SetActive(value == CurrencyStatus.DollarAndGold);
			moneyGold.SetActive(value == CurrencyStatus.DollarAndGold);
			
			switch(value)
			{
			case CurrencyStatus.Dollar:
                    {
                        this.wordYouHave.transform.localPosition = new Vector3(0f, 62.5f, -1f);
                        this.buttonDollar.transform.localPosition = new Vector3(0f, -13.5f, -1f);
                    }
				break;
			case CurrencyStatus.Gold:
                    {
                        this.wordYouHave.transform.localPosition = new Vector3(0f, 62.5f, -1f);
                        this.buttonGold.transform.localPosition = new Vector3(0f, -13.5f, -1f);
                    }
				break;
			// With both buttons shown, the dollar button sits 78 units above the gold one, and the
			// label moves up to 140 to clear it.
			case CurrencyStatus.DollarAndGold:
                    {
                        this.wordYouHave.transform.localPosition = new Vector3(0f, 140f, -1f);
                        this.buttonDollar.transform.localPosition = new Vector3(0f, 64.5f, -1f);
                        this.buttonGold.transform.localPosition = new Vector3(0f, -13.5f, -1f);
                    }
				break;
			}
		}
	}

    public void SetCostDollar(double moneyCost, double currencyCost)
    {
        // currencyCost is a price multiplier, so a value below 1 means a sale; the original-price
        // text is shown only then.
        textDollarMoney.gameObject.SetActive(currencyCost < 1d);

        this.textDollarMoney.text = Mathf.CeilToInt((float)(moneyCost)).ToString();
        // Prices are rounded up: moneyCost 100 with currencyCost 0.333 gives 33.3, shown as 34,
        // with a sale ratio of 0.667.
        this.textDollarCurrencyCost.text = Mathf.CeilToInt((float)(moneyCost * currencyCost)).ToString();

        if (currencyCost < 1d)
        {
            _saleNumberView.gameObject.SetActive(true);
            _saleTimeView.gameObject.SetActive(true);
            _saleNumberView.saleRatio = 1d - currencyCost;
            // The sale layout reads the current status, so the label, badge and countdown follow
            // the label height the status setter chose.
            if (_currencyStatus == CurrencyStatus.DollarAndGold)
            {
                this.wordYouHave.transform.localPosition = new Vector3(-31f, 140f, -1f);
                _saleNumberView.transform.localPosition = new Vector3(58f, 140f, -1f);
                _saleTimeView.transform.localPosition = new Vector3(-75f, 151f, -1f);
            }
            else
            {
                this.wordYouHave.transform.localPosition = new Vector3(-31f, 62.5f, -1f);
                _saleNumberView.transform.localPosition = new Vector3(58f, 62.5f, -1f);
                _saleTimeView.transform.localPosition = new Vector3(-75f, 73.5f, -1f);
            }
            // During a sale the discounted price moves up and shrinks to 0.8, making room for the
            // original price below it.
            this.textDollarCurrencyCost.transform.localPosition = new Vector3(19f, 19.5f, -1f);
            this.textDollarCurrencyCost.transform.localScale = new Vector3(0.8f, 0.8f, 1f);

            this.textDollarMoney.transform.localPosition = new Vector3(19f, -1f, -1f);
            this.textDollarMoney.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        }
        else
        {
            _saleNumberView.gameObject.SetActive(false);
            _saleTimeView.gameObject.SetActive(false);
            // Without a sale only the discounted price is reset, because textDollarMoney was
            // already hidden above.
            this.textDollarCurrencyCost.transform.localPosition = new Vector3(19f, 12.5f, -1f);
            this.textDollarCurrencyCost.transform.localScale = Vector3.one;
        }
    }

    public void SetCostGold(double moneyCost, double currencyCost)
    {
        textGoldMoney.gameObject.SetActive(currencyCost < 1d);

        this.textGoldMoney.text = Mathf.CeilToInt((float)moneyCost).ToString();
        this.textGoldCurrencyCost.text = Mathf.CeilToInt((float)(moneyCost * currencyCost)).ToString();

        // Follows the same layout rules as SetCostDollar. Both cost calls share the one sale badge
        // and countdown, so a later call without a sale hides them for both buttons.
        if (currencyCost < 1d)
        {
            _saleNumberView.gameObject.SetActive(true);
            _saleTimeView.gameObject.SetActive(true);
            _saleNumberView.saleRatio = (float)(1d - currencyCost);
            if (_currencyStatus == CurrencyStatus.DollarAndGold)
            {
                this.wordYouHave.transform.localPosition = new Vector3(-31f, 140f, -1f);
                _saleNumberView.transform.localPosition = new Vector3(58f, 140f, -1f);
                _saleTimeView.transform.localPosition = new Vector3(-75f, 151f, -1f);
            }
            else
            {
                this.wordYouHave.transform.localPosition = new Vector3(-31f, 62.5f, -1f);
                _saleNumberView.transform.localPosition = new Vector3(58f, 62.5f, -1f);
                _saleTimeView.transform.localPosition = new Vector3(-75f, 73.5f, -1f);
            }
            this.textGoldCurrencyCost.transform.localPosition = new Vector3(19f, 19.5f, -1f);
            this.textGoldCurrencyCost.transform.localScale = new Vector3(0.8f, 0.8f, 1f);

            this.textGoldMoney.transform.localPosition = new Vector3(19f, -1f, -1f);
            this.textGoldMoney.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        }
        else
        {
            _saleNumberView.gameObject.SetActive(false);
            _saleTimeView.gameObject.SetActive(false);
            this.textGoldCurrencyCost.transform.localPosition = new Vector3(19f, 12.5f, -1f);
            this.textGoldCurrencyCost.transform.localScale = Vector3.one;
        }
    }

    public CommonButton buttonUseDollar{
        get{
            return buttonDollar;
        }
    }

    public CommonButton buttonUseGold{
        get{
            return buttonGold;
        }
    }

    public void StartTimeCount(System.TimeSpan time, System.Action onFinish)
    {
        _saleTimeView.StartTimeCount(time, onFinish);
    }
	
	public void Show()
	{
        // Ignores Show if the panel is already visible and not sliding out; a Show during Hide
        // cancels that slide.
        if (this.gameObject.activeSelf && _isHiding == false)
            return;

        _isHiding = false;
        buttonDollar.touchableObject.IsTouchEnable = true;
        buttonGold.touchableObject.IsTouchEnable = true;

        this.gameObject.SetActive(true);
        // Stopping tweens first also drops a pending Hide's Disable callback, so the panel is not
        // deactivated after it reappears.
        iTween.Stop(this.gameObject);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(325f, -60f, -1f), "islocal", true, "time", _duration, "delay", _delayTime, "easeType", iTween.EaseType.easeOutCubic));
	}
	
	public void Hide()
	{
        if (this.gameObject.activeSelf == false || _isHiding)
            return;

        _isHiding = true;
        // Touch is turned off at the start of the slide out, so the buttons cannot be pressed
        // while the panel leaves.
        buttonDollar.touchableObject.IsTouchEnable = false;
        buttonGold.touchableObject.IsTouchEnable = false;

        iTween.Stop(this.gameObject);
        // Disable is called by name through iTween's oncomplete message; renaming it would leave
        // the panel active and _isHiding stuck at true.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(525f, -60f, -1f), "islocal", true, "time", _duration, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "Disable"));
	}

    void Disable()
    {
        this.gameObject.SetActive(false);
        _isHiding = false;
    }
}
