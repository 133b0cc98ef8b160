/*
 * Shows a scrollable list of random users, packing each user's item view into RandomThreeAssembly
 * rows that sit in the list's container. Awake fills the list from the users SocialController
 * already holds and creates a network circle that starts hidden. Refresh shows that circle, asks
 * SocialController for a new batch, and on reply clears every row and rebuilds them. randomItems
 * tracks the item views so IsEmpty can answer without walking the rows. Rows removed from the
 * container are destroyed through the child-removed hook, which OnDestroy unhooks.
 */
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class RandomPanelView : MonoBehaviour
{
	private NetworkCircle networkCircle;

	private List<RandomItemView> randomItems = new List<RandomItemView>();
	public GameObject PrefabNetworkCircle;
	public GameObject PrefabRandomItem;
	public UIPortraitListDefaultController randomList;
	public ScrollBarView scrollBar;

	private void Awake()
	{
		randomList.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
		// When a drag starts, NotifyTouchUp is broadcast into every row so the controls inside can
		// treat their press as released.
		randomList.delegateOnMoveStart += delegate(TouchWrapper wrapper)
		{
			for (int i = 0; i < randomList.mContainer.itemCount; i++)
			{
				randomList.mContainer[i].BroadcastMessage("NotifyTouchUp", wrapper);
			}
		};
		IEnumerator<FriendInfo> randomUsersIterator = SocialController.GetRandomUsersIterator();
		while (randomUsersIterator.MoveNext())
		{
			AddUserItem(randomUsersIterator.Current);
		}
		// Created after the initial items and offset on z from the panel; it is hidden right away
		// because Refresh reads its active state.
		networkCircle = ((GameObject)Object.Instantiate(PrefabNetworkCircle)).GetComponent<NetworkCircle>();
		networkCircle.transform.parent = base.transform;
		networkCircle.transform.localPosition = new Vector3(0f, 0f, -10f);
		HideNetworkCircle();
	}

	private void OnDestroy()
	{
		randomList.mContainer.delegateOnChildRemoved -= OnContainerItemRemoved;
	}

	public void ShowNetworkCircle()
	{
		networkCircle.Show();
	}

	public void HideNetworkCircle()
	{
		networkCircle.Hide();
	}

	public void Refresh()
	{
		// The circle's active state doubles as the in-flight flag, so a Refresh while a request is
		// pending does nothing.
		if (!networkCircle.gameObject.activeSelf)
		{
			ShowNetworkCircle();
			SocialController.RequestRandomUser(delegate(List<FriendInfo> userList)
			{
				// Unity's overloaded == makes this true once the panel is destroyed, so a late
				// reply does not touch destroyed objects and the circle is left alone.
				if (!(this == null))
				{
					RemoveRandomItems();
					foreach (FriendInfo user in userList)
					{
						AddUserItem(user);
					}
					HideNetworkCircle();
				}
			});
		}
	}

	private void OnContainerItemRemoved(UIContainerItem item)
	{
		Object.Destroy(item.gameObject);
	}

	public bool IsEmpty
	{
		get
		{
			return randomItems.Count == 0;
		}
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
		randomList.mContainer.UpdateChildrensTouchClipBounds();
		// A refresh is started only when SocialController reports no random-user request already
		// running.
		if (!SocialController.IsRequestRandomUser)
		{
			Refresh();
		}
		randomList.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	private void AddUserItem(FriendInfo user)
	{
		// Local copy captured by the button closures below, so each item's handlers act on its own
		// user.
		FriendInfo data = user;
		RandomItemView component = ((GameObject)Object.Instantiate(PrefabRandomItem)).GetComponent<RandomItemView>();
		component.transform.parent = base.transform;
		component.transform.localPosition = new Vector3(0f, 0f, 0f);
		component.NameView.SetName(data.Name, data.UserID);
		component.Position = data.Position;
		component.GloryLevel = data.Score;
		component.Avatar.SetAvatarID((int)data.AvatarID, data.UserID, data.Custom);
		component.Avatar.playerName = data.PlayerName;
		component.OnlineStatus = data.OnlineStatus;
		component.SetAddEvent(delegate
		{
			AudioController.PlayButtonClick();
			SocialController.RequestAddFriend(data.UserID);
		});
		component.SetHomeEvent(delegate
		{
			AudioController.PlayButtonClick();
			SceneController.ToOtherGarage(data.UserID);
		});
		RandomItemView randomItemView = component;
		// The fight button gets an empty handler, so pressing it does nothing.
		randomItemView.SetFightEvent(delegate
		{
		});
		LayoutItemForAdd(component);
	}

	private UIContainerItem LastContainerItem
	{
		get
		{
			if (randomList.mContainer.itemCount == 0)
			{
				return null;
			}
			return randomList.mContainer[randomList.mContainer.itemCount - 1];
		}
	}

	private void RemoveRandomItems()
	{
		randomItems.Clear();
		// randomItems is emptied even when the list reference is gone; the rows are removed only
		// when it is set.
		if (randomList != null)
		{
			randomList.mContainer.RemoveAll();
		}
	}

	private void LayoutItemForAdd(RandomItemView item)
	{
		randomItems.Add(item);
		// The cast gives null when the container is empty or its last item is not a row, and both
		// cases start a new row; a full last row also starts one, so items fill rows in order.
		RandomThreeAssembly randomThreeAssembly = LastContainerItem as RandomThreeAssembly;
		if (randomThreeAssembly == null)
		{
			randomThreeAssembly = AddNewAssembly();
		}
		if (randomThreeAssembly.IsFull)
		{
			randomThreeAssembly = AddNewAssembly();
		}
		randomThreeAssembly.Add(item);
	}

	public RandomThreeAssembly AddNewAssembly()
	{
		// Rows are built in code rather than from a prefab, parented under the list and pushed to
		// z 10 before being registered with the container.
		RandomThreeAssembly randomThreeAssembly = new GameObject("RandomThreeAssembly").AddComponent<RandomThreeAssembly>();
		randomThreeAssembly.transform.parent = randomList.transform;
		randomThreeAssembly.transform.localPosition = new Vector3(0f, 0f, 10f);
		randomList.mContainer.AddItem(randomThreeAssembly);
		return randomThreeAssembly;
	}
}
