/*
 * Draws one tier tab of the race info panel: a background, a "T" label, a badge and a status icon.
 * IsSelected switches between the selected and unselected layouts and then re-applies TabStatus.
 * TabStatus picks the icon set that matches the selection and the icon for the current status.
 * Because TabStatus reads isSelected, IsSelected must store its flag before re-applying the
 * status.
 */
using UnityEngine;

public class RacingInfoTabView : BaseMonoBehaviour
{
	public enum Status
	{
		BeforeRacing,
		Racing,
		RacingAndEventHappen,
		Exit,
		Award,
		Hurry
	}

	 [SerializeField]
	private TextureRegion ࢱ;
	 [SerializeField]
	private TextureRegion hhc;
	 [SerializeField]
	private TextureRegion ࢢ;
	 [SerializeField]
	private TextureRegion hhd;
	 [SerializeField]
	private TextureRegion ࡩ;
	 [SerializeField]
	private TextureRegion ࢡ;
	 [SerializeField]
	private TextureRegion hhe;
	 [SerializeField]
	private TextureRegion hhf;
	 [SerializeField]
	private TextureRegion ࢉ;
	 [SerializeField]
	private TextureRegion ࠄ;
	 [SerializeField]
	private TextureRegion ࡺ;
	 [SerializeField]
	private TextureRegion hhg;
	 [SerializeField]
	private TextureRegion hhh;
	 [SerializeField]
	private TextureRegion hhi;
	 [SerializeField]
	private NativeTextSprite hhj;
	 [SerializeField]
	private Sprite hhk;
	 [SerializeField]
	private Sprite ࣈ;

	private int tabIndex;
	private bool isSelected;
	private Status status;

	public int TabIndex {
		set {
			tabIndex = value;
			// Labels are 1-based, so index 0 shows "T1".
			hhj.text = "T" + (value + 1);
		}
	}

	public bool IsSelected {
		get {
			return isSelected;
		}
		set {
			isSelected = value;
			// Re-applies the stored status after isSelected changes so the icons switch to the
			// selected or unselected set.
			TabStatus = status;
			if (value) {
				sprite.SetImageRegion(hhh);
				// The selected tab moves 7 units right of its resting x and to z = -2, in front of
				// its neighbours, which sit between -1 and -0.5.
				transform.localPosition = new Vector3(-376 + 106 * tabIndex, -10f, -2f);
				hhk.transform.localPosition = new Vector3(37f, 6.5f, -1f);
				hhj.transform.localScale = new Vector3(1f, 1f, 1f);
				hhj.transform.localPosition = new Vector3(0f, 14f, -1f);
				hhj.textMesh.useGradient = false;
				hhj.textMesh.Color = new Color(0.5058824f, 0.8f, 0.89411765f);
				return;
			}
			sprite.SetImageRegion(hhi);
			// Restores the resting position used by RacingInfoPanelView.InitTabBar, so tab 3
			// returns to (-65, -10, -0.7).
			transform.localPosition = new Vector3(-383 + 106 * tabIndex, -10f, -1f + 0.1f * (float)tabIndex);
			hhk.transform.localPosition = new Vector3(37.5f, 5.5f, -1f);
			hhj.transform.localScale = new Vector3(0.6f, 0.72f, 1f);
			hhj.transform.localPosition = new Vector3(0f, 10f, -1f);
			hhj.textMesh.useGradient = true;
			hhj.textMesh.topColor = new Color(0.07058824f, 0.5137255f, 0.81960785f, 1f);
			hhj.textMesh.botColor = new Color(0.07058824f, 0.3882353f, 0.6117647f, 1f);
			hhj.textMesh.ApplyGradient();
		}
	}

	public Status TabStatus {
		get {
			return status;
		}
		set {
			status = value;
			TextureRegion awardIcon;
			TextureRegion racingIcon;
			TextureRegion eventIcon;
			TextureRegion badgeIcon;
			TextureRegion exitIcon;
			TextureRegion hurryIcon;
			if (isSelected) {
				awardIcon = ࢱ;
				racingIcon = hhc;
				eventIcon = ࢢ;
				badgeIcon = hhd;
				exitIcon = ࡩ;
				hurryIcon = ࢡ;
				// For Hurry, the icon sits slightly further left and is tilted 35 degrees
				// clockwise; every other status keeps it upright.
				if (value != Status.Hurry) {
					ࣈ.transform.localPosition = new Vector3(48f, 13f, -2f);
					ࣈ.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
				} else {
					ࣈ.transform.localPosition = new Vector3(43f, 13.5f, -2f);
					ࣈ.transform.localEulerAngles = new Vector3(0f, 0f, -35f);
				}
			} else {
				awardIcon = hhe;
				racingIcon = hhf;
				eventIcon = ࢉ;
				badgeIcon = ࠄ;
				exitIcon = ࡺ;
				hurryIcon = hhg;
				if (value != Status.Hurry) {
					ࣈ.transform.localPosition = new Vector3(44.5f, 9.5f, -2f);
					ࣈ.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
				} else {
					ࣈ.transform.localPosition = new Vector3(40f, 11f, -2f);
					ࣈ.transform.localEulerAngles = new Vector3(0f, 0f, -35f);
				}
			}
			switch (value)
			{
			// BeforeRacing hides the badge and clears the status icon; every other status shows
			// the badge and one matching icon. The badge region is set even while the badge is
			// hidden, so it is ready when a later status shows it.
			case Status.BeforeRacing:
				hhk.gameObject.SetActive(false);
				hhk.SetImageRegion(badgeIcon);
				ࣈ.SetImageRegionToNull();
				break;
			case Status.Racing:
				hhk.gameObject.SetActive(true);
				hhk.SetImageRegion(badgeIcon);
				ࣈ.SetImageRegion(racingIcon);
				break;
			case Status.RacingAndEventHappen:
				hhk.gameObject.SetActive(true);
				hhk.SetImageRegion(badgeIcon);
				ࣈ.SetImageRegion(eventIcon);
				break;
			case Status.Award:
				hhk.gameObject.SetActive(true);
				hhk.SetImageRegion(badgeIcon);
				ࣈ.SetImageRegion(awardIcon);
				break;
			case Status.Exit:
				hhk.gameObject.SetActive(true);
				hhk.SetImageRegion(badgeIcon);
				ࣈ.SetImageRegion(exitIcon);
				break;
			case Status.Hurry:
				hhk.gameObject.SetActive(true);
				hhk.SetImageRegion(badgeIcon);
				ࣈ.SetImageRegion(hurryIcon);
				break;
			}
		}
	}
}
