/*
 * Gives a UIContainer a mask mesh: on first init it loads the Materials/Mask material from
 * Resources and subscribes to the Rectangle's size changes so the RectMesh is resized to match
 * each new size. The isInited flag lets EnsureInit run from Awake and from other callers without
 * adding the size handler twice.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[RequireComponent(typeof(UIContainer),typeof(MeshRenderer), typeof(RectMesh))]
public class UIClipForContainer : BaseMonoBehaviour {

	private void Awake()
	{
		EnsureInit();
	}

	public static void BroadcastChangeShaderToZGreater(GameObject gameObject)
	{
		// Sends ChangeShaderTo with this shader path to every component in the hierarchy; objects
		// without such a method are skipped.
		gameObject.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
	}

	public void EnsureInit()
	{
		if(!isInited)
		{
			var container = GetComponent<UIContainer>();
			rectangle.delegateOnSizeChange += (size) =>
			{
				meshWrapper.SetSize(size.x, size.y);
			};
			renderer.material = Resources.Load("Materials/Mask", typeof(Material)) as Material;
			
			isInited = true;
		}
	}

	private RectMesh m_RectMesh;
	
	public RectMesh meshWrapper
	{
		get
		{
			if (m_RectMesh == null)
			{
				m_RectMesh = GetComponent<RectMesh>();
			}
			
			return m_RectMesh;
		}
	}

	private bool isInited;

}
