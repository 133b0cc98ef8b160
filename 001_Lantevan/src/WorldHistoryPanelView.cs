using UnityEngine;

/// <summary>
/// Sideways list of past challenges on the world map, beside the challenge list.
/// </summary>
public class WorldHistoryPanelView : MonoBehaviour
{
	public UILandscapeListDefalutController dragList;

	void Awake()
	{
		dragList.container.delegateOnChildRemoved += OnContainerItemRemoved;
	}

	void OnDestroy()
	{
		dragList.container.delegateOnChildRemoved -= OnContainerItemRemoved;
	}

	private void OnContainerItemRemoved(UIContainerItem item)
	{
		Destroy(item.gameObject);
	}

	/// <summary>
	/// Clip bounds are refreshed only when the panel was hidden, as the challenge list does.
	/// </summary>
	public void Show()
	{
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
			dragList.container.UpdateChildrensTouchClipBounds();
		}
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
