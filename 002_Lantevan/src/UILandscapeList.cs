/*
 * Lays a container's items side by side along local x and measures how far the row sits past the
 * edges of its own rectangle. The container getter subscribes to add and remove events on first
 * access, so with m_Layout set the row is laid out again after each add or remove. The touch
 * controllers move it through MoveChildren and read leftOffset, rightOffset and overFlow to decide
 * when to stop or spring back.
 */
using UnityEngine;

[RequireComponent(typeof(UIContainer))]
public class UILandscapeList : BaseMonoBehaviour {

	private UIContainer m_Container;
	public bool m_Layout = true;

	public UIContainer container
	{
		get {
			if (m_Container == null)
			{
				m_Container = GetComponent<UIContainer>();
				m_Container.delegateOnChildAdded += (item) =>
				{
					if(m_Layout){
						Layout();
					}
				};
				m_Container.delegateOnChildRemoved += (item) =>
				{
					if(m_Layout){
						Layout();
					}
				};
			}
			return m_Container;
		}
	}

	public void Layout()
	{
		// Starts at the left edge and puts each item's center half its width past the previous
		// right edge, e.g. width 300 with items 100 and 60 wide gives centers at -100 and -20.
		Vector2 curPos = new Vector2(-rectangle.worldRect.width/2,0);

		for (int i = 0; i < container.itemCount; i++)
		{
			UIContainerItem item = container[i];
			
			curPos.x += item.vectorSize.x / 2f;
			
			Utils.SetLocalPosition(item.gameObject, curPos);
			
			curPos.x += item.vectorSize.x / 2f;
		}
	}

	public void MoveChildren(float deltaX)
	{
		for (int i = 0; i < container.itemCount; i++)
		{
			Utils.Move(container[i].gameObject, deltaX, 0);
		}
	}

	public UIContainerItem ClosestItemToXInLocal(float x)
	{
		int index = ClosestItemIndexToXInLocal(x);

		return (index != -1)?container[index]:null;
	}

	public int ClosestItemIndexToXInLocal(float x)
	{
		float min = Mathf.Infinity;
		int ret = -1;
		for (int i = 0; i < container.itemCount; i++)
		{
			UIContainerItem item = container[i];

			// Only a strictly smaller distance replaces the best, so ties keep the earlier item;
			// -1 means the container is empty.
			float dist = Mathf.Abs(item.transform.localPosition.x - x);
			if (dist < min) {
				min = dist;
				ret = i;
			}
		}
		return ret;
	}

	public float leftOffset
	{
		get {
			if(container.itemCount == 0)
			{
				return 0;
			}
			Rect clipRect = rectangle.worldRect;
			// Positive when the first item starts right of the clip's left edge, that is, the row
			// is pulled too far right.
			return container[0].worldRect.xMin - clipRect.xMin;
		}
	}

	public bool overFlow
	{
		get{
			if(container.itemCount == 0)
			{
				return false;
			}

			float min = container[0].localRect.xMin;
			float max = container[container.itemCount-1].localRect.xMax;
			Rect clipRect = rectangle.worldRect;
			// True when the span from the first item's left to the last item's right is at least
			// the clip's width.
			return max - min >= clipRect.width;
		}
	}

	public float rightOffset
	{
		get {
			if(container.itemCount == 0)
			{
				return 0;
			}
			Rect clipRect = rectangle.worldRect;
			// Negative when the last item ends left of the clip's right edge.
			return container[container.itemCount-1].worldRect.xMax - clipRect.xMax;
		}
	}
}
