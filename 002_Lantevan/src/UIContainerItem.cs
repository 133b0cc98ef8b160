/*
 * Base for anything a UIContainer holds: subclasses supply vectorSize, and the item builds
 * centered rectangles from it and its transform. Clip calls are broadcast to every component in
 * the item's hierarchy, and a receiver is not required.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public abstract class UIContainerItem : BaseMonoBehaviour {

	public void EnableClip(Rect rect)
	{
		gameObject.BroadcastMessage("EnableClipBoundsAndSetTo", rect, SendMessageOptions.DontRequireReceiver);
	}

	public void DisableClip()
	{
		gameObject.BroadcastMessage("DisableClipBounds", SendMessageOptions.DontRequireReceiver);
	}

	public Rect worldRect
	{
		get
		{
			Vector3 pos = transform.position;
			
			Vector2 size = vectorSize;
			// Only x and y scale apply, e.g. a 100x40 item at lossyScale (2, 0.5) centered at (10,
			// 0) gives Rect(-90, -10, 200, 20).
			size = new Vector2(size.x * transform.lossyScale.x, vectorSize.y * transform.lossyScale.y);
			
			return new Rect(pos.x - size.x / 2f, pos.y - size.y / 2f, size.x, size.y); 
		}
	}
	
	public Rect localRect
	{
		get
		{
			// Uses local position and unscaled size, the same coordinates UILandscapeList lays
			// items out in.
			Vector3 pos = transform.localPosition;
			
			Vector2 size = vectorSize;
			
			return new Rect(pos.x - size.x / 2f, pos.y - size.y / 2f, size.x, size.y); 
		}
	}

	public abstract Vector2 vectorSize{ get;}
}
