/*
 * Fills a scrolling list with guild rows and divider rows. It tracks the last selected row so that
 * only one is marked selected. When scrolling starts it sends NotifyTouchUp to every row, so a
 * pressed row releases its touch. Rows are destroyed when the container reports their removal.
 */
using UnityEngine;

public class GuildRankingPanelView : MonoBehaviour
{
	public GameObject				PrefabGuildRankingItem;
	
	public GameObject				PrefabGuildRaningDividItem;
	
	public UIPortraitListDefaultController 		guildRankingList;
	
	public ScrollBarView			scrollBar;
	
	private GuildRankingItemView	lastSelectedView;
	
	void Awake()
	{
		// This handler is removed again in OnDestroy.
		guildRankingList.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
		
		guildRankingList.delegateOnMoveStart += (touch) => {
			for (int i = 0; i < guildRankingList.mContainer.itemCount; i++)
			{
				guildRankingList.mContainer[i].BroadcastMessage("NotifyTouchUp", touch, SendMessageOptions.DontRequireReceiver);
			}
		};
	}

	void OnDestroy()
	{
		guildRankingList.mContainer.delegateOnChildRemoved -= OnContainerItemRemoved;
	}
	
	private void OnContainerItemRemoved(UIContainerItem item)
	{
		Object.Destroy(item.gameObject);
	}
	
	/// <summary>
	/// Returns the last selected row's ClubID, or 0 when none is selected.
	/// </summary>
	public int lastScrollRank
	{
		get
		{
			if (lastSelectedView == null)
				return 0;
			
			return lastSelectedView.ClubID;
		}
	}

	private void OnItemSelected(GuildRankingItemView item)
	{
		// The previous row is unmarked. The new row gets SelectedAgain, because Selected would
		// raise the event and call back into this handler.
		if (lastSelectedView != null)
		{
			lastSelectedView.UnSelected();
		}
		
		lastSelectedView = item;
		lastSelectedView.SelectedAgain();
	}
	
	public void AddGuildRankingItem(Lantevan.Jallabex.Protocol.RaceBasic.GuildInfo info)
	{
		// Captured by the click closure so the row's info dialog opens for this guild.
		Lantevan.Jallabex.Protocol.RaceBasic.GuildInfo localItem = info;
		
		GuildRankingItemView itemView = ((GameObject)Instantiate(PrefabGuildRankingItem)).GetComponent<GuildRankingItemView>();
		
		itemView.transform.parent = this.transform;
		itemView.transform.localPosition = new Vector3(0, 0, 0);
		
		itemView.delegateOnItemSelected += OnItemSelected;
		
		itemView.SetClickEvent(()=>{
			AudioController.PlayButtonClick();
			
			DialogManager.LoadClubInfoDialog(localItem);
		});
		
		itemView.rank = (int)info.Rank;
		
		itemView.changeRank = info.changeGuildRank;
		
		itemView.pilotIcon = null;
		
		itemView.clubName = info.Name;
		
		itemView.memberMax = info.MaxCount;
		
		itemView.memberCurrent = (int)info.Count;
		
		itemView.ClubID = (int)info.GuildID;
		
		itemView.nationID = info.nationId;
		
		
		itemView.rankCup = (int)info.guildTotalTrophy;
		
		// Selecting the player's own guild here raises the event, so that row becomes
		// lastSelectedView.
		if (ClubController.IsJoinedClub && info.GuildID == ClubController.ClubInfo.UserGuildData.GuildID)
		{
			itemView.Selected();
		}
		
		LayoutItemForAdd(itemView);
	}

	public void AddNullItem()
	{
		PlayerRankDivideItem itemView = ((GameObject)Instantiate(PrefabGuildRaningDividItem)).GetComponent<PlayerRankDivideItem>();
		
		itemView.transform.parent = this.guildRankingList.transform;
		// Dividers sit at x 0 and guild rows at x -30, both at z 9 under the list.
		itemView.transform.localPosition = new Vector3(0, 0, 9);
		
		itemView.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		
		guildRankingList.mContainer.AddItem(itemView);
	}
	
	public void RemoveGuildRankingItems()
	{
		guildRankingList.mContainer.RemoveAll();
	}
	
	private void LayoutItemForAdd(GuildRankingItemView item)
	{
		item.transform.parent = this.guildRankingList.transform;
		item.transform.localPosition = new Vector3(-30, 0, 9);
		
		// The shader is set on the whole row hierarchy before it enters the container.
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		
		guildRankingList.mContainer.AddItem(item);
	}
}
