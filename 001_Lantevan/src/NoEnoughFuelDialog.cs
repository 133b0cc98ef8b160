/*
 * Out-of-fuel dialog that offers a refill for a currency price or a rewarded video, with a
 * fuel-station gauge and a countdown to the next fuel restore. Setup wires the button callbacks,
 * colours the price by currency, and enables or greys out each button from the current ad and fuel
 * state. While shown, the dialog listens for fuel changes so it can refresh the gauge and restart
 * the countdown. For its whole lifetime it also listens for the rewarded-video display event and
 * forwards it to the callback given in Setup.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class NoEnoughFuelDialog : IDialog 
{
	[SerializeField]
	CommonButton btn_fill;
	[SerializeField]
	CommonButton btn_watch;
	[SerializeField]
	RGBARectangle rect_mask;
	[SerializeField]
	Sprite item_root;
	/// <summary>
	/// Not serialized: Awake creates it from prefabIcon, and timeCounterView exposes it.
	/// </summary>
	TimeCounterView timeCounter;
	[SerializeField]
	CurrencyIconView iconView;
	[SerializeField]
	NativeTextSprite coinText;
	[SerializeField]
	GameObject iconRoot;
	[SerializeField]
	GameObject prefabIcon;
	[SerializeField]
	OilStationView stationView;
	[SerializeField]
	CommonButton btnClose;
	
	[SerializeField]
    Sprite goFuelText;
	[SerializeField]
    NativeTextSprite sprite;
	[SerializeField]
    Sprite videoIcon;
	[SerializeField]
	NativeTextSprite videoText;

    Action videoEndEvent;

	void Awake()
	{
		rect_mask.touchableObject.SetDownEvent( () => true );
		// The countdown view is cloned at runtime, parented under iconRoot and scaled to 70%, so
		// it exists before Setup or OnShow use it.
		GameObject GO = UnityEngine.Object.Instantiate (prefabIcon) as GameObject;
		timeCounter = GO.GetComponent<TimeCounterView>();
		timeCounter.transform.parent = iconRoot.transform;
		timeCounter.transform.localPosition = new Vector3(100, -3, -1);
		timeCounter.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		btnClose.touchableObject.SetClickEvent(() => 
		                                       {
			Hide();
		});
        // Subscribed for the object's whole lifetime and removed in OnDestroy, so the ad event
        // does not call back into a destroyed dialog.
        ADController.onApplovinRewardedInterstitialDisplay += OnVideoApproved;
		// The gauge is for display only here.
		stationView.touchableObject.IsTouchEnable = false;
	}

    void OnDestroy()
    {
        ADController.onApplovinRewardedInterstitialDisplay -= OnVideoApproved;
    }

    void OnVideoApproved()
    {
        if (videoEndEvent != null)
            videoEndEvent();
    }

    public void SetVideoEndEvent(Action videoEndEvent)
    {
        this.videoEndEvent = videoEndEvent;
    }

	void SetFillEvent( Action e )
	{
		Action cache = e;
		btn_fill.touchableObject.SetClickEvent(() => 
		                                              {
			if ( cache != null )
				cache();
			Hide();
		});
	}

	void SetWatchEvent( Action e )
	{
		btn_watch.touchableObject.SetClickEvent(() => 
		                                              {
			if ( e != null )
				e();
			Hide();
		});
	}

	/// <summary>
	/// Despite its name, this setter drives the fill button. True enables it with the normal shader
	/// and the blue text gradient; false disables it with the greyscale shader and a grey gradient.
	/// </summary>
	bool ShowWatch
	{
		set
		{
			if ( value == true )
			{
				btn_fill.touchableObject.IsTouchEnable = true;
				btn_fill.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
				goFuelText.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
				Color color1 = Color.white;
				Color color2 = Color.white;
#region gradient color
				color1 = GameConstant.purchaseBlueColors [0];
				color2 = GameConstant.purchaseBlueColors [1];
#endregion
				sprite.textMesh.useGradient = true;
				sprite.textMesh.topColor = color1;
				sprite.textMesh.botColor = color2;
				sprite.textMesh.ApplyGradient();
			}
			else
			{
				btn_fill.touchableObject.IsTouchEnable = false;
				btn_fill.sprite.ChangeShaderTo("DragRacing/GreyScale");
				goFuelText.sprite.ChangeShaderTo("DragRacing/GreyScale");
				sprite.textMesh.useGradient = true;
				sprite.textMesh.topColor = new Color(0xDC/255.0f, 0xDC/255.0f, 0xDC/255.0f);
				sprite.textMesh.botColor = new Color(0x8C/255.0f, 0x8C/255.0f, 0x8C/255.0f);
				sprite.textMesh.ApplyGradient();
			}
		}
	}

    /// <summary>
    /// Enables the watch button and its video icon, or greys both out.
    /// </summary>
    bool ShowVideo 
	{
		set
		{
            if (!value)
            {
                btn_watch.touchableObject.IsTouchEnable = false;
				btn_watch.sprite.ChangeShaderTo("DragRacing/GreyScale");
				videoIcon.ChangeShaderTo("DragRacing/GreyScale");
			}
			else 
			{
				btn_watch.touchableObject.IsTouchEnable = true;
				btn_watch.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
				videoIcon.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
			}
		}
	}

	public void Setup( NoEnoughFuelDialogSetting setting )
	{
		SetFillEvent( setting.fillEvent );
		SetWatchEvent( setting.watchEvent );
        SetVideoEndEvent(setting.videoEndEvent);
		iconView.currencyType = setting.type;
		coinText.text = setting.price.ToString();
		#region gradient color
		Color color1 = Color.white;
		Color color2 = Color.white;
		// Dollar and Gold each pick a two-colour gradient; any other type keeps white for both
		// colours.
		switch (setting.type) {
		case PurchaseType.Dollar:
			color1 = GameConstant.DOLLOR_COLOR [0];
			color2 = GameConstant.DOLLOR_COLOR [1];
			break;
		case PurchaseType.Gold:
			color1 = GameConstant.purchaseBlueColors [0];
			color2 = GameConstant.purchaseBlueColors [1];
			break;
		}
		#endregion
		coinText.textMesh.useGradient = true;
		coinText.textMesh.topColor = color1;
		coinText.textMesh.botColor = color2;
		coinText.textMesh.ApplyGradient();

        // Video is offered only when an ad is ready and the player lacks unlimited gas. Filling is
        // offered only while the tank is below capacity: 3 of 5 enables it, 5 of 5 greys it out.
        ShowVideo = ADController.isVideoReady && !UserProfile.HaveUnlimitedGas;
		ShowWatch = UserProfile.FuelCount < UserProfile.MaxFuelTank;
	}

	public TimeCounterView timeCounterView
	{
		get
		{
			return timeCounter;
		}
	}

	protected override void OnShow ()
	{
		stationView.SetCapacity(UserProfile.MaxFuelTank);
        gameObject.SetActive(true);
		stationView.oilPoint = UserProfile.FuelCount;
		iTween.Stop ( item_root.gameObject );
		item_root.transform.localScale = new Vector3( 0f, 0f, 1f );
		rect_mask.meshWrapper.Color = new Color( 0f, 0f, 0f, 0f );
		iTween.ScaleTo ( item_root.gameObject, iTween.Hash ( "scale", new Vector3( 1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo ( gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
		// Each OnShow adds OnGasUpdate and OnHide removes it, so the two calls must stay paired to
		// avoid duplicate handlers.
		timeCounterView.StartTimeCount( TimeSpan.FromSeconds( UserProfile.GasRestoreSeconds ) );
		UserProfile.delegateOnPhysicalStrengthChanged += OnGasUpdate;
	}
	/// <summary>
	/// Ignores the value it is passed and rereads FuelCount and the restore time from UserProfile.
	/// </summary>
	void OnGasUpdate(int val)
	{
		stationView.oilPoint = UserProfile.FuelCount;
		timeCounterView.StartTimeCount( TimeSpan.FromSeconds( UserProfile.GasRestoreSeconds ) );
	}
	void OnMaskUpdate( float val )
	{
		rect_mask.meshWrapper.Color = new Color( 0f, 0f, 0f, val );
	}
	
	protected override void OnHide ()
	{
		UserProfile.delegateOnPhysicalStrengthChanged -= OnGasUpdate;
		iTween.Stop ( item_root.gameObject );
		gameObject.SetActive( false );
	}
	
	public bool isVisible()
	{
		return this.gameObject.activeInHierarchy;
	}
}
