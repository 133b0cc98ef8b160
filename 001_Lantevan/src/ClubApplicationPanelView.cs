/*
 * Builds one row per applicant from PrefabRequestItem and puts it into applicationList's
 * container, and keeps the rows in m_items, whose count is sent through
 * NotifyApplicationCountEvent after every add and remove. Accepting or refusing a row hands the
 * applicant to ClubController and then takes the row out. UIBackgroundFitForList stretches the
 * background, scroll bar and list to the camera's height once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The leader's list of players asking to join the club, each with accept and refuse; the count
/// left is reported through NotifyApplicationCountEvent whenever it changes.
/// </summary>
public class ClubApplicationPanelView : MonoBehaviour
{
	public GameObject PrefabRequestItem;
	public UIPortraitListDefaultController applicationList;

	[SerializeField]
	private Sprite m_background;
	[SerializeField]
	private ScrollBarView m_scrollBar;
	[SerializeField]
	private float m_occupySizeY;

	private bool m_adapted;
	private List<RequestItemView> m_items = new List<RequestItemView>();

	public Action<int> NotifyApplicationCountEvent;

	void Awake()
	{
		// Each child the container reports as removed has its GameObject destroyed here; OnDestroy
		// takes the handler off again.
		applicationList.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
		// When the list starts to move, every row is sent NotifyTouchUp with that touch; rows with
		// no receiver are skipped.
		applicationList.delegateOnMoveStart += (touch) =>
		{
			for (int i = 0; i < applicationList.mContainer.itemCount; i++)
			{
				applicationList.mContainer[i].BroadcastMessage("NotifyTouchUp", touch, SendMessageOptions.DontRequireReceiver);
			}
		};
	}

	void OnDestroy()
	{
		applicationList.mContainer.delegateOnChildRemoved -= OnContainerItemRemoved;
	}

	private void OnContainerItemRemoved(UIContainerItem item)
	{
		Destroy(item.gameObject);
	}

	public void AddClubRequest(FriendInfo applicantArg)
	{
		// Copied so each row's handlers keep their own applicant.
		FriendInfo applicant = applicantArg;
		RequestItemView item = ((GameObject)Instantiate(PrefabRequestItem)).GetComponent<RequestItemView>();
		item.transform.parent = applicationList.transform;
		item.transform.localPosition = new Vector3(0f, 0f, 9f);
		item.nameView.SetName(applicant.Name, applicant.UserID);
		item.avatarView.SetAvatarID((int)applicant.AvatarID, applicant.UserID, applicant.Custom);
		item.levelStr = applicant.Level;
		item.glory = applicant.glory_level;
		item.SetAcceptEvent(() =>
		{
			ClubController.AcceptApplicant(applicant);
			RemoveItem(item);
		});
		item.SetRefuseEvent(() =>
		{
			ClubController.RefuseApplicant(applicant);
			RemoveItem(item);
		});
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		// m_items, not the container, is the count NotifyCount reports, so a row must be added
		// here and removed in RemoveItem to keep the two in step.
		m_items.Add(item);
		applicationList.mContainer.AddItem(item);
		NotifyCount();
	}

	private void RemoveItem(RequestItemView item)
	{
		m_items.Remove(item);
		applicationList.mContainer.RemoveItem(item);
		NotifyCount();
	}

	private void NotifyCount()
	{
		if (NotifyApplicationCountEvent != null)
		{
			NotifyApplicationCountEvent(m_items.Count);
		}
	}

	/// <summary>
	/// Runs only once; a second call would stretch the background again.
	/// </summary>
	public void UIBackgroundFitForList()
	{
		if (m_adapted)
		{
			return;
		}
		m_adapted = true;
		// Fills the height the camera shows less m_occupySizeY: with orthographicSize 5,
		// m_occupySizeY 2 and a background 4 high, scale is (10 - 2) / 4 = 2, so every height
		// below doubles.
		float scale = (Camera2D.Instance.camera.orthographicSize * 2f - m_occupySizeY) / m_background.rectangle.size.y;
		Vector3 backgroundScale = m_background.transform.localScale;
		m_background.transform.localScale = new Vector3(backgroundScale.x, backgroundScale.y * scale, backgroundScale.z);
		if (m_scrollBar != null)
		{
			Vector3 barScale = m_scrollBar.transform.localScale;
			m_scrollBar.transform.localScale = new Vector3(barScale.x, barScale.y * scale, barScale.z);
		}
		Vector2 listSize = applicationList.rectangle.size;
		applicationList.rectangle.size = new Vector2(listSize.x, listSize.y * scale);
		// The list's rectangle has just changed size, so its rows are laid out again to fit it.
		applicationList.mUIPortraitList.Layout();
	}

	public void Show()
	{
		gameObject.SetActive(true);
		// Touch clip bounds are refreshed each time the panel is shown.
		UpdateChildrensTouchClipBounds();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void UpdateChildrensTouchClipBounds()
	{
		applicationList.mContainer.UpdateChildrensTouchClipBounds();
	}
}
