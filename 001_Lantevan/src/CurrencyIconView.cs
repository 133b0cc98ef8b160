using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// Currency icon beside a price: one region per currency, in the order of PurchaseType.
/// </summary>
[RequireComponent(typeof(Sprite))]
public class CurrencyIconView : BaseMonoBehaviour
{
	[SerializeField]
	private TextureRegion[] m_currencyRegions;

	private PurchaseType m_currencyType;

	public PurchaseType currencyType
	{
		get
		{
			return m_currencyType;
		}
		set
		{
			m_currencyType = value;
			int index = (int)value;
			if (index < 0 || index >= m_currencyRegions.Length)
			{
				sprite.SetImageRegionToNull();
				return;
			}
			sprite.SetImageRegion(m_currencyRegions[index]);
		}
	}
}
