/*
 * Purchase confirmation that shows a tip, an optional title, a gold and/or cash price with any
 * promotional discount, and an optional VIP price label. Setup wires the OK and No callbacks and
 * stores a hide callback, which OnHide runs after deactivating. It then lays out the prices
 * through SetPrice and positions the cost block according to which prices and labels are shown.
 * The title and VIP label are instantiated from prefabs the first time they are needed and reused
 * afterwards.
 */
using System;
using UnityEngine;

public class PriceDialog : IDialog
{
	[SerializeField]
	CommonButton btn_ok;
	[SerializeField]
	CommonButton btn_no;
	[SerializeField]
	RGBARectangle mask_rect;
	[SerializeField]
	Sprite item_root;
	[SerializeField]
	NativeTextSprite text_tip;
	[SerializeField]
	NativeTextSprite goldTextView;
	[SerializeField]
	NativeTextSprite cashTextView;
    [SerializeField]
	Transform goldRoot;
    [SerializeField]
    Transform cashRoot;
    [SerializeField]
    GameObject prefab_title;
    [SerializeField]
    GameObject prefab_vip;
	VipView vipView;
	DialogTitleView title;
	[SerializeField]
	NativeTextSprite goldText;
	[SerializeField]
	NativeTextSprite cashText;
	[SerializeField]
	GameObject costRoot;
	Action hideEvent;
	
	void Awake()
	{
		mask_rect.touchableObject.SetDownEvent(() => true);
		btn_ok.NTS_Label.text = StringConfig.GetString("LabelOK");
		btn_no.NTS_Label.text = StringConfig.GetString("LabelNoThanks");
		// Requires a child named Title under costRoot.
		costRoot.transform.Find("Title").GetComponent<NativeTextSprite>().text =  StringConfig.GetString("LabelCost")+":";
	}

	public void SetOkEvent( Action e )
	{
		Action cache = e;
		btn_ok.touchableObject.SetClickEvent(() => 
		                                     {
			if ( cache != null )
				cache();
			Hide();
		});
	}
	
	public void SetNoEvent( Action e )
	{
		btn_no.touchableObject.SetClickEvent(() => 
		                                     {
			if ( e != null )
				e();
			Hide();
		});
	}
	
	public void Setup( PriceDialogSetting setting )
	{
		SetOkEvent( setting.okEvent );
		SetNoEvent( setting.noEvent );
		hideEvent = setting.hideEvent;
		text_tip.SetTextWithLimitWidth( setting.tip , 450f);
		SetPrice( setting.goldPrice, setting.cashPrice, setting.GoldPromotionPrice, setting.CashPromotionPrice);
		// Reading vipLabel creates the VIP view on first use, even when showVip is false.
		vipLabel.gameObject.SetActive(setting.showVip);
		if(setting.showVip)
		{
			vipLabel.ShowPriceLabel = true;
			vipLabel.OldPrice = setting.oldPrice;
			vipLabel.IsVip = setting.VIPLevelForDisplay > 0;
			if(setting.VIPLevelForDisplay > 0)
				vipLabel.VipDays = setting.VIPLeftDay;
		}
		// The setting's title defaults to titleInfo, so a title view is created unless the caller
		// sets the title to null.
		if (setting.title!=null)
		{
			if(title == null)
			     title = (UnityEngine.Object.Instantiate(prefab_title) as GameObject).GetComponent<DialogTitleView>();
			title.SetTitle(setting.title);
            title.transform.parent = item_root.transform;
            title.transform.localPosition = new Vector3(0f, 105f, -2f);
			
		}
		// Cost block x: with VIP, 30 for both prices or 80 for one; without VIP, 0 for both or 60
		// for one.
		if(setting.showVip)
		{
			if(setting.cashPrice > 0 && setting.goldPrice > 0 )
			{
				costRoot.transform.localPosition = new Vector3(30f, -35, -1);
			}
			else
			{
				costRoot.transform.localPosition = new Vector3(80f, -35, -1);
			}
		}
		else
		{
			if(setting.cashPrice > 0 && setting.goldPrice > 0 )
			{
				costRoot.transform.localPosition = new Vector3(0, -35, -1);
			}
			else
			{
				costRoot.transform.localPosition = new Vector3(60, -35, -1);
			}
		}
    }

	/// <summary>
	/// Shows each price only when its base is positive. When gold is shown, gold sits at x -75 and
	/// cash at 50; with no gold, cash takes gold's slot at -75.
	/// </summary>
	void SetPrice(int gold, int cash, int gPromotion, int cPromotion)
	{
		goldRoot.gameObject.SetActive(gold > 0);
		cashRoot.gameObject.SetActive(cash > 0);
		if (gold > 0)
		{
			goldRoot.localPosition = new Vector3(-75, 0, -1);
			cashRoot.localPosition = new Vector3(50, 0, -1);
		}
		else
		{
			goldRoot.localPosition = new Vector3(-75, 0, -1);
			cashRoot.localPosition = new Vector3(-75, 0, -1);
		}
		goldText.text = gPromotion.ToString();
		cashText.text = cPromotion.ToString();
		// A ratio below 1 marks a discount. Gold 100 with promotion 80 gives 0.8, so the base
		// price view appears and the promoted price moves to y 0; otherwise the promoted price
		// sits at y 9.5. A zero base gives NaN or infinity, which fails the test and hides the
		// base view.
		float gDiscount = gPromotion * 1.0f / gold;
		float cDiscount = cPromotion * 1.0f / cash;
		goldTextView.gameObject.SetActive(gDiscount < 1.0f);
		cashTextView.gameObject.SetActive(cDiscount < 1.0f);
		goldTextView.text = gold.ToString();
		cashTextView.text = cash.ToString();
		if (gDiscount < 1.0f)
		{
			goldText.transform.localPosition = new Vector3(20, 0, -1);
		}
		else
		{
			goldText.transform.localPosition = new Vector3(20, 9.5f, -1);
		}
		if (cDiscount < 1.0f)
		{
			cashText.transform.localPosition = new Vector3(20, 0, -1);
		}
		else
		{
			cashText.transform.localPosition = new Vector3(20, 9.5f, -1);
		}
	}

	protected override void OnShow ()
	{
		gameObject.SetActive( true );
		iTween.Stop ( item_root.gameObject );
		item_root.transform.localScale = new Vector3( 0f, 0f, 1f );
		mask_rect.meshWrapper.Color = new Color( 0f, 0f, 0f, 0f );
		iTween.ScaleTo ( item_root.gameObject, iTween.Hash ( "scale", new Vector3( 1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo ( gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}

	void OnMaskUpdate( float val )
	{
		mask_rect.meshWrapper.Color = new Color( 0f, 0f, 0f, val );
	}

	protected override void OnHide ()
	{
		iTween.Stop ( item_root.gameObject );
		gameObject.SetActive( false );
		// Runs after the dialog is deactivated, so the callback already sees the dialog hidden.
		if ( hideEvent != null )
			hideEvent();
	}

	public bool isVisible()
	{
		return this.gameObject.activeInHierarchy;
	}


    /// <summary>
    /// Lazily instantiated under costRoot at x -165 with unit scale.
    /// </summary>
    VipView vipLabel
    {
        get
        {
			if(vipView == null)
			{
				vipView = (UnityEngine.Object.Instantiate(prefab_vip) as GameObject).GetComponent<VipView>();
				vipView.transform.parent = costRoot.transform;
				vipView.transform.localScale = new Vector3(1,1,1);
				vipView.transform.localPosition = new Vector3(-165, 0, -1);
			}
            return vipView;
        }
    }
}
