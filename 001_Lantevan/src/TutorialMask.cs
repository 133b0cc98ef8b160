/*
 * Answers touch presses with false inside HighLightedRect and with TouchEnable everywhere else. It
 * runs okAction when a click lands inside that rectangle, and it sits at z -150.
 */
using System;
using UnityEngine;

public class TutorialMask : BaseMonoBehaviour
{
	public Action okAction;

	/// <summary>
	/// Starts with zero size, so no touch counts as inside until HighLightedRect is set.
	/// </summary>
	private Rect highLightedRect = new Rect(0f, 0f, 0f, 0f);

	private RGBARectangle rect;

	private bool touchEnable = true;

	private void Awake()
	{
		base.touchableObject.SetDownEvent((TouchWrapper touch) => highLightedRect.Contains(touch.CurPosition) ? false : TouchEnable);
		base.touchableObject.SetClickEvent(delegate(TouchWrapper position)
		{
			if (highLightedRect.Contains(position.CurPosition) && okAction != null)
			{
				okAction();
			}
		});
		// Cached for MaskRectangle; it is null if no RGBARectangle sits on this object.
		rect = base.GetComponent<RGBARectangle>();
		base.transform.localPosition = new Vector3(0f, 0f, -150f);
	}

	public bool TouchEnable
	{
		get
		{
			return touchEnable;
		}
		set
		{
			touchEnable = value;
		}
	}

	public Rect HighLightedRect
	{
		get
		{
			return highLightedRect;
		}
		set
		{
			highLightedRect = value;
		}
	}

	public RGBARectangle MaskRectangle
	{
		get
		{
			return rect;
		}
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}
}
