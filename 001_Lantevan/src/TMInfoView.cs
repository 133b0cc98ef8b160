/*
 * A pull-down strip showing the localized "LawDescribe" text, up to 900 wide. Tapping it toggles
 * between lowered (y = -94) and raised (y = -61). On Start it drops down and schedules an
 * automatic raise after 10 s. Show and Hide both stop coroutines, so a tap cancels any pending
 * auto-hide.
 */
using UnityEngine;
using System.Collections;

public class TMInfoView : BaseMonoBehaviour
{
	/// <summary>
	/// Records whether the strip is lowered, so a tap can choose Hide or Show.
	/// </summary>
	bool m_bPutDown = false;

	public void Show()
	{
		gameObject.SetActive(true);
		StopAllCoroutines();
		m_bPutDown = true;
		iTween.MoveTo(gameObject, iTween.Hash(
			"islocal", true,
			"position", new Vector3(0, -94, 2),
			"time", 0.5f
			));
	}

	public void Hide()
	{
		StopAllCoroutines();
		m_bPutDown = false;
		iTween.MoveTo(gameObject, iTween.Hash(
			"islocal", true,
			"position", new Vector3(0, -61, 2),
			"time", 0.5f
			));
	}

	public void ShowAndAutoHide()
	{
		Show();
		StartCoroutine(HideDelay(10));
	}

	IEnumerator HideDelay(float fTime)
	{
		yield return new WaitForSeconds(fTime);
		Hide();
	}


	NativeTextSprite m_tText;
	void Awake()
	{
		// A no-op down handler is registered alongside the click handler.
		touchableObject.SetDownEvent(delegate() { });
		touchableObject.SetClickEvent(delegate()
		{
			if (m_bPutDown)
			{
				Hide();
			}
			else
			{
				Show();
			}
		});

		m_tText = transform.Find("Text").GetComponent<NativeTextSprite>();
		m_tText.SetTextWithLimitWidth(StringConfig.GetString("LawDescribe"), 900);
		// The text color is a light grey, with RGB 0.863 on each channel.
		m_tText.textMesh.Color = new Color(0.8627451f, 0.8627451f, 0.8627451f);
		m_tText.transform.localPosition = new Vector3(0, 25.5f, -1.25f);
	}

	void Start()
	{
		ShowAndAutoHide();
	}
}
