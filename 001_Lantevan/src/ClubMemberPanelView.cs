/*
 * Builds and manages the scrolling list of club member rows. AddClubMemberItem creates a row from
 * a FriendInfo, wires its tap and press handlers, records it in clubMemberItems and adds it to the
 * list container. Removal goes through the container, whose removal callback destroys the row's
 * GameObject. UIBackgroundFitForList stretches the background, scroll bar and list height once, to
 * fill the camera height left after occupySizeY.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubMemberPanelView : MonoBehaviour
{
	public GameObject PrefabClubMemberItem;
	public UIPortraitListDefaultController clubMemberList;
	[SerializeField]
	private Sprite backgroundPic;
	public float occupySizeY;

	[SerializeField]
	private ScrollBarView scrollBar;

	/// <summary>
	/// The most recently pressed row. When the list starts scrolling, that row is sent NotifyUp so
	/// the press does not stay held during the drag.
	/// </summary>
	private ClubMemberItemView lastDowned = null;

	private bool adapted = false;
	private List<ClubMemberItemView> clubMemberItems = new List<ClubMemberItemView>();

	private float scale = 1f;

	private void Awake()
	{
		// Removing an item from the container destroys its GameObject, so Clear and both remove
		// methods also destroy the rows.
		clubMemberList.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
		clubMemberList.delegateOnMoveStart += (ev) =>
		{
			if (lastDowned != null)
			{
				lastDowned.touchableObject.NotifyUp(ev);
			}
		};
	}

	void OnContainerItemRemoved(UIContainerItem ci)
	{
		Destroy(ci.gameObject);
	}

	public void AddClubMemberItem(FriendInfo friendInfoArg)
	{
		// A local copy so that the click lambdas below capture this member's data.
		FriendInfo friendInfo = friendInfoArg;
		var clubMemberItem = (Instantiate(PrefabClubMemberItem) as GameObject).GetComponent<ClubMemberItemView>();
		clubMemberItem.transform.parent = transform;
		clubMemberItem.transform.localPosition = new Vector3(0f, 0f, 0f);

		clubMemberItem.GetAvatar.SetAvatarID((int)friendInfo.AvatarID, friendInfo.UserID, friendInfo.Custom);
		clubMemberItem.GetAvatar.picturl = friendInfo.picurl;
		clubMemberItem.GetGloryView.gloryID = friendInfo.glory_level;
		clubMemberItem.score = friendInfo.Name;
		clubMemberItem.Level = friendInfo.Level;
		clubMemberItem.FlagView.FlagName = friendInfo.country_code;
		clubMemberItem.clubMemberID = friendInfo.UserID;

		clubMemberItem.touchableObject.SetClickEvent(() =>
		                                             {
			// A tap on your own row opens your own profile. A club leader gets a menu with profile
			// on the left and kick on the right. Anyone else opens the player's profile directly.
			if (friendInfo.UserID == UserProfile.userID)
			{
				ProfileViewController.LoadMyProfileView(false);
				return;
			}

			if (ClubController.IsClubLeader)
			{
				ClubMenuItem clubMenuItem = DialogManager.LoadDialog<ClubMenuItem>();
				ClubMenuItem.ClubMenuItemSetting setting = new ClubMenuItem.ClubMenuItemSetting();
				// The menu sits 50 units right of the row and 1 unit nearer the camera.
				setting.ClubPosition = clubMemberItem.transform.position + new Vector3(50f, 0f, -1f);
				setting.LeftEvent = () =>
				{
					DialogManager.UnloadDialog<ClubMenuItem>();
					ProfileViewController.LoadPlayerProfileDialog(friendInfo.UserID, true);
				};
				setting.RightShowEvent = () =>
				{
					DialogManager.UnloadDialog<ClubMenuItem>();
					ClubController.KickMember(friendInfo.UserID);
				};
				clubMenuItem.Setup(setting);
				clubMenuItem.Show();
			}
			else
			{
				ProfileViewController.LoadPlayerProfileDialog(friendInfo.UserID, true);
			}

		});
		clubMemberItem.touchableObject.SetDownEvent(() =>
		                                            {
			lastDowned = clubMemberItem;
		});

		clubMemberItems.Add(clubMemberItem);

		// Reparents the row from this panel to the list and places it at z 9 before it is added to
		// the container.
		LayoutItemForAdd(clubMemberItem);
	}

	private void LayoutItemForAdd(ClubMemberItemView item)
	{
		item.transform.parent = clubMemberList.transform;
		item.transform.localPosition = new Vector3(0f, 0f, 9f);
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);

		clubMemberList.mContainer.AddItem(item);
	}

	public void Clear()
	{
		clubMemberItems.Clear();
		clubMemberList.mContainer.RemoveAll();
	}

	public void RemoveClubMemberItem(ClubMemberItemView item)
	{
		clubMemberItems.Remove(item);
		clubMemberList.mContainer.RemoveItem(item);
	}

	/// <summary>
	/// Matches by UserID and removes only the first matching row; if nothing matches, nothing
	/// happens.
	/// </summary>
	public void RemoveMemberItem(FriendInfo friendInfo)
	{
		for (int i = 0; i < clubMemberItems.Count; ++i)
		{
			if (clubMemberItems[i].clubMemberID == friendInfo.UserID)
			{
				RemoveClubMemberItem(clubMemberItems[i]);
				return;
			}
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
		UpdateChildrensTouchClipBounds();
		clubMemberList.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void UpdateChildrensTouchClipBounds()
	{
		clubMemberList.mContainer.UpdateChildrensTouchClipBounds();
	}

	public void UIBackgroundFitForList()
	{
		if (!adapted)
		{
			adapted = true;
			// Scale is the free screen height over the background height. For example,
			// orthographicSize 240 gives 480, minus occupySizeY 160 leaves 320, and a background
			// 400 high gives a scale of 0.8.
			scale = (Camera2D.Instance.camera.orthographicSize * 2f - occupySizeY) / backgroundPic.rectangle.size.y;
			Vector3 backgroundScale = backgroundPic.transform.localScale;
			backgroundPic.transform.localScale = new Vector3(backgroundScale.x, backgroundScale.y * scale, backgroundScale.z);
			
			if (scrollBar != null)
			{
				Vector3 scrollBarScale = scrollBar.transform.localScale;
				scrollBar.transform.localScale = new Vector3(scrollBarScale.x, scrollBarScale.y * scale, scrollBarScale.z);
			}

			Vector2 listSize = clubMemberList.rectangle.size;
			clubMemberList.rectangle.size = new Vector2(listSize.x, listSize.y * scale);
			// Layout runs after the list rectangle shrinks or grows, so rows are placed within the
			// new height.
			clubMemberList.mUIPortraitList.Layout();
		}
	}
}
