using UnityEngine;

/// <summary>
/// History tab of the challenge panel: the list of finished challenges.
/// </summary>
public class HistoryPanelView : MonoBehaviour
{
	public UIPortraitListDefaultController historyList;

	void Awake()
	{
		historyList.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
	}

	void OnDestroy()
	{
		historyList.mContainer.delegateOnChildRemoved -= OnContainerItemRemoved;
	}

	private void OnContainerItemRemoved(UIContainerItem item)
	{
		Destroy(item.gameObject);
	}

	public void Show()
	{
		gameObject.SetActive(true);
		historyList.mContainer.UpdateChildrensTouchClipBounds();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
