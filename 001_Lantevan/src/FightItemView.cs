using System;
using UnityEngine;

/// <summary>
/// Row of a challenge the player sent: the player's car and level, the opponent, and the time the
/// opponent has left to answer.
/// </summary>
public class FightItemView : UIContainerItem
{
	[SerializeField]
	private NativeTextSprite m_characterName;
	[SerializeField]
	private NativeTextSprite m_carLevel;
	[SerializeField]
	private Sprite m_carRankIcon;
	[SerializeField]
	private TextureRegion[] m_carRankRegions;
	[SerializeField]
	private Sprite m_carImage;
	[SerializeField]
	private NativeTextSprite m_enemyName;
	[SerializeField]
	private NativeTextSprite m_enemyLevel;
	[SerializeField]
	private SaleTimeCountView m_restTime;

	public string combatId;

	public string characterName
	{
		set { m_characterName.text = value; }
	}

	public int carLv
	{
		set { m_carLevel.text = value.ToString(); }
	}

	/// <summary>
	/// The car's tier; tier 0 uses the first region, and a tier with no region clears the icon.
	/// </summary>
	public int carRank
	{
		set
		{
			if (value >= 0 && value < m_carRankRegions.Length)
			{
				m_carRankIcon.SetImageRegion(m_carRankRegions[value]);
			}
			else
			{
				m_carRankIcon.SetImageRegionToNull();
			}
		}
	}

	/// <summary>
	/// Name of the car's picture in the garage bundle.
	/// </summary>
	public string carSprite
	{
		set { m_carImage.SetImageRegion(GarageAssetManager.LoadImage(value)); }
	}

	public string enemyName
	{
		set { m_enemyName.text = value; }
	}

	public int enemyLv
	{
		set { m_enemyLevel.text = value.ToString(); }
	}

	public void StartTimeCount(TimeSpan restTime, Action onTimeOut)
	{
		m_restTime.StartTimeCount(restTime, onTimeOut);
	}

	public override Vector2 vectorSize
	{
		get { return new Vector2(800f, 100f); }
	}
}
