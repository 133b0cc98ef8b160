/*
 * Description bar that slides from a hidden spot (local y 280) to a shown one (y 200) in half a
 * second. It slides back on Hide and deactivates once that move completes. Both positions go
 * through Camera2D.FitPosition.
 */
using UnityEngine;

public class GarageDescriptionBar : MonoBehaviour {

	[SerializeField]
	NativeTextSprite _descriptionText;

	// Use this for initialization
	void Awake () 
	{
		// Starts parked at the hidden position and inactive until Show is called.
		transform.localPosition = Camera2D.Instance.FitPosition (new Vector3 (0, 280, 0));
		gameObject.SetActive (false);
	}

	public string Description
	{
		set
		{
			// Text is limited to a width of 400.
			_descriptionText.SetTextWithLimitWidth(value, 400);
		}
	}

	public void Show()
	{
		gameObject.SetActive (true);
		Vector3 toPos = Camera2D.Instance.FitPosition (new Vector3 (0, 200, 0));
		iTween.MoveTo (gameObject, iTween.Hash (
				"islocal",true,
				"position",toPos, 
				"time", 0.5f));
	}

	public void Hide()
	{
		Vector3 toPos = Camera2D.Instance.FitPosition (new Vector3 (0, 280, 0));
		iTween.MoveTo (gameObject, iTween.Hash (
				"islocal",true,
				"position",toPos, 
				"time", 0.5f, 
				"oncomplete", "OnHideComplete"));
	}

	void OnHideComplete()
	{
		gameObject.SetActive (false);
	}
}
