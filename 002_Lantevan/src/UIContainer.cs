/*
 * Keeps an ordered list of UIContainerItems and tells listeners of changes through
 * delegateOnChildAdded and delegateOnChildRemoved. Adding an item hands it the container's world
 * rectangle as its clip bounds, and RemoveItem clears them. Removal by index, RemoveAll and the
 * destroy variants all go through RemoveItem, which raises the removed event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

[RequireComponent(typeof(Rectangle))]
[RequireComponent(typeof(TouchableObject))]
public class UIContainer : BaseMonoBehaviour {

	[SerializeField]
	private List<UIContainerItem> m_ItemList = new List<UIContainerItem>();

	public event Action<UIContainerItem> delegateOnChildAdded;
	
	public event Action<UIContainerItem> delegateOnChildRemoved;

	/// <summary>
	/// Call after the container's rectangle moves or resizes so each item gets the new world
	/// rectangle.
	/// </summary>
	public void UpdateChildrensTouchClipBounds()
	{
		foreach (var item in m_ItemList)
		{
			item.EnableClip(rectangle.worldRect);
		}
	}
	
	public void AddItem(UIContainerItem item)
	{
		m_ItemList.Add(item);
		
		item.EnableClip(rectangle.worldRect);
		
		if (delegateOnChildAdded != null)
		{
			delegateOnChildAdded(item);
		}
	}

	public void AddItem(UIContainerItem item, int posIndex)
	{
		// posIndex may equal itemCount to append; larger values make List.Insert throw.
		m_ItemList.Insert(posIndex, item);
		
		item.EnableClip(rectangle.worldRect);
		
		if (delegateOnChildAdded != null)
		{
			delegateOnChildAdded(item);
		}
	}
	
	public void RemoveItem(UIContainerItem item)
	{
		m_ItemList.Remove(item);
		
		item.DisableClip();
		
		if (delegateOnChildRemoved != null)
		{
			delegateOnChildRemoved(item);
		}
	}

	public void RemoveAndDestroy(UIContainerItem item)
	{
		// The item leaves the list and its clip is cleared before its GameObject is destroyed.
		RemoveItem(item);
		
		if (item != null)
		{
			Object.Destroy(item.gameObject);
		}
	}
	
	public virtual void RemoveItem(int pos)
	{
		RemoveItem(m_ItemList[pos]);
	}
	
	public void RemoveAndDestroy(int pos)
	{
		RemoveAndDestroy(m_ItemList[pos]);
	}
	
	/// <summary>
	/// Swaps the entry in place and raises removed then added, but leaves both items' clip bounds
	/// unchanged.
	/// </summary>
	public void ReplaceItem(UIContainerItem item, int pos)
	{
		UIContainerItem oldItem = m_ItemList[pos];
		
		m_ItemList[pos] = item;
		
		if (delegateOnChildRemoved != null)
		{
			delegateOnChildRemoved(oldItem);
		}
		
		if (delegateOnChildAdded != null)
		{
			delegateOnChildAdded(item);
		}
	}

	public void MoveItemTo(int srcPos, int destPos)
	{
		// Raises no events; destPos counts positions after the removal, e.g. moving 0 to 2 in
		// [A,B,C] gives [B,C,A].
		UIContainerItem item = m_ItemList[srcPos];
		
		m_ItemList.RemoveAt(srcPos);
		
		m_ItemList.Insert(destPos, item);
	}
	
	public int IndexOf(UIContainerItem item)
	{
		return m_ItemList.IndexOf(item);
	}
	
	public void RemoveAll()
	{
		// Takes the head each time until empty, raising one removed event per item.
		while (itemCount > 0)
		{
			RemoveItem(0);
		}
	}
	
	public void RemoveAndDestroyAll()
	{
		while (itemCount > 0)
		{
			RemoveAndDestroy(0);
		}
	}
	
	public UIContainerItem this[int index]
	{
		get { return m_ItemList[index]; }
	}
	
	public int itemCount
	{
		get { return m_ItemList.Count; }
	}
}
