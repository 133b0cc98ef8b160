/*
 * Slides a notification panel down from above the screen, keeps it visible for a while, then
 * slides it back and deactivates it. Each instance parents itself under its own top anchor object,
 * which it creates in Awake and destroys in OnDestroy. Subclasses fill in their content and then
 * call Show.
 */
using UnityEngine;

public abstract class BaseNotificationView : MonoBehaviour
{
	protected bool isHiding = false;
	private GameObject anchor;

	private void Awake()
	{
		// Reading topAnchor here creates the anchor, so every view gets its own anchor object.
		transform.parent = topAnchor.transform;
		transform.localPosition = new Vector3(0f, 60f, -140f);
		
	}
	
	private GameObject topAnchor
	{
		get
		{
			if (anchor == null)
			{
				anchor = new GameObject();
				anchor.name = "NotiTopAnchor";
				// The anchor sits at y 240, adjusted for the screen by Camera2D.FitPosition.
				anchor.transform.localPosition = Camera2D.Instance.FitPosition(new Vector3(0f, 240f, 0f));
				return anchor;
			}
			
			return anchor;
		}
	}

	protected void Show()
	{
		isHiding = false;
		var depth = -140;
		gameObject.SetActive(true);
		transform.localPosition = new Vector3(0f, 60f, depth);
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(0f, -24f, depth), "time", 1, "easetype", iTween.EaseType.linear));

		// Queues the slide back out with a 6-second delay, so the view is visible for about 5
		// seconds after the 1-second slide in.
		Hide(6f);
	}

	protected void Hide(float delay = 0f)
	{
		// isHiding becomes true only when a hide tween actually starts, after its delay. A Hide
		// call made during Show's 6-second wait therefore still adds another tween.
		if (isHiding) return;
		var depth = -130;
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(0f, 60f, depth), "time", 1, "easetype", iTween.EaseType.linear, "delay", delay, "onstart", "OnHideStart", "oncomplete", "OnHideDone"));
	}

	/// <summary>
	/// iTween calls this and OnHideDone by name through the "onstart" and "oncomplete" keys, so
	/// renaming either one breaks hiding.
	/// </summary>
	void OnHideStart()
	{
		isHiding = true;
	}

	void OnHideDone()
	{
		isHiding = false;
		gameObject.SetActive(false);
	}

	public bool isShow
	{
		get { return gameObject.activeInHierarchy; }
	}

	private void OnDestroy()
	{
		if (anchor != null)
		{
			// Detaches from the anchor before destroying it.
			transform.parent = null;
			Destroy(anchor);
		}
	}
}
