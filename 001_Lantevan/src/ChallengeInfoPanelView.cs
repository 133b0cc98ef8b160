/*
 * Hosts a horizontal list of challenge cells built from protocol beans. Awake makes the container
 * destroy each child it removes, and makes a drag start broadcast NotifyTouchUp to every cell so a
 * held button is released. AddChallengeInfoItem fills a new cell's status, countdown, avatar and
 * name, then places it in the list container. Clear empties the local list and the container, and
 * the removal callback destroys the cells.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol;

public class ChallengeInfoPanelView : MonoBehaviour
{
	public GameObject PrefabChallengeInfoItem;
	public UILandscapeListDefalutController challengeInfoList;
	
	/// <summary>
	/// The cells in the order they were added; Clear empties it along with the container.
	/// </summary>
	List<ChallengeInfoItemView> _challengeInfoItems = new List<ChallengeInfoItemView>();

	private void Awake ()
	{
		challengeInfoList.container.delegateOnChildRemoved += OnContainerItemRemoved;
		challengeInfoList.delegateOnMoveStart += (TouchWrapper touch)=>{
			for(int i = 0; i < challengeInfoList.container.itemCount; i++) {
				challengeInfoList.container[i].BroadcastMessage("NotifyTouchUp", touch);
			}
		};
	}
	
	private void OnContainerItemRemoved(UIContainerItem element)
	{
		Destroy(element.gameObject);
	}
	
	public void Show()
	{
		// Touch clip bounds are refreshed only when the panel goes from inactive to active.
		if (!this.gameObject.activeSelf)
		{
			this.gameObject.SetActive(true);
			this.challengeInfoList.container.UpdateChildrensTouchClipBounds();
		}
	}	

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}
	
	public ChallengeInfoItemView AddChallengeInfoItem(Lantevan.Jallabex.Protocol.RaceChallenge.SimpleChallegeBean player, ChallengeInfoItemView.Status status) {
		var itemObj = Instantiate(PrefabChallengeInfoItem) as GameObject;
		var challengeInfoItem = itemObj.GetComponent<ChallengeInfoItemView>();
		challengeInfoItem.transform.parent = this.transform;
		challengeInfoItem.transform.localPosition = new Vector3(0,0,0);
		
		challengeInfoItem.ChallengeStatus = status;
		// Lifetime is read as seconds; SetRestTime turns it into a deadline.
		challengeInfoItem.SetRestTime(TimeSpan.FromSeconds((double)player.Lifetime));
		
		challengeInfoItem.AvatarView.SetAvatarID((int)player.AvatarPlayerId, player.UserId, player.Fuid);
		challengeInfoItem.AvatarView.IsVip = player.IsVip;
		
		challengeInfoItem.Name = player.UserName;
		
		challengeInfoItem.AvatarView.IsVip = player.IsVip;
		
		_challengeInfoItems.Add(challengeInfoItem);
		this.LayoutItemForAdd(challengeInfoItem);
		return challengeInfoItem;
	}
	
	public void Clear() {
		_challengeInfoItems.Clear();
		challengeInfoList.container.RemoveAll();
	}
	
	void LayoutItemForAdd (ChallengeInfoItemView item)
	{
		// The cell moves from the panel to the list transform before the container takes it.
		item.transform.parent = this.challengeInfoList.transform;
		item.transform.localPosition = new Vector3(0f,0f,9f);
		challengeInfoList.container.AddItem(item);
	}
}
