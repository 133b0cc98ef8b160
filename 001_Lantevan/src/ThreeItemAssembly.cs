/*
 * Holds up to three items of one component type in a row, parenting each to itself and spacing
 * them evenly along x. The plain Add and Remove pair lays items out at 260 spacing. The ForMyCars
 * pair skips the shader broadcast and uses 217 spacing.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ThreeItemAssembly<T> : UIContainerItem where T : MonoBehaviour
{
    private List<T> _items = new List<T>();

    private void Awake()
    {

    }

	public bool IsFull
	{
		get
		{
			return this._items.Count == 3;
		}
	}

    /// <summary>
    /// Returns false without touching the item once three are held.
    /// </summary>
    public bool Add(T item)
    {
        if (this.IsFull)
        {
            return false;
        }

        this._items.Add(item);

        item.transform.parent = base.transform;
        // Asks every component under the item to switch shader. Items with no handler are not an
        // error.
        item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);

        this.Layout();

        return true;
    }

	public bool AddForMyCars(T item)
	{
		if (this.IsFull)
		{
			return false;
		}

		this._items.Add(item);
		item.transform.parent = base.transform;

		this.LayoutForMyCars();

		return true;
	}

    public bool Remove(T item)
    {
        if (this._items.Remove(item))
        {
            this.Layout();
            return true;
        }

        return false;
    }

	public bool RemoveForMyCars(T item)
	{
		if (this._items.Remove(item))
		{
			this.LayoutForMyCars();
			return true;
		}

		return false;
	}

    public void Layout()
    {
        // Index i goes to x = -260 + 260*i, which gives -260, 0 and 260, all at z -1.
        float startX = -260f;
        float offsetX = 260f;

        for (int i = 0; i < this._items.Count; ++i)
        {
            this._items[i].transform.localPosition = new Vector3(startX + i * offsetX, 0f, -1f);
        }
    }

	public void LayoutForMyCars()
	{
		// Same pattern with narrower spacing: -217, 0 and 217.
		float startX = -217f;
		float offsetX = 217f;

		for (int i = 0; i < this._items.Count; ++i)
		{
			this._items [i].transform.localPosition = new Vector3 (startX + i * offsetX, 0f, -1f);
		}
	}
}
