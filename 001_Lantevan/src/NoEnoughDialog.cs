/*
 * Tells the player they lack a currency and offers to open the shop's currency page. CurrencyType
 * switches the label and icons between the gold and cash variants. The yes button hides the
 * dialog, then either changes page inside an open shop or loads the shop first, and both paths log
 * the entry for analytics. Showing uses the same 0.2 second pop-in and 70% mask fade as the other
 * dialogs.
 */
using System;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class NoEnoughDialog : IDialog
{
	#region inspector data
	[SerializeField]
	TextureRegion cashIconImage;
	[SerializeField]
	TextureRegion iapIconImage;
	[SerializeField]
	TextureRegion goldIconImage;
	[SerializeField]
	TextureRegion goldIAPIcon;
	[SerializeField]
	CommonButton btn_yes;
	[SerializeField]
	CommonButton btn_no;
	[SerializeField]
	RGBARectangle rect_mask;
	[SerializeField]
	Sprite root;
	[SerializeField]
	NativeTextSprite textType;
	[SerializeField]
	Sprite iconRoot;
	[SerializeField]
	Sprite goldRoot;
	#endregion

	public PurchaseType CurrencyType
	{
		set
		{
			// Only Gold and Dollar are handled; any other value leaves the previous text and icons
			// in place.
			if(value == PurchaseType.Gold)
			{
				textType.SetTextWithLimitWidth(StringConfig.GetString("textGold"), 250f);
				iconRoot.SetImageRegion(cashIconImage);
				goldRoot.SetImageRegion(goldIconImage);
			}
			else if(value == PurchaseType.Dollar)
			{
				textType.SetTextWithLimitWidth(StringConfig.GetString("textCash"), 250f);
				iconRoot.SetImageRegion(iapIconImage);
				goldRoot.SetImageRegion(goldIAPIcon);
			}
		}
	}
	void Awake()
	{
		rect_mask.touchableObject.SetDownEvent(() => true);
		btn_yes.touchableObject.SetClickEvent(() => 
		                                      {
			Hide();
			// In the shop scene it only changes page; elsewhere it loads the shop with an empty
			// completion callback and the Entry and Currency pages.
			if ( SceneController.currentType == SceneController.Type.Shop )
				ShopController.ToPage(ShopController.Page.Currency);
			else
				ShopController.Load(() =>
				                    {
				},
				                    ShopController.Page.Entry, ShopController.Page.Currency);
			DataAnalysis.LogIntoShop("NoEnoughDialog");
			DataAnalysis.LogIntoIAPPage("NoEnoughDialog");
		});
		
		btn_no.touchableObject.SetClickEvent(() => 
		                                     {
			Hide();
		} );
	}

	protected override void OnShow ()
	{
		gameObject.SetActive( true );
		iTween.Stop ( root.gameObject );
		root.transform.localScale = new Vector3( 0f, 0f, 1f );
		rect_mask.meshWrapper.Color = new Color( 0f, 0f, 0f, 0f );
		iTween.ScaleTo ( root.gameObject, iTween.Hash ( "scale", new Vector3( 1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo ( gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}
	
	/// <summary>
	/// The iTween ValueTo onupdate in OnShow calls this method by name.
	/// </summary>
	void OnMaskUpdate( float val )
	{
		rect_mask.meshWrapper.Color = new Color( 0f, 0f, 0f, val );
	}
	
	protected override void OnHide ()
	{
		iTween.Stop ( root.gameObject );
		gameObject.SetActive( false );
	}
	
	public bool isVisible()
	{
		return this.gameObject.activeInHierarchy;
	}
	
	public class NoEnoughSetting
	{
		public Action rechargeEvent;
	}
}
