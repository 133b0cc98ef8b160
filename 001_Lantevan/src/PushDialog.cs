/*
 * A paged popup that holds UIContainerItem pages in a horizontal pager, with a row of page points
 * and left and right arrows that follow the focused page. AddItem parents each page under the
 * pager and adds one page point. FocusPoint runs when the pager reports focus and again on show,
 * and it lights the matching point and shows each arrow only where a neighbour page exists. Arrow
 * clicks page the list and turn off their own touch until the next focus event. Hiding the dialog
 * runs m_action.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

public class PushDialog : IDialog
{
	public GameObject m_pagePointPrefab;
	
	[SerializeField]
	GameObject m_pagePointLayout;

	List<UIContainerItem> m_items = new List<UIContainerItem>();
	List<PagePoint> m_pagePoints = new List<PagePoint>();

	[SerializeField]
	RGBARectangle m_clickBack;
	
	[SerializeField]
	UILandscapeListPagingController m_uiLandscapeListPagingController;

	[SerializeField]
	CommonButton m_closeButton;

	public Action m_action;

	[SerializeField]
	Sprite m_leftArrowSprite;

	[SerializeField]
	Sprite m_rightArrowSprite;

	[SerializeField]
	TouchableObject m_leftArrowTouchableObject;

	[SerializeField]
	TouchableObject m_rightArrowTouchableObject;


	void Awake()
	{
		m_clickBack.touchableObject.SetDownEvent(
			() =>
			{
				return true;
			}
			);

		m_closeButton.touchableObject.SetClickEvent(
			() =>
			{
				DialogManager.UnloadDialog<PushDialog>();
			}
		);

		// Pages removed from the container have their GameObjects destroyed here.
		m_uiLandscapeListPagingController.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
		m_uiLandscapeListPagingController.delegateOnMoveStart +=
		(TouchWrapper touch) => {
			// When a swipe starts, every page gets NotifyTouchUp so a pressed hot spot lets go
			// before the list moves.
			for(int i = 0;i < m_uiLandscapeListPagingController.mContainer.itemCount;++i){
				m_uiLandscapeListPagingController.mContainer[i].BroadcastMessage("NotifyTouchUp",touch,SendMessageOptions.DontRequireReceiver);
			}
		};

		m_uiLandscapeListPagingController.delegateOnFocused +=
		(int index) => {
			FocusPoint();
			// Both arrows are re-enabled only after focus settles. A click disables its arrow, so
			// repeated clicks cannot stack paging moves.
			m_leftArrowTouchableObject.IsTouchEnable = true;
			m_rightArrowTouchableObject.IsTouchEnable = true;
		};

		HideArrow(m_leftArrowSprite);
		HideArrow(m_rightArrowSprite);
		// The pager's own touch starts disabled, and the rebound handler turns it off again.
		m_uiLandscapeListPagingController.touchableObject.IsTouchEnable = false;
		m_leftArrowTouchableObject.SetClickEvent(
			() => {
				m_uiLandscapeListPagingController.SetClickPaging(true);
				m_leftArrowTouchableObject.IsTouchEnable = false;
			}
			);

		m_rightArrowTouchableObject.SetClickEvent(
			() => {
				m_uiLandscapeListPagingController.SetClickPaging(false);
				m_rightArrowTouchableObject.IsTouchEnable = false;
			}
			);


		m_uiLandscapeListPagingController.delegateOnReboundUpdate += 
		() => {
			m_uiLandscapeListPagingController.touchableObject.IsTouchEnable = false;
		};
	}

	public int focusIndex
	{
		get
		{
			// The page closest to centre, as the pager reports it.
			return m_uiLandscapeListPagingController.closeIndex;
		}
	}

	public int count
	{
		get
		{
			return m_uiLandscapeListPagingController.mContainer.itemCount;
		}
	}

	void OnContainerItemRemoved(UIContainerItem item)
	{
		UnityEngine.Object.Destroy(item.gameObject);
	}


	public void AddItem(UIContainerItem item)
	{
		if(item == null)
		{
			return;
		}
		m_items.Add(item);
		LayoutItemForAdd(item);
		CreatePagePoint();
	}

	void CreatePagePoint()
	{
		PagePoint pagepoint = (GameObject.Instantiate(m_pagePointPrefab) as GameObject).GetComponent<PagePoint>();
		pagepoint.transform.parent = m_pagePointLayout.transform;
		m_pagePoints.Add(pagepoint);
		LayoutPoints();
	}

	void LayoutPoints()
	{
		// The spacing shrinks as points are added. With 4 points the scale is 0.25^0.2 ≈ 0.758,
		// the spacing ≈ 37.9 and the x positions are ≈ -56.9, -19.0, 19.0 and 56.9, centred on 0.
		// From 32 points on, the scale stays at its 0.5 floor.
		float scaleValue = 1.0f / m_pagePoints.Count;
		scaleValue = Mathf.Pow(scaleValue,0.2f);
		if(scaleValue < 0.5f)
			scaleValue = 0.5f;
		float dis = 50.0f * scaleValue;
		float offset = -dis * m_pagePoints.Count/2 + dis/2;
		for(int i = 0;i < m_pagePoints.Count;++i)
		{
			m_pagePoints[i].transform.localScale = new Vector3(scaleValue,scaleValue,1.0f);
			m_pagePoints[i].transform.localPosition = new Vector3(offset + dis*i,-200.0f,-1.0f);
		}
	}

	public void FocusPoint()
	{
		int focusIndex = m_uiLandscapeListPagingController.closeIndex;
		for(int i=0;i < m_pagePoints.Count;++i)
		{
			m_pagePoints[i].pageLight = focusIndex == i;
		}
		// With 3 pages and focus 2, the left arrow shows and the right hides. With no pages both
		// arrows hide.
		if(m_uiLandscapeListPagingController.mContainer.itemCount > 0)
		{
			if(focusIndex != 0)
			{
				ShowArrow(m_leftArrowSprite);
			}
			else
			{
				HideArrow(m_leftArrowSprite);
			}
			
			if(focusIndex != m_uiLandscapeListPagingController.mContainer.itemCount - 1)
			{
				ShowArrow(m_rightArrowSprite,false);
			}
			else
			{
				HideArrow(m_rightArrowSprite);
			}
		}
		else
		{
			HideArrow(m_leftArrowSprite);
			HideArrow(m_rightArrowSprite);
		}
	}

	public void RemoveAll()
	{
		// Page points are destroyed one by one from the front until the list is empty, and then
		// both arrows are hidden.
		m_items.Clear();
		m_uiLandscapeListPagingController.mContainer.RemoveAll();

		while(m_pagePoints.Count > 0)
		{
			PagePoint pagePoint = m_pagePoints[0];
			m_pagePoints.RemoveAt(0);
			Destroy(pagePoint.gameObject);
		}

		HideArrow(m_leftArrowSprite);
		HideArrow(m_rightArrowSprite);
	}

	public void RemoveItem(UIContainerItem item)
	{
		m_items.Remove(item);
		m_uiLandscapeListPagingController.mContainer.RemoveItem(item);
		// Page points differ only in highlight, so the first one is dropped. The remaining points
		// are laid out again before it is destroyed.
		if(m_pagePoints.Count > 0)
		{
			PagePoint pagePoint = m_pagePoints[0];
			m_pagePoints.RemoveAt(0);
			LayoutPoints();
			Destroy(pagePoint.gameObject);
		}
		UpdatePointsAndArrows();
	}

	void UpdatePointsAndArrows()
	{
		// Lights the first point, hides the left arrow and shows the right one whenever any point
		// remains, as if focus were on page 0.
		for(int i=0;i < m_pagePoints.Count;++i)
		{
			m_pagePoints[i].pageLight = 0 == i;
		}
		HideArrow(m_leftArrowSprite);
		if(m_pagePoints.Count > 0)
		{
			ShowArrow(m_rightArrowSprite,false);
		}
		else
		{
			HideArrow(m_rightArrowSprite);
		}
	}

	void LayoutItemForAdd(UIContainerItem item)
	{
		item.transform.parent =	m_uiLandscapeListPagingController.transform;
		// z is set to 9 before the pager's container takes the item.
		item.transform.localPosition = new Vector3(0,0,9.0f);

		m_uiLandscapeListPagingController.mContainer.AddItem(item);
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		
		iTween.Stop(m_pagePointLayout);
		
		m_pagePointLayout.transform.localScale = new Vector3(0,0,1);
		m_clickBack.meshWrapper.Color = new Color(0,0,0,0);
		
		iTween.ScaleTo(m_pagePointLayout,iTween.Hash("scale",new Vector3(1,1,1),"time",0.2f,"easetype",iTween.EaseType.easeOutExpo));
		// When the backdrop fade ends, OnShowComplete refreshes the pages' touch clip bounds to
		// match the final layout.
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",0.7f,"time",0.2f,"onupdate","OnMaskUpdate", "oncomplete","OnShowComplete"));

		for(int i = 0;i < m_uiLandscapeListPagingController.mContainer.itemCount;++i)
		{
			// Pages with a ReStartTimeCount receiver restart their countdown on each show. Others
			// are skipped.
			m_uiLandscapeListPagingController.mContainer[i].BroadcastMessage("ReStartTimeCount",SendMessageOptions.DontRequireReceiver);
		}

		FocusPoint();
	}


	void OnMaskUpdate(float value)
	{
		m_clickBack.meshWrapper.Color = new Color(0,0,0,value);
	}

	void OnShowComplete()
	{
		m_uiLandscapeListPagingController.mContainer.UpdateChildrensTouchClipBounds();
	}
	
	protected override void OnHide()
	{
		iTween.Stop(m_pagePointLayout);
		gameObject.SetActive(false);
		// m_action runs after deactivation, on every hide.
		if(m_action != null)
		{
			m_action();
		}
	}
	
	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}
	
	void ShowArrow(Sprite arrowSprite,bool bReverse = true)
	{
		arrowSprite.gameObject.SetActive(true);
		// Any sprite that is not the left arrow is treated as the right one, for both showing and
		// hiding.
		if(arrowSprite == m_leftArrowSprite)
		{
			m_leftArrowTouchableObject.gameObject.SetActive(true);
		}
		else
		{
			m_rightArrowTouchableObject.gameObject.SetActive(true);
		}

	}
	
	void OnArrowLeftUpdate(float value)
	{
		// Moves the arrow from x -365 to -400 as the value goes from 0 to 1 and fades it in. At
		// 0.5 it sits at x -382.5 with alpha 0.5.
		Vector3 newLocalPosition = Vector3.Lerp(new Vector3(-365f, 0f, -11f), new Vector3(-400f,0f,-11f), value);
		m_leftArrowSprite.transform.localPosition = newLocalPosition;
		m_leftArrowSprite.meshWrapper.alpha = value;
	}
	
	void OnArrowRightUpdate(float value)
	{
		Vector3 newLocalPosition = Vector3.Lerp(new Vector3(365f, 0f, -11f), new Vector3(400f,0f,-11f), value);
		m_rightArrowSprite.transform.localPosition = newLocalPosition;
		m_rightArrowSprite.meshWrapper.alpha = value;
	}
	
	void HideArrow(Sprite arrowSprite)
	{
		arrowSprite.gameObject.SetActive(false);
		if(arrowSprite == m_leftArrowSprite)
		{
			m_leftArrowTouchableObject.gameObject.SetActive(false);
		}
		else
		{
			m_rightArrowTouchableObject.gameObject.SetActive(false);
		}
	}
}
