/*
 * Shows an unread-message tip listing sender names and passes its click to a callback.
 */
using System;
using UnityEngine;

public class UnreadTipView : BaseMonoBehaviour
{
    [SerializeField]
    private NativeTextSprite content;

	/// <summary>
	/// Each name gets a trailing comma. Past 60 characters, the text is cut to 60 and "..." is
	/// appended.
	/// </summary>
	public void SetMessageFrom(string[] names)
	{
		string sorce = "from:";
		for (int i = 0; i < names.Length; ++i)
		{
			sorce = sorce + names [i] + ",";
		}

		if (sorce.Length > 60)
		{
			sorce = sorce.Substring (0, 60) + "...";
		}

		this.content.text = sorce;
	}

	public void SetClick(Action cb)
	{
		this.touchableObject.SetClickEvent (cb);
	}
}
