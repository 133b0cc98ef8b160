/*
 * A tip bar that shows the level needed to unlock a tier. It rests at y = -615, slides to y = -65
 * in 0.5 s on Show, slides back on Hide, and is deactivated once the hide finishes.
 */
using UnityEngine;

public class UnlockTipBar : MonoBehaviour
{
	[SerializeField]
	NativeRichText m_Text;

	void Awake()
	{
		transform.localPosition = new Vector3(0, -615, 1);
	}

	public int Level
	{
		set
		{
			// The localized text is followed by the level in a colored tag, for example 15 becomes
			// "... <color=#ffda2cff>15</color>".
			m_Text.GetComponent<TextMesh>().text = 
				string.Format(StringConfig.GetString("DesUnlockInLevel") + " <color=#ffda2cff>{0}</color>", value);
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
		iTween.MoveTo(gameObject, iTween.Hash(
			"islocal", true,
			"position", new Vector3(0, -65, 1),
			"time", 0.5f));

	}

	public void Hide()
	{

		iTween.MoveTo(gameObject, iTween.Hash(
			"islocal", true,
			"position", new Vector3(0, -615, 1),
			"time", 0.5f,
			"oncomplete", "OnHideComplete"));
	}

	void OnHideComplete()
	{
		gameObject.SetActive(false);
	}
}
