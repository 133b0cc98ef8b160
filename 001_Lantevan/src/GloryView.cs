using UnityEngine;

/// <summary>
/// Glory badge: every five glory levels share one badge, and the stars under it count the level
/// within that badge. Level 7 shows the second badge with two stars; 0 or less shows nothing.
/// </summary>
public class GloryView : BaseMonoBehaviour
{
	public const int StarsPerBadge = 5;

	[SerializeField]
	private Sprite m_badge;
	[SerializeField]
	private TextureRegion[] m_badgeRegions;
	[SerializeField]
	private Sprite[] m_stars;

	private int m_gloryID;

	public int gloryID
	{
		get
		{
			return m_gloryID;
		}
		set
		{
			m_gloryID = value;
			if (value <= 0 || m_badgeRegions.Length == 0)
			{
				m_badge.SetImageRegionToNull();
				ShowStars(0);
				return;
			}
			// Levels above the last badge stay on the last badge.
			int badge = Mathf.Min((value - 1) / StarsPerBadge, m_badgeRegions.Length - 1);
			m_badge.SetImageRegion(m_badgeRegions[badge]);
			ShowStars((value - 1) % StarsPerBadge + 1);
		}
	}

	/// <summary>
	/// Shows the player's own glory level; a change pops the badge so the player sees it.
	/// </summary>
	public void ApplyWithAnimation()
	{
		int old = m_gloryID;
		gloryID = UserProfile.GloryLevel;
		if (old == m_gloryID)
		{
			return;
		}
		Vector3 scale = transform.localScale;
		iTween.Stop(gameObject);
		transform.localScale = scale * 1.5f;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", scale, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
	}

	private void ShowStars(int count)
	{
		for (int i = 0; i < m_stars.Length; i++)
		{
			m_stars[i].gameObject.SetActive(i < count);
		}
	}
}
