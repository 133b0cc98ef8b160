using System.Collections.Generic;
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// Club ranking page: the weekly (tab 0) and all-time (tab 1) tabs over one club list. The list
/// shows the top clubs, then a divider and the clubs around the player's own when the server sends
/// them.
/// </summary>
public class ClubRankControlView : MonoBehaviour
{
	[SerializeField]
	private Sprite[] m_tabs;
	[SerializeField]
	private TextureRegion m_tabOnRegion;
	[SerializeField]
	private TextureRegion m_tabOffRegion;
	[SerializeField]
	private GuildRankingPanelView m_clubList;

	private int m_selectedTab;

	void Awake()
	{
		for (int i = 0; i < m_tabs.Length; i++)
		{
			// Copied so each handler keeps its own tab index.
			int index = i;
			m_tabs[i].touchableObject.SetClickEvent(() =>
			{
				RankingController.SelectClubTab(index);
				AudioController.PlayTabClick();
			});
		}
		RankingController.delegateOnClubRankWeekUpdate += OnWeekUpdate;
		RankingController.delegateOnClubRankTotalUpdate += OnTotalUpdate;
	}

	void OnDestroy()
	{
		RankingController.delegateOnClubRankWeekUpdate -= OnWeekUpdate;
		RankingController.delegateOnClubRankTotalUpdate -= OnTotalUpdate;
	}

	public void SelectTab(int index)
	{
		m_selectedTab = index;
		for (int i = 0; i < m_tabs.Length; i++)
		{
			m_tabs[i].SetImageRegion(i == index ? m_tabOnRegion : m_tabOffRegion);
		}
	}

	// An answer for the tab not shown is dropped; selecting its tab asks again.
	private void OnWeekUpdate(List<GuildInfo> top, List<GuildInfo> neighbours)
	{
		if (m_selectedTab == 0)
		{
			Fill(top, neighbours);
		}
	}

	private void OnTotalUpdate(List<GuildInfo> top, List<GuildInfo> neighbours)
	{
		if (m_selectedTab == 1)
		{
			Fill(top, neighbours);
		}
	}

	private void Fill(List<GuildInfo> top, List<GuildInfo> neighbours)
	{
		m_clubList.RemoveGuildRankingItems();
		for (int i = 0; i < top.Count; i++)
		{
			m_clubList.AddGuildRankingItem(top[i]);
		}
		if (neighbours != null && neighbours.Count > 0)
		{
			m_clubList.AddNullItem();
			for (int i = 0; i < neighbours.Count; i++)
			{
				m_clubList.AddGuildRankingItem(neighbours[i]);
			}
		}
		UpdateChildrensTouchClipBounds();
	}

	public void Show()
	{
		gameObject.SetActive(true);
		UpdateChildrensTouchClipBounds();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void UpdateChildrensTouchClipBounds()
	{
		m_clubList.guildRankingList.mContainer.UpdateChildrensTouchClipBounds();
	}
}
