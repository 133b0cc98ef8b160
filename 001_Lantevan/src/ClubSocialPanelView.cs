/*
 * Builds the club panel. Awake wires three tabs and fills the base-info panel from
 * ClubController's guild data. It also subscribes to member add, member remove and claim-update
 * events, and OnDestroy removes those subscriptions. Start selects the first tab and fills the
 * member and applicant lists. Show and Hide slide the panel with iTween and fade the backdrop. The
 * social container slides separately and is deactivated only after its hide tween finishes.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubSocialPanelView : MonoBehaviour {

	public ClubBaseInfoPanelView clubBaseInfoPanel;
	public ClubChatPanelView clubChatPanel;
	public ClubApplicationPanelView clubApplicationPanel;
	public ClubMemberPanelView clubMemberPanel;

	public ClubEditorPanelView clubEditorPanel;

	[SerializeField]
	private Sprite tabMask;
	
	[SerializeField]
	private Sprite[] tab;
	[SerializeField]
	private TextureRegion[] tabIcon;
	[SerializeField]
	private TextureRegion[] tabLabel;

	[SerializeField]
	private GameObject socialContainer;

	private void Awake()
	{
		for(int i=0; i<3; i++)
		{
			// Each closure captures its own copy of the index. Without the copy, every tab would
			// see the loop's final value of 3.
			int index = i;
			tab[i].touchableObject.SetClickEvent(()=>{
				SelectTab(index);
				AudioController.PlayTabClick();
			});
		}

		tabMask.touchableObject.SetDownEvent(()=>{
			return true;
		});

		transform.localPosition = new Vector3(0, -35, -10);
		
		clubBaseInfoPanel.SetClubLeaderEditEvent(()=>{
			GaragePageController.ToPage(GaragePageController.PageType.ClubEditor);
		});
		
		GuildInfo info = ClubController.ClubInfo.UserGuildData;
		
		// For non-leaders this hides tab 2, the applications tab.
		this.IsClubLeader = ClubController.IsClubLeader;
		
		clubBaseInfoPanel.clubName = info.Name;
		clubBaseInfoPanel.setClubMember(ClubController.MemberCount,info.MaxCount);
		clubBaseInfoPanel.ClubLv = ClubController.ClubInfo.UserGuildData.Level;
		clubBaseInfoPanel.clubRankingIndex = ClubController.ClubInfo.UserGuildData.changeGuildRank;
		clubBaseInfoPanel.clubID = ClubController.ClubInfo.UserGuildData.GuildID.ToString();
		clubBaseInfoPanel.rank = ClubController.ClubInfo.UserGuildData.Rank;
		clubBaseInfoPanel.clubDesc = ClubController.ClubInfo.UserGuildData.Describe;
		clubBaseInfoPanel.nationID = ClubController.ClubInfo.UserGuildData.nationId;
		
		clubApplicationPanel.NotifyApplicationCountEvent = ClubController.NotifyApplicationCount;
		
		// Removal in OnDestroy works with new delegate instances because C# delegates compare by
		// target and method.
		ClubController.delegateOnMemberAdd += new System.Action<FriendInfo>(OnMemberAdd);
		ClubController.delegateOnClaimUpdate += new System.Action<string>(OnClaimUpdate);
		ClubController.delegateOnMemberRemove += new System.Action<FriendInfo>(OnMemberRemove);
	}

	private void OnDestroy(){
		ClubController.delegateOnMemberAdd -= new System.Action<FriendInfo>(OnMemberAdd);
		ClubController.delegateOnClaimUpdate -= new System.Action<string>(OnClaimUpdate);
		ClubController.delegateOnMemberRemove -= new System.Action<FriendInfo>(OnMemberRemove);
	}

	private void Start () {
		// Tab 0, the base-info panel, is shown first. The lists are filled only after their
		// backgrounds have been fitted.
		SelectTab(0);
		
		clubBaseInfoPanel.UIBackgroundFit();
		clubMemberPanel.UIBackgroundFitForList();

		List<FriendInfo> clubMembers = ClubController.ClubInfo.UserClubMembers;
		for(int i=0; i<clubMembers.Count; ++i)
		clubMemberPanel.AddClubMemberItem(clubMembers[i]);

		clubApplicationPanel.UIBackgroundFitForList();
		
		List<FriendInfo> applicants = ClubController.ClubInfo.Applicants;
		for(int i=0; i<applicants.Count; ++i)
			clubApplicationPanel.AddClubRequest(applicants[i]);
	}
	
	private void OnMemberAdd(FriendInfo friend)
	{
		
		clubMemberPanel.AddClubMemberItem(friend);

	}
	
	private void OnMemberRemove(FriendInfo friend)
	{
		clubMemberPanel.RemoveMemberItem(friend);
	}
	
	private void OnClaimUpdate(string claim)
	{
		clubBaseInfoPanel.clubDesc = claim;
		clubBaseInfoPanel.nationID = ClubController.ClubInfo.UserGuildData.nationId;
	}

	private void SelectTab(int index)
	{
		// The mask takes the selected tab's label and icon, and sits at that tab's y plus 1. For
		// example, a tab at y 100 puts the mask at (-3, 101, -1), in front of the tab.
		tabMask.SetImageRegion(tabLabel[index]);
		tabMask.transform.Find("Icon").GetComponent<Sprite>().SetImageRegion(tabIcon[index]);
		
		tabMask.transform.localPosition = new Vector3(-3, tab[index].transform.localPosition.y-2 + 3, -1);
		
		// Each index shows exactly one of the three panels; any other index hides all three.
		if (index == 0)
			clubBaseInfoPanel.Show();
		else
			clubBaseInfoPanel.Hide();
		
		if (index == 1)
			clubMemberPanel.Show();
		else
			clubMemberPanel.Hide();
		
		if (index == 2)
			clubApplicationPanel.Show();
		else
			clubApplicationPanel.Hide();
	}
	
	public bool IsClubLeader{
		set{
			clubBaseInfoPanel.isLeader = value;
			tab[2].gameObject.SetActive(value);
		}
	}

	public void ShowSocialPanels()
	{
		socialContainer.SetActive(true);
		
		// Slides the container to x -249 over 0.5 s. Hiding it sends it to x -600 in 0.25 s.
		iTween.MoveTo(socialContainer, iTween.Hash("islocal", true, "position", new Vector3(-249, 0, 0), "time", 0.5f, "EaseType", iTween.EaseType.easeOutExpo));
		
		clubChatPanel.Show();

		clubBaseInfoPanel.nationID = ClubController.ClubInfo.UserGuildData.nationId;
	}
	
	public void HideSocialPanels()
	{
		// OnHideComplete deactivates the container only after this tween finishes, so the
		// slide-out stays visible.
		iTween.MoveTo(socialContainer, iTween.Hash("islocal", true, "position", new Vector3(-600, 0, 0), "time", 0.25f, 
			"EaseType", iTween.EaseType.easeOutExpo, "oncomplete", "OnHideComplete", "oncompletetarget", gameObject));
		
		clubChatPanel.Hide();
	}
	
	public void ShowEditorPanel()
	{
		clubEditorPanel.Show();
	}
	
	public void HideEditorPanel()
	{
		clubEditorPanel.Hide();
	}
	
	private void OnHideComplete()
	{
		socialContainer.gameObject.SetActive(false);
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		// The panel starts at y 854 and moves to y -35, the rest position also set in Awake.
		// OnShowEnd then refreshes the touch clip bounds once the lists are at their final place.
		transform.localPosition = new Vector3(0,854,-10);
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, -35, -10), "time", 0.5f, 
			"easetype", iTween.EaseType.linear, "oncomplete", "OnShowEnd"));
		
		BlackFade.FadeTo(0.5f, 0.8f);
		
		
		clubChatPanel.ToProgressEnd();
	}
	
	private void OnShowEnd()
	{
		clubChatPanel.UpdateChildrensTouchClipBounds();
		clubApplicationPanel.UpdateChildrensTouchClipBounds();
		clubMemberPanel.UpdateChildrensTouchClipBounds();
	}
	
	public void Hide()
	{
		BlackFade.FadeTo(0.5f, 0.0f);
		
		// Stopping the tween before deactivation also prevents a pending OnShowEnd from running.
		iTween.Stop(gameObject);
		
		gameObject.SetActive(false);
	}
}
