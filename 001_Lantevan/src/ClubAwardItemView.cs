using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// Row of the weekly club award: the club's place, logo, flag and score, its leader, and the award
/// for that place.
/// </summary>
public class ClubAwardItemView : BaseMonoBehaviour
{
	[SerializeField]
	private NativeTextSprite m_rank;
	[SerializeField]
	private AwardView m_award;
	[SerializeField]
	private ClubLogoView m_clubLogo;
	[SerializeField]
	private ClubLogoView m_clubFlag;
	[SerializeField]
	private NativeTextSprite m_clubScore;
	[SerializeField]
	private NativeTextSprite m_memberName;
	[SerializeField]
	private NativeTextSprite m_memberLevel;

	public int rank
	{
		set { m_rank.text = value.ToString(); }
	}

	public int award
	{
		set { m_award.Value = value; }
	}

	public AwardType awardType
	{
		set { m_award.Type = value; }
	}

	public int ClubID
	{
		set { m_clubLogo.LogoID = value; }
	}

	public int ClubFlag
	{
		set { m_clubFlag.LogoID = value; }
	}

	public int ClubScore
	{
		set { m_clubScore.text = value.ToString(); }
	}

	public void SetClubMember(string name, int level)
	{
		m_memberName.SetTextWithLimitWidth(name, 200f);
		m_memberLevel.text = level.ToString();
	}
}
