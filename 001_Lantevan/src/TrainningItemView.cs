/*
 * One opponent card in the training row, holding an avatar, car name, price, brand logo, four
 * attribute bars and a gold or dollar reward. A card has three layouts: main at x -143 at full
 * scale with a widened detail panel, and next at x 313 or previous at x -343, both at scale 0.8
 * with details hidden. To* methods snap to a layout; Start* methods tween to it and change the
 * visuals in an iTween onstart handler. That handler calls the caller's callback as the move
 * begins, not when it ends.
 */
using System;
using System.Linq;
using System.Text;

using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class TrainningItemView : MonoBehaviour
{
    private TrainingAttributeBar powerBar;
    private TrainingAttributeBar weightBar;
    private TrainingAttributeBar gripBar;

    private TrainingAttributeBar gearboxBar;

    [SerializeField]
    private NativeTextSprite labelPrice;

    [SerializeField]
    private NativeTextSprite labelCarName;

    [SerializeField]
    private TrainingAvatarView avatar;

    [SerializeField]
    private GameObject panelCarDetailBg;

    [SerializeField]
    private Sprite imageArrow;

    [SerializeField]
    private GameObject panelInfo;

    [SerializeField]
    private CurrencyIconView imgNotifyButton;

    [SerializeField]
    private NativeTextSprite labelNotifyButtonPrice;

    [SerializeField]
    private TPanelView priceInfo;

    [SerializeField]
    private RGBARectangle rgbaLine;

    [SerializeField]
    private Sprite glodCar;

    [SerializeField]
    private Sprite pointCar;

    [SerializeField]
    private BrandLogoView brandLogo;

    public GameObject PrefabAttributeBar;

    private void Awake()
    {
        // The bars are created at runtime under panelInfo, so they are hidden and shown together
        // with it.
        powerBar = InstantiateAttributeBar();
        weightBar = InstantiateAttributeBar();
        gripBar = InstantiateAttributeBar();
        gearboxBar = InstantiateAttributeBar();

        // Power and grip show an increase in green; weight and gearbox show an increase in red.
        powerBar.ArrowColors = TrainingAttributeBar.ArrowColor.UpGreenDownRed;
        weightBar.ArrowColors = TrainingAttributeBar.ArrowColor.UpRedDownGreen;
        gripBar.ArrowColors = TrainingAttributeBar.ArrowColor.UpGreenDownRed;
        gearboxBar.ArrowColors = TrainingAttributeBar.ArrowColor.UpRedDownGreen;

        // The bars are stacked 35 units apart, from y 15 down to y -90.
        powerBar.transform.localPosition = new Vector3(-13, 15, -1);
        weightBar.transform.localPosition = new Vector3(-13, -20, -1);
        gripBar.transform.localPosition = new Vector3(-13, -55, -1);
        gearboxBar.transform.localPosition = new Vector3(-13, -90, -1);

        powerBar.name = StringConfig.GetString("LabelPower");
        weightBar.name = StringConfig.GetString("LabelWeight");
        gripBar.name = StringConfig.GetString("LabelGrip");
        gearboxBar.name = StringConfig.GetString("LabelGearbox");


        // A new card starts with the detail panel narrow and hidden until a main layout is
        // applied.
        HideCarDetailPanel();
    }

    private TrainingAttributeBar InstantiateAttributeBar()
    {
        TrainingAttributeBar bar = (Instantiate(PrefabAttributeBar) as GameObject).GetComponent<TrainingAttributeBar>();
        bar.transform.parent = panelInfo.transform;

        return bar;
    }

    public void InitViewFrom(Training t)
    {
        avatar.playerName = t.conf.npcName;
        // The lit fuel icons count the races left: stepNum 4 with TrainingRace 1 lights three.
        avatar.gearCount = t.conf.stepNum - UserProfile.TrainingRace;
        avatar.avatarImage = AvatarImagesManager.LoadDefaultAvatar(t.conf.npcIconID);       

        // Without a car, the car labels and bars keep whatever they showed before.
        if (t.TrainingCar != null)
        {
            carName = t.TrainingCar.car_name;
            carPrice = t.TrainingCar.car_battle_data.price.ToString();
            imageCarBrand = t.TrainingCar.car_battle_data.brandName;

            // Each bar has a fixed maximum: a displayPower of 600 fills 600/1500 = 0.4 of its
            // width. StartValueAniminationTo uses the same maxima.
            powerBar.SetValue(t.TrainingCar.displayPower, 1500);
            weightBar.SetValue(t.TrainingCar.displayWeight, 6500);
            gripBar.SetValue(t.TrainingCar.displayGrip, 50000);
            gearboxBar.SetValue(t.TrainingCar.displayGear, 500);

            priceInfo.nFrameType = t.TrainingCar.car_battle_data.collectionType + 1;
            priceInfo.nPeriod =  ((int)(t.TrainingCar.car_battle_data.branding));    
        }

        Color color1 = Color.white, color2 = Color.white;

        // Gold takes precedence: any positive GoldAward is shown in gold even if a dollar amount
        // is also set. Otherwise the dollar amount is shown, including zero.
        if (t.GoldAward > 0)
        {
            imgNotifyButton.currencyType = PurchaseType.Gold;
            color1 = GameConstant.GOLD_COLOR[0];
            color2 = GameConstant.GOLD_COLOR[1];
            labelNotifyButtonPrice.text = t.GoldAward.ToString();
        }
        else
        {
            imgNotifyButton.currencyType = PurchaseType.Dollar;
            color1 = GameConstant.DOLLOR_COLOR[0];
            color2 = GameConstant.DOLLOR_COLOR[1];
            labelNotifyButtonPrice.text = t.dollar.ToString();
        }

        labelNotifyButtonPrice.textMesh.useGradient = true;
        labelNotifyButtonPrice.textMesh.topColor = color1;
        labelNotifyButtonPrice.textMesh.botColor = color2;

        labelNotifyButtonPrice.textMesh.ApplyGradient();

    }

    public void StartValueAniminationTo(Training t)
    {
        // Expects t.TrainingCar to be non-null. Each bar animates from the number its label shows
        // now, so the card must already have been filled. Name, price, brand and avatar are left
        // unchanged.
        powerBar.StartChageValueTo(t.TrainingCar.displayPower, 1500);
        weightBar.StartChageValueTo(t.TrainingCar.displayWeight, 6500);
        gripBar.StartChageValueTo(t.TrainingCar.displayGrip, 50000);
        gearboxBar.StartChageValueTo(t.TrainingCar.displayGear, 500);

        priceInfo.nFrameType = t.TrainingCar.car_battle_data.collectionType + 1;
        priceInfo.nPeriod = ((int)(t.TrainingCar.car_battle_data.branding));    

        Color color1 = Color.white, color2 = Color.white;

        if (t.GoldAward > 0)
        {
            imgNotifyButton.currencyType = PurchaseType.Gold;
            color1 = GameConstant.GOLD_COLOR[0];
            color2 = GameConstant.GOLD_COLOR[1];
            labelNotifyButtonPrice.text = t.GoldAward.ToString();
        }
        else
        {
            imgNotifyButton.currencyType = PurchaseType.Dollar;
            color1 = GameConstant.DOLLOR_COLOR[0];
            color2 = GameConstant.DOLLOR_COLOR[1];
            labelNotifyButtonPrice.text = t.dollar.ToString();
        }

        labelNotifyButtonPrice.textMesh.useGradient = true;
        labelNotifyButtonPrice.textMesh.topColor = color1;
        labelNotifyButtonPrice.textMesh.botColor = color2;

        labelNotifyButtonPrice.textMesh.ApplyGradient();
    }

    public string carName
    {
        set
        {
            labelCarName.SetTextWithLimitWidth(value, 260);
        }
    }

    public string carPrice
    {
        set
        {
            this.labelPrice.text = value.ToString();
        }
    }

    public string imageCarBrand
    {
        set
        {
            this.brandLogo.brandName = value;
        }
    }

    public TrainingAttributeBar AttributeBarPower
    {
        get
        {
            return powerBar;
        }
    }

    public TrainingAttributeBar AttributeBarWeight
    {
        get
        {
            return weightBar;
        }
    }

    public TrainingAttributeBar AttributeBarGrip
    {
        get
        {
            return gripBar;
        }
    }

    public TrainingAttributeBar AttributeBarGearBox
    {
        get
        {
            return gearboxBar;
        }
    }

    public TPanelView PriceInfo
    {
        get
        {
            return priceInfo;
        }
    }

    public TrainingAvatarView avatarView
    {
        get 
        {
            return avatar;
        }
    }

    public bool showNotifyButton
    {
        set
        {
            imgNotifyButton.gameObject.SetActive(value);
            labelNotifyButtonPrice.gameObject.SetActive(value);
        }
    }

    public void HideCarDetailPanel()
    {
        panelCarDetailBg.transform.localScale = new Vector3(1, 1, 1);
        panelInfo.SetActive(false);
        imageArrow.gameObject.SetActive(false);      
    }

    /// <summary>
    /// Fades every detail element together. The fade-in and fade-out tweens call this by name with
    /// values between 0 and 1.
    /// </summary>
    private void SetCarDetailPanelAlpha(float value)
    {
        powerBar.alpha = value;
        gripBar.alpha = value;
        gearboxBar.alpha = value;
        weightBar.alpha = value;
        labelPrice.textMesh.alpha = value;
        labelCarName.textMesh.alpha = value;
        priceInfo.fAlpha = value;
        pointCar.meshWrapper.alpha = value;
        brandLogo.GetComponent<RectMesh>().alpha = value;
    }

    public void StartToBeMain(float delay, Action callbackOnComplete)
    {
        // With delay d, the card moves and scales over d to d+0.5 s while the background widens to
        // 2.52. The details fade in over d+0.5 to d+1 s, after the widening ends, so for d = 1 the
        // fade runs from 1.5 s to 2 s.
        iTween.MoveTo(this.gameObject, iTween.Hash(
            "delay", delay,
            "position", new Vector3(-143, 38, -1),
            "islocal", true,
            "time", 0.5f,
            "onstart", "OnTobeMainStart",
            "onstartparams", callbackOnComplete));
        
        iTween.ScaleTo(this.gameObject, iTween.Hash(
            "delay", delay,
            "scale", new Vector3(1, 1, 1),
            "islocal", true,
            "time", 0.5f));

        iTween.ScaleTo(panelCarDetailBg, iTween.Hash(
            "delay", delay,
            "islocal", true,
            "scale", new Vector3(2.52f, 1f, 1f),
            "time", 0.5f));

        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0,
            "to", 1,
            "onupdatetarget", gameObject,
            "onupdate", "SetCarDetailPanelAlpha",
            "time", 0.5f,
            "delay", 0.5f + delay));
    }

    /// <summary>
    /// Runs when the move tween begins, after its delay. Details are enabled at alpha 0 so they
    /// don't show at full opacity before the fade-in starts half a second later. The caller's
    /// callback then runs immediately.
    /// </summary>
    private void OnTobeMainStart(Action callback)
    {
        panelInfo.SetActive(true);
        imageArrow.gameObject.SetActive(true);
        SetCarDetailPanelAlpha(0);
        showNotifyButton = true;
        avatar.isLabelNameShow = true;
        isTrainBg = false;
        isBlackLine = false;

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Instant form of StartToBeMain, with the same position, scale, background width and
    /// visibility and the details at full alpha.
    /// </summary>
    public void ToBeMain()
    {
        showNotifyButton = true;
        avatar.isLabelNameShow = true;
        this.transform.localPosition = new Vector3(-143, 38, -1);
        this.transform.localScale = new Vector3(1, 1, 1);
        
        panelInfo.SetActive(true);
        imageArrow.gameObject.SetActive(true);

        SetCarDetailPanelAlpha(1);
        panelCarDetailBg.transform.localScale = new Vector3(2.52f, 1f, 1f);

        isTrainBg = false;
        isBlackLine = false;
    }

    public void ToBeNextOne()
    {
        this.transform.localPosition = new Vector3(313, 38, -1);
        this.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        showNotifyButton = false;
        avatar.isLabelNameShow = false;       
        isTrainBg = true;
        imageArrow.gameObject.SetActive(false);
        isBlackLine = false;
        // Lights the first four fuel icons.
        avatar.gearCount = 4;        
    }

    public void StartToBeNextOne()
    {
        // Starts 40 units to the right of the next slot and slides into it over half a second. The
        // visual state is set at once, not when the tween starts.
        this.transform.localPosition = new Vector3(353, 38, -1);
        this.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        
        iTween.MoveTo(this.gameObject, iTween.Hash( 
            "islocal", true, 
            "position", new Vector3(313, 38, -1), 
            "time", 0.5f));

        showNotifyButton = false;
        avatar.isLabelNameShow = false;
        isTrainBg = true;
        imageArrow.gameObject.SetActive(false);
        isBlackLine = false;
        avatar.gearCount = 4;
    }

    /// <summary>
    /// Previous layout: like next, but the glodCar object is shown, no fuel is lit and the avatar
    /// is greyscale.
    /// </summary>
    public void ToBePreOne()
    {
        this.transform.localPosition = new Vector3(-343, 38, -1);
        this.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        showNotifyButton = false;
        avatar.isLabelNameShow = false;
        isTrainBg = true;
        imageArrow.gameObject.SetActive(false);
        isBlackLine = true;
        avatar.gearCount = 0;
        avatar.isGray = true;
    }

    public void StartToBeDisappear()
    {
        // Slides off to x -500, then OnDisappearComplete destroys the whole card.
        iTween.MoveTo(this.gameObject, iTween.Hash("islocal", true, 
            "position", new Vector3(-500, 38, -1),
            "time", 0.5f, "oncomplete", "OnDisappearComplete"));
    }

    private void OnDisappearComplete()
    {
        Destroy(this.gameObject);
    }

    public void StartToBeKilled(float delay, Action callbackOnComplete)
    {
        // Reverse of StartToBeMain with a longer move: from delay d the card slides to the
        // previous slot and shrinks to 0.8 over one second. The details fade out over d to d+0.5
        // s, and only then does the background narrow, over d+0.5 to d+1 s.
        iTween.MoveTo(this.gameObject, iTween.Hash(
            "delay", delay,
            "position", new Vector3(-343, 38, -1),
            "islocal", true,
            "time", 1f,
              "onstart", "OnKilledStart",
              "onstartparams", callbackOnComplete));

        iTween.ScaleTo(this.gameObject, iTween.Hash(
           "delay", delay,
           "scale", new Vector3(0.8f, 0.8f, 1),
           "islocal", true,
           "time", 1f));

        iTween.ScaleTo(panelCarDetailBg, iTween.Hash(
            "islocal", true,
            "scale", new Vector3(1, 1, 1),
            "time", 0.5f,
            "delay", 0.5f + delay));

        iTween.ValueTo(gameObject, iTween.Hash(
            "delay", delay,
            "from", 1,
            "to", 0,
            "onupdatetarget", gameObject,
            "onupdate", "SetCarDetailPanelAlpha",
            "time", 0.5f));

    }

    private void OnKilledStart(Action callback)
    {
        // Switches to the previous-slot look as soon as the move begins, then hands control to the
        // caller. In TrainingView that callback starts the next card's delayed move at this
        // moment.
        showNotifyButton = false;
        avatar.isLabelNameShow = false;
        isTrainBg = true;
        imageArrow.gameObject.SetActive(false);
        isBlackLine = true;
        avatar.isGray = true;
        avatar.gearCount = 0;

        if (callback != null)
        {
            callback();
        }
    }

    public bool isTrainBg
    {
        set
        {
            // isTrainBg toggles the rgbaLine object, while isBlackLine below toggles glodCar.
            rgbaLine.gameObject.SetActive(value);
        }
    }

    public bool isBlackLine
    {
        set
        {
            glodCar.gameObject.SetActive(value);
        }
    }
}
