/*
 * Drives the look of one login reward entry through write-only properties: the reward text, a
 * light effect, a grey-scale state, the icon region and a gradient colour for the reward kind.
 * Both isActived and type rewrite the text gradient, so whichever is set last decides the colours.
 */
using UnityEngine;

public class LoginRewardItem : MonoBehaviour
{
    public enum RewardType
    {
        Cash,
        Gold
    }

    [SerializeField]
    private NativeTextSprite m_txtReward;

    [SerializeField]
    private GameObject m_vxLight;



    /// <summary>
    /// Shows the amount with a plus sign, so 50 becomes "+50".
    /// </summary>
    public int amount
    {
        set
        {
            m_txtReward.text = "+" + value;
        }
    }

    public bool isCompleted
    {
        set
        {
            // Shows the light effect while the reward is completed and hides it otherwise.
            m_vxLight.gameObject.SetActive(value);
        }
    }

    public bool isActived
    {
        set
        {
            // Only true changes anything; setting false leaves the shader and the gradient as they
            // are.
            if (value)
            {
                GetComponent<Sprite>().ChangeShaderTo("DragRacing/GreyScale");
                m_txtReward.textMesh.useGradient = true;
                m_txtReward.textMesh.topColor = new Color32(220, 220, 220, 255);
                m_txtReward.textMesh.botColor = new Color32(140, 140, 140, 255);
                m_txtReward.textMesh.ApplyGradient();
            }
        }
    }

    public TextureRegion iconImage
    {
        set
        {
            GetComponent<Sprite>().SetImageRegion(value);
        }
    }
    public RewardType type
    {
        set
        {
            Color topColor = Color.white;
            Color bottomColor = Color.white;
            // A value outside Cash and Gold keeps the white defaults.
            switch (value)
            {
                case RewardType.Cash:
                    topColor = GameConstant.DOLLOR_COLOR[0];
                    bottomColor = GameConstant.DOLLOR_COLOR[1];
                    break;
                case RewardType.Gold:
                    topColor = GameConstant.GOLD_COLOR[0];
                    bottomColor = GameConstant.GOLD_COLOR[1];
                    break;
            }
            m_txtReward.textMesh.useGradient = true;
            m_txtReward.textMesh.topColor = topColor;
            m_txtReward.textMesh.botColor = bottomColor;
            m_txtReward.textMesh.ApplyGradient();
        }
    }
}
