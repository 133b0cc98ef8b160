using System;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// Button that finishes a delivery at once for a price: the currency's icon and the price. With
/// delegateGetPrice set, the price is asked again each frame, so it follows the time left.
/// </summary>
[RequireComponent(typeof(TouchableObject))]
public class DeliverButtonView : BaseMonoBehaviour
{
	[SerializeField]
	private CurrencyIconView m_currencyIcon;
	[SerializeField]
	private NativeTextSprite m_price;

	private int m_currencyValue;

	public Func<int> delegateGetPrice;

	public PurchaseType currencyType
	{
		get { return m_currencyIcon.currencyType; }
		set { m_currencyIcon.currencyType = value; }
	}

	public int currencyValue
	{
		get
		{
			return m_currencyValue;
		}
		set
		{
			m_currencyValue = value;
			m_price.text = value.ToString();
		}
	}

	void Update()
	{
		if (delegateGetPrice != null)
		{
			int price = delegateGetPrice();
			if (price != m_currencyValue)
			{
				currencyValue = price;
			}
		}
	}
}
