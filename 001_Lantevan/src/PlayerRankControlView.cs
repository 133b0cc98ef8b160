/*
 * Fills the ranking list from RankingController events, but only for the tab currently selected. A
 * weekly update rebuilds the list as top rows, then, when neighbours exist, a divider and those
 * rows. An all-time update rebuilds it from one list. Tab clicks are reported to
 * RankingController, while SelectTab sets the highlight and the tab that later updates must match.
 * Items the container removes are destroyed through its removal callback. Awake and OnDestroy pair
 * every subscription.
 */
using System.Collections.Generic;
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// Player ranking page: tabs for friends (0), weekly (1) and all-time (2). The weekly list shows
/// the top players, then a divider and the players around the player's own place; the player's
/// own row is highlighted.
/// </summary>
public class PlayerRankControlView : MonoBehaviour
{
	public GameObject PrefabPlayerItem;
	public GameObject PrefabDivideItem;
	public UIPortraitListDefaultController playerList;

	[SerializeField]
	private Sprite[] m_tabs;
	[SerializeField]
	private TextureRegion m_tabOnRegion;
	[SerializeField]
	private TextureRegion m_tabOffRegion;

	private int m_selectedTab;

	void Awake()
	{
		for (int i = 0; i < m_tabs.Length; i++)
		{
			// Copies the loop index so that each click handler captures its own tab number rather
			// than the final value of i.
			int index = i;
			m_tabs[i].touchableObject.SetClickEvent(() =>
			{
				RankingController.SelectPlayerTab(index);
				AudioController.PlayTabClick();
			});
		}
		playerList.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
		RankingController.delegateOnPlayerRankWeekUpdate += OnWeekUpdate;
		RankingController.delegateOnPlayerRankTopUpdate += OnTopUpdate;
	}

	void OnDestroy()
	{
		playerList.mContainer.delegateOnChildRemoved -= OnContainerItemRemoved;
		RankingController.delegateOnPlayerRankWeekUpdate -= OnWeekUpdate;
		RankingController.delegateOnPlayerRankTopUpdate -= OnTopUpdate;
	}

	private void OnContainerItemRemoved(UIContainerItem item)
	{
		Destroy(item.gameObject);
	}

	public void SelectTab(int index)
	{
		m_selectedTab = index;
		for (int i = 0; i < m_tabs.Length; i++)
		{
			m_tabs[i].SetImageRegion(i == index ? m_tabOnRegion : m_tabOffRegion);
		}
		// The friends tab only empties the list here, because neither update handler in this view
		// fills tab 0.
		if (index == 0)
		{
			playerList.mContainer.RemoveAll();
		}
	}

	private void OnWeekUpdate(List<UserRankBean> top, List<UserRankBean> neighbours)
	{
		// An update for a tab that is not on show is dropped, so a late answer cannot overwrite
		// another tab's list.
		if (m_selectedTab != 1)
		{
			return;
		}
		playerList.mContainer.RemoveAll();
		AddRows(top);
		if (neighbours != null && neighbours.Count > 0)
		{
			// The divider goes through the same Layout as the player rows, so it takes its place
			// in the container between the two lists.
			UIContainerItem divider = ((GameObject)Instantiate(PrefabDivideItem)).GetComponent<PlayerRankDivideItem>();
			Layout(divider);
			AddRows(neighbours);
		}
		UpdateChildrensTouchClipBounds();
	}

	private void OnTopUpdate(List<UserRankBean> top)
	{
		if (m_selectedTab != 2)
		{
			return;
		}
		playerList.mContainer.RemoveAll();
		AddRows(top);
		UpdateChildrensTouchClipBounds();
	}

	private void AddRows(List<UserRankBean> rows)
	{
		for (int i = 0; i < rows.Count; i++)
		{
			FriendInfo player = rows[i].userSortBean;
			RankingPlayerItem item = ((GameObject)Instantiate(PrefabPlayerItem)).GetComponent<RankingPlayerItem>();
			item.rank = rows[i].rank;
			item.totalPlay = rows[i].total;
			item.userName = player.Name;
			item.gloryView.gloryID = player.glory_level;
			item.flagView.FlagName = player.country_code;
			item.avatarView.SetAvatarID((int)player.AvatarID, player.UserID, player.Custom);
			// Highlights the player's own row, matched by user id.
			item.isHighLight = player.UserID == UserProfile.userID;
			Layout(item);
		}
	}

	private void Layout(UIContainerItem item)
	{
		item.transform.parent = playerList.transform;
		item.transform.localPosition = new Vector3(0f, 0f, 9f);
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		playerList.mContainer.AddItem(item);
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
		playerList.mContainer.UpdateChildrensTouchClipBounds();
	}
}
