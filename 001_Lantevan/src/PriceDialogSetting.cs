/*
 * Settings passed to PriceDialog.Setup; the promotional prices fall back to the base prices when
 * unset.
 */
using System;
using UnityEngine;

public class PriceDialogSetting
{
	public Action okEvent;
	public Action noEvent;
	public Action hideEvent;
	public string tip;
	public int goldPrice;
	public int cashPrice;
	private int cashPromotion;
	private int goldPromotion;
	public bool showVip;
	public int oldPrice;
	public string title = "titleInfo";
	/// <summary>
	/// A value above 0 marks the player as VIP for the price label.
	/// </summary>
	public int VIPLevelForDisplay;
	public int VIPLeftDay;
	/// <summary>
	/// Milliseconds left on the delivery being paid for, and the car it carries.
	/// </summary>
	public double Time;
	public string CarrierName;
	public string CarrierPath;
	public TextureRegion leftInactiveImageRegion;
	public TextureRegion rightInactiveImageRegion;
    /// <summary>
    /// Returns goldPrice while the promotion is zero or negative. For example, goldPrice 100 with
    /// no promotion reads 100, so the dialog shows no discount.
    /// </summary>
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
