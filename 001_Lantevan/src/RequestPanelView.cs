/*
 * Lists pending friend requests, one item view per request placed directly in the list's
 * container. Awake subscribes to SocialController's pending-added and pending-removed events and
 * loads the requests it already holds. Show fetches the request list once if it has not been
 * received, and Refresh then rebuilds every view from that reply. requestItems keeps the views
 * newest first and is what RemoveItem searches by user id. The accept and refuse buttons only call
 * SocialController; views leave the list through OnFriendPendingRemoved, not through the buttons.
 */
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class RequestPanelView : MonoBehaviour
{
	public GameObject PrefabRequestItem;
	public UIPortraitListDefaultController requestList;
	public ScrollBarView scrollBar;

	private List<RequestItemView> requestItems = new List<RequestItemView>();

	private void Awake()
	{
		requestList.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
		requestList.delegateOnMoveStart += delegate(TouchWrapper wrapper)
		{
			for (int i = 0; i < requestList.mContainer.itemCount; i++)
			{
				requestList.mContainer[i].BroadcastMessage("NotifyTouchUp", wrapper);
			}
		};
		// These static events outlive the panel, which is why OnDestroy removes both handlers.
		SocialController.delegateOnFriendPending += OnFriendRequest;
		SocialController.delegateOnFriendPendingRemoved += OnFriendPendingRemoved;
		IEnumerator<FriendInfo> requestIterator = SocialController.GetRequestIterator();
		while (requestIterator.MoveNext())
		{
			AddRequestItem(requestIterator.Current);
		}
	}

	private void OnDestroy()
	{
		SocialController.delegateOnFriendPending -= OnFriendRequest;
		SocialController.delegateOnFriendPendingRemoved -= OnFriendPendingRemoved;
	}

	private void OnFriendRequest(FriendInfo request)
	{
		AddRequestItem(request);
		// The unread count is synced only while the panel is visible; Show syncs it when the panel
		// opens.
		if (base.gameObject.activeInHierarchy)
		{
			UnreadMessageController.SyncFriendRequest();
		}
	}

	private void OnFriendPendingRemoved(FriendInfo request)
	{
		RemoveItem(request);
	}

	private void OnContainerItemRemoved(UIContainerItem request)
	{
		Object.Destroy(request.gameObject);
	}

	public void Refresh(List<FriendInfo> requests)
	{
		StartCoroutine(GenerateItems(requests));
	}

	private IEnumerator GenerateItems(List<FriendInfo> requests)
	{
		// Clear runs first so a repeated reply replaces the views instead of adding to them; every
		// item is built in the same frame before the single yield.
		Clear();
		foreach (FriendInfo request in requests)
		{
			AddRequestItem(request);
		}
		yield return null;
	}

	private void Clear()
	{
		requestList.mContainer.RemoveAll();
		requestItems.Clear();
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
		requestList.mContainer.UpdateChildrensTouchClipBounds();
		// The full list is fetched only once; later changes arrive through the pending events
		// subscribed in Awake.
		if (!SocialController.IsReceivedRequestList)
		{
			SocialController.RequestPendingFriends(delegate(List<FriendInfo> requests)
			{
				Refresh(requests);
			});
		}
		UnreadMessageController.SyncFriendRequest();
		requestList.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		// Touch clip bounds are updated at once and again half a second later, after the list has
		// had time to settle.
		StartCoroutine(RountineOnShow());
	}

	private IEnumerator RountineOnShow()
	{
		yield return new WaitForSeconds(0.5f);
		requestList.mContainer.UpdateChildrensTouchClipBounds();
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	private void AddRequestItem(FriendInfo data)
	{
		FriendInfo requestData = data;
		RequestItemView component = ((GameObject)Object.Instantiate(PrefabRequestItem)).GetComponent<RequestItemView>();
		component.transform.parent = base.transform;
		component.transform.localPosition = new Vector3(0f, 0f, 0f);
		component.Initilize(requestData.UserID);
		component.nameView.needToClip = false;
		component.nameView.SetName(requestData.Name, requestData.UserID);
		component.Position = requestData.Position;
		component.glory = requestData.Score;
		// IsUnknow is true for any CarID of zero or more.
		component.IsUnknow = requestData.CarID >= 0;
		component.CarID = requestData.CarID;
		component.IsCarMax = requestData.IsMaxLevel;
		component.avatarView.SetAvatarID((int)requestData.AvatarID, requestData.UserID, requestData.Custom);
		component.avatarView.playerName = requestData.PlayerName;
		component.OnlineStatus = requestData.OnlineStatus;
		component.SetAcceptEvent(delegate
		{
			SocialController.AcceptFriendPending(requestData);
		});
		component.SetRefuseEvent(delegate
		{
			SocialController.DeclineFriendPending(requestData);
		});
		// Inserting at index 0 keeps requestItems newest first, while the container appends each
		// view at its end.
		requestItems.Insert(0, component);
		LayoutItemForAdd(component);
	}

	private void RemoveItem(FriendInfo item)
	{
		// Compares each view's itemIndex with the user id and removes only the first match, so a
		// second view for the same user stays in the list.
		for (int i = 0; i < requestItems.Count; i++)
		{
			if (requestItems[i].itemIndex == item.UserID)
			{
				RemoveRequestItem(requestItems[i]);
				break;
			}
		}
	}

	private void RemoveRequestItem(RequestItemView item)
	{
		requestItems.Remove(item);
		requestList.mContainer.RemoveItem(item);
		if (base.gameObject.activeInHierarchy)
		{
			UnreadMessageController.SyncFriendRequest();
		}
	}

	private void LayoutItemForAdd(RequestItemView item)
	{
		item.transform.parent = requestList.transform;
		// Reparented from the panel to the list and placed at z 9 before the shader swap and
		// container registration.
		item.transform.localPosition = new Vector3(0f, 0f, 9f);
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		requestList.mContainer.AddItem(item);
	}
}
