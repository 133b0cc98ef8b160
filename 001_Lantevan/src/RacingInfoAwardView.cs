/*
 * Styles a group of award icons and amount labels for one award type and sets the amounts by slot.
 * Setting AType loads one icon for every icon sprite and applies the same top and bottom gradient
 * colors to every label.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class RacingInfoAwardView : MonoBehaviour
{
	 [SerializeField]
	private Sprite[] hgj;
	 [SerializeField]
	private NativeTextSprite[] ࡽ;

	public AwardType AType {
		set {
			TextureRegion icon = null;
			Color topColor = Color.white;
			Color bottomColor = Color.white;
			// A type without a case leaves the icon null and both colors white.
			switch (value) {
			case AwardType.Dollor:
				icon = CommonAssetManager.LoadImage(R.UICommons_Regions.icon_dollor);
				topColor = GameConstant.DOLLOR_COLOR[0];
				bottomColor = GameConstant.DOLLOR_COLOR[1];
				break;
			case AwardType.Gold:
				icon = CommonAssetManager.LoadImage(R.UICommons_Regions.icon_gold);
				topColor = GameConstant.GOLD_COLOR[0];
				bottomColor = GameConstant.GOLD_COLOR[1];
				break;
			case AwardType.Glory:
				icon = CommonAssetManager.LoadImage(R.UICommons_Regions.glory0);
				topColor = GameConstant.GLORY_COLOR[0];
				bottomColor = GameConstant.GLORY_COLOR[1];
				break;
			}
			for (int i = 0; i < hgj.Length; i++) {
				hgj[i].SetImageRegion(icon);
			}
			for (int j = 0; j < ࡽ.Length; j++) {
				ࡽ[j].textMesh.useGradient = true;
				ࡽ[j].textMesh.topColor = topColor;
				ࡽ[j].textMesh.botColor = bottomColor;
				ࡽ[j].textMesh.ApplyGradient();
			}
		}
	}

	/// <summary>
	/// index must fall within the label array. The info panel fills slots 0 to 2.
	/// </summary>
	public void SetAwardValue(int index, int amount)
	{
		ࡽ[index].text = amount.ToString();
	}

}
