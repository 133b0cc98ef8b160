using System;
using UnityEngine;

/// <summary>
/// Promotion prices of zero or less fall back to the regular price, so leaving them unset means no
/// discount.
/// </summary>
public class PriceDialogSetting
{
	public Action okEvent;
	public Action noEvent;
	public string tip;
	public int goldPrice;
	public int cashPrice;
	private int cashPromotion;
	private int goldPromotion;
	public bool showVip;
	public int oldPrice;
	/// <summary>
	/// The default title is a non-null key, so a title view is built unless title is set to null.
	/// </summary>
	public string title = "titleInfo";
    public int GoldPromotionPrice
	{
		get
		{
			if(goldPromotion <=0)
				return goldPrice;
			return goldPromotion;
		}
		set
		{
			goldPromotion = value;
		}
	}
    public int CashPromotionPrice
	{
		get
		{
			if(cashPromotion <=0)
				return cashPrice;
			return cashPromotion;
		}
		set
		{
			cashPromotion = value;
		}
	}
}
