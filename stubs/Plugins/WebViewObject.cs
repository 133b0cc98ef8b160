// Stand-in for the WebViewObject plug-in: keeps the page, margins and visibility; nothing is shown.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	Action<string> mCallback;
	string mUrl;
	bool mVisible;
	int mLeft;
	int mTop;
	int mRight;
	int mBottom;

	public void Init(Action<string> callback)
	{
		mCallback = callback;
	}

	public void LoadURL(string url)
	{
		mUrl = url;
	}

	public void SetVisibility(bool visible)
	{
		mVisible = visible;
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		mLeft = left;
		mTop = top;
		mRight = right;
		mBottom = bottom;
	}
}
