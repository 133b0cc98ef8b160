/*
 * Shows an award as an icon plus a number. Setting Type picks the icon and, outside club mode, a
 * two-colour text gradient. Setting Value writes the amount to one of two labels, chosen by
 * isClub. The two setters are independent, so callers set both.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol;
using Lantevan.JallaBex.Protocol.Common;

public class AwardView : BaseMonoBehaviour 
{
    [SerializeField]
    private Sprite awardIcon;
    [SerializeField]
    private NativeTextSprite awardLabel;
    public bool isClub;
    [SerializeField]
    private TextSprite label;
    public bool isAdd;

    public AwardType Type
    {
        set
        {
            TextureRegion region = null;
            Color startColor = Color.white;
            Color endColor = Color.white;
            // Dollor, Gold and Glory each load their icon and a start/end colour pair. Any other
            // value leaves region null and both colours white before they are applied.
            switch (value)
            {
                case AwardType.Dollor:
                    region = CommonAssetManager.LoadImage(R.UICommons_Regions.icon_dollor);
                    startColor = GameConstant.DOLLOR_COLOR[0];
                    endColor = GameConstant.DOLLOR_COLOR[1];
                    break;
                case AwardType.Gold:
                    region = CommonAssetManager.LoadImage(R.UICommons_Regions.icon_gold);
                    startColor = GameConstant.GOLD_COLOR[0];
                    endColor = GameConstant.GOLD_COLOR[1];
                    break;
                case AwardType.Glory:
                    region = CommonAssetManager.LoadImage(R.UICommons_Regions.glory0);
                    startColor = GameConstant.GLORY_COLOR[0];
                    endColor = GameConstant.GLORY_COLOR[1];
                    break;
            }

            awardIcon.SetImageRegion(region);
            // Club mode skips the gradient, because its number goes to the separate label field
            // instead of awardLabel.
            if (!isClub)
            {
                awardLabel.textMesh.useGradient = true;
                awardLabel.textMesh.topColor = startColor;
                awardLabel.textMesh.botColor = endColor;
                awardLabel.textMesh.ApplyGradient();
            }
        }
    }

    public int Value
    {
        set
        {
            if (!isClub)
            {
                // With isAdd, positive amounts get a plus sign: 5 shows "+5", while 0 stays "0"
                // and -3 stays "-3".
                if (value > 0 && isAdd)
                {
                    awardLabel.text = "+" + value;
                }
                else
                {
                    awardLabel.text = value.ToString();
                }
            }
            else
            {
                label.text = value.ToString();
            }
        }
    }
}
