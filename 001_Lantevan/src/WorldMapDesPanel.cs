using System;
using UnityEngine;

/// <summary>
/// Detail panel of the chosen league tier on the world map: the league's title, description and
/// fuel cost, the economy and glory awards, the tier's status, its limits, the time left and, for
/// the daily ladder, the player's rank.
/// </summary>
public class WorldMapDesPanel : BaseMonoBehaviour
{
	[SerializeField]
	private RacingInfoAwardView m_economyAward;
	[SerializeField]
	private RacingInfoAwardView m_gloryAward;
	[SerializeField]
	private Sprite m_statusIcon;
	/// <summary>
	/// One region per RacingInfoTabView.Status, in its order.
	/// </summary>
	[SerializeField]
	private TextureRegion[] m_statusRegions;
	[SerializeField]
	private GameObject m_firstDetail;
	[SerializeField]
	private GameObject m_secondDetail;
	[SerializeField]
	private GameObject m_halfMileDetail;
	[SerializeField]
	private SaleTimeCountView m_timeCount;
	[SerializeField]
	private GameObject m_rankInfo;
	[SerializeField]
	private NativeTextSprite m_rank;
	[SerializeField]
	private NativeTextSprite m_rankScore;
	[SerializeField]
	private NativeTextSprite m_title;
	[SerializeField]
	private NativeTextSprite m_description;
	[SerializeField]
	private NativeTextSprite m_fuelCost;

	public RacingInfoAwardView economyAward
	{
		get { return m_economyAward; }
	}

	public RacingInfoAwardView gloryAward
	{
		get { return m_gloryAward; }
	}

	public string title
	{
		set { m_title.text = value; }
	}

	public string description
	{
		set { m_description.text = value; }
	}

	/// <summary>Fuel one race of the league takes.</summary>
	public int fuelCost
	{
		set { m_fuelCost.text = value.ToString(); }
	}

	public RacingInfoTabView.Status status
	{
		set
		{
			int index = (int)value;
			if (index < m_statusRegions.Length)
			{
				m_statusIcon.SetImageRegion(m_statusRegions[index]);
			}
			else
			{
				m_statusIcon.SetImageRegionToNull();
			}
		}
	}

	/// <summary>
	/// Each limit's icon shows when it applies to the tier.
	/// </summary>
	public void SetDetails(bool showFirstDetail, bool showSecondDetail, bool isHalfMile)
	{
		m_firstDetail.SetActive(showFirstDetail);
		m_secondDetail.SetActive(showSecondDetail);
		m_halfMileDetail.SetActive(isHalfMile);
	}

	public void StartTimeCount(TimeSpan leftTime, Action onTimeOut)
	{
		m_timeCount.StartTimeCount(leftTime, onTimeOut);
	}

	public bool showRankInfo
	{
		set { m_rankInfo.SetActive(value); }
	}

	public void SetRankInfo(int rank, int score)
	{
		m_rank.text = rank.ToString();
		m_rankScore.text = score.ToString();
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
