/*
 * Drives one purchasable design entry in the garage order list. Callers set the purchase type,
 * sale rate, price and icon, then set item_status. The status setter decides which of these are
 * visible: the equipped mark, the owned or free badge, the price group and the close button.
 * ShowCurrency shows either the discounted price alone or the discounted and original prices
 * together. It moves the price block and swaps the background region to match. The click-sound
 * handler is a static delegate that every instance shares.
 */
using System;
using UnityEngine;
using Lantevan;
using Lantevan.JallaBex.Protocol.Common;


public class DesignOrderItem : BaseMonoBehaviour
{
	public enum Status
	{		
		Equiped,
		Owned,
		Free,
		NotFree,
		Sale,
	}

	public bool IsOnSale { get { return isOnSale; } }
	public TextureRegion iconRegion { set { iconSprite.SetImageRegion(value); } }
	public Color itemColor { set { iconSprite.meshWrapper.Color = value; } }

	public Lantevan.JallaBex.Protocol.Common.PurchaseType itemPurchaseType
	{
		set
		{
			priceCurrencyIcon.currencyType = value;
			originalCurrencyIcon.currencyType = value;

			Color gradualBeginColor = Color.white;
			Color gradualEndColor =Color.white;

			// Only Dollar and Gold get a two-color gradient from GameConstant, with index 0 at the
			// top and index 1 at the bottom. Any other type leaves both ends white, so the
			// gradient is flat.
			switch (value)
			{
			case Lantevan.JallaBex.Protocol.Common.PurchaseType.Dollar:
				gradualBeginColor = GameConstant.DOLLOR_COLOR[0];
				gradualEndColor = GameConstant.DOLLOR_COLOR[1];
				break;
			
			case Lantevan.JallaBex.Protocol.Common.PurchaseType.Gold:
				gradualBeginColor = GameConstant.GOLD_COLOR[0];
				gradualEndColor = GameConstant.GOLD_COLOR[1];
				break;
			}

			originalPriceText.textMesh.useGradient = true;
			originalPriceText.textMesh.topColor = gradualBeginColor;
			originalPriceText.textMesh.botColor = gradualEndColor;
			originalPriceText.textMesh.ApplyGradient();
			
			priceText.textMesh.useGradient = true;
			priceText.textMesh.topColor = gradualBeginColor;
			priceText.textMesh.botColor = gradualEndColor;
			priceText.textMesh.ApplyGradient();
		}
	}

	/// <summary>
	/// Set this before itemPurchasePrice, because the price setter reads discountRate at that
	/// moment. If it is never set, the rate stays 1 and both texts show the same number.
	/// </summary>
	public double itemSaleRate { set { discountRate = value; } }

	public int itemPurchasePrice
	{
		set
		{
			// The int cast truncates toward zero: a price of 199 at rate 0.5 gives 99.5 and shows
			// 99.
			priceText.text = ((int)(value * discountRate)).ToString();
			originalPriceText.text = value.ToString();
		}
	}

	[SerializeField]
	private CurrencyIconView originalCurrencyIcon;
	[SerializeField]
	private CurrencyIconView priceCurrencyIcon;
	[SerializeField]
	private NativeTextSprite originalPriceText;
	[SerializeField]
	private NativeTextSprite priceText;
	[SerializeField]
	private Sprite iconSprite;
	[SerializeField]
	private Sprite closeButton;
	[SerializeField]
	private Sprite ownedSprite;
	[SerializeField]
	private Sprite freeSprite;
	[SerializeField]
	private GameObject equippedMark;
	[SerializeField]
	private TextureRegion noDecalRegion;

	private bool isOnSale = false;
	private double discountRate = 1;

	public TextureRegion ࢴ;
	public TextureRegion ࢮ;

	private Status status;

	private static System.Action playClickSound;
	
	public void SetCloseEvent(System.Action onClose)
	{
		// Built on the first call and reused by every later item, so all close buttons share one
		// delegate instance.
		playClickSound = playClickSound ?? (
			            	() => AudioController.PlayButtonClick());
		
		closeButton.touchableObject.SetDownEvent(playClickSound);
		
		closeButton.touchableObject.SetClickEvent(onClose);
	}

	private void ShowCurrency(bool showPrice, bool onSale)
	{
		priceText.gameObject.SetActive(showPrice);
		priceCurrencyIcon.gameObject.SetActive(showPrice);			
		originalPriceText.gameObject.SetActive(onSale);
		originalCurrencyIcon.gameObject.SetActive(onSale);
			
		// On sale, the original price takes the upper slot, so the price icon and text move down
		// by 10 units compared with the regular layout.
		if (onSale) {
			
			sprite.SetImageRegion(ࢮ);

			priceCurrencyIcon.transform.localPosition = new Vector3(-20, -10, -1);
			priceText.transform.localPosition = new Vector3(-5, -1, -1);
		} else {
			
			sprite.SetImageRegion(ࢴ);

			priceCurrencyIcon.transform.localPosition = new Vector3(-20f, 0, -1);
			priceText.transform.localPosition = new Vector3(-5, 9, -1);
		}

		isOnSale = onSale;
	}

	public Status item_status
	{
		set
		{
			// Every indicator is reset first, so changing status never leaves an earlier badge or
			// price visible. Only Equiped hides the close button.
			status = value;
			equippedMark.SetActive(false);
			ownedSprite.gameObject.SetActive(false);
			freeSprite.gameObject.SetActive(false);				
			ShowCurrency(false, false);				
			closeButton.gameObject.SetActive(true);

			switch (value)
			{
				case Status.Equiped:
					equippedMark.SetActive(true);
					closeButton.gameObject.SetActive(false);
					break;
				
				case Status.Owned:
					ownedSprite.gameObject.SetActive(true);
					break;
				
				case Status.Free:
					freeSprite.gameObject.SetActive(true);
					break;

				case Status.NotFree:
					ShowCurrency(true, false);
					break;
				
				case Status.Sale:
					ShowCurrency(true, true);
					break;
			}
		}
		
		
		get
		{
			return status;
		}
	}

	public void SetIconToNoDecal()
	{
		iconSprite.SetImageRegion(noDecalRegion);
	}
}
