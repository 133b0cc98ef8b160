using UnityEngine;

/// <summary>
/// VIP badge: the level's icon (or the locked icon for a non-VIP), the days left, and an optional
/// label with the price before the VIP discount.
/// </summary>
public class VipView : BaseMonoBehaviour
{
	[SerializeField]
	private Sprite m_icon;
	[SerializeField]
	private TextureRegion m_vipRegion;
	[SerializeField]
	private TextureRegion m_notVipRegion;
	[SerializeField]
	private TextureRegion[] m_levelRegions;
	[SerializeField]
	private NativeTextSprite m_days;
	[SerializeField]
	private GameObject m_priceLabel;
	[SerializeField]
	private NativeTextSprite m_oldPrice;

	public bool IsVip
	{
		set
		{
			m_icon.SetImageRegion(value ? m_vipRegion : m_notVipRegion);
			m_days.gameObject.SetActive(value);
		}
	}

	public int VipDays
	{
		set
		{
			m_days.gameObject.SetActive(true);
			// One day or less takes the singular string, as the VIP level-up dialog does.
			if (value > 1)
			{
				m_days.text = string.Format(StringConfig.GetString("DialogLastDays"), value);
			}
			else
			{
				m_days.text = string.Format(StringConfig.GetString("DialogLastDay"), value);
			}
		}
	}

	public bool ShowPriceLabel
	{
		set
		{
			m_priceLabel.SetActive(value);
		}
	}

	public int OldPrice
	{
		set
		{
			m_oldPrice.text = value.ToString();
		}
	}

	/// <summary>
	/// The VIP level a task asks for; level 1 uses the first region.
	/// </summary>
	public int vipLevelTask
	{
		set
		{
			if (value >= 1 && value <= m_levelRegions.Length)
			{
				m_icon.SetImageRegion(m_levelRegions[value - 1]);
			}
			else
			{
				m_icon.SetImageRegionToNull();
			}
		}
	}
}
