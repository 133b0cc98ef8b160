using System;
using UnityEngine;

/// <summary>
/// Row of a challenge the player must defend: who challenged, with which car, and the accept and
/// give-up buttons.
/// </summary>
public class DefenseItemView : UIContainerItem
{
	[SerializeField]
	private NativeTextSprite m_characterName;
	[SerializeField]
	private Sprite m_carRankIcon;
	[SerializeField]
	private TextureRegion[] m_carRankRegions;
	[SerializeField]
	private Sprite m_carImage;
	[SerializeField]
	private CommonButton m_acceptButton;
	[SerializeField]
	private CommonButton m_giveUpButton;

	public string combatId;

	public string characterName
	{
		set { m_characterName.text = value; }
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

	public void SetAcceptEvent(Action onAccept)
	{
		m_acceptButton.touchableObject.SetClickEvent(onAccept);
	}

	public void SetGiveUpEvent(Action onGiveUp)
	{
		m_giveUpButton.touchableObject.SetClickEvent(onGiveUp);
	}

	public override Vector2 vectorSize
	{
		get { return new Vector2(800f, 100f); }
	}
}
