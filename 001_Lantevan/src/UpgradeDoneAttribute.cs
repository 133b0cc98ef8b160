/*
 * Shows one attribute's change after an upgrade as a label, old value, arrow and new value,
 * colouring the arrow and the new value by whether the change counts as good.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using Lantevan;

public class UpgradeDoneAttribute : MonoBehaviour
{
    /// <summary>
    /// Chooses whether a rise shows green and a fall red, or the reverse.
    /// </summary>
    public enum AttributeType
    {
        UpGreenDownRed,
        UpRedDownGreen
    }

    [SerializeField]
    private NativeTextSprite _attribute;
    [SerializeField]
    private NativeTextSprite _oldValue;
    [SerializeField]
    private NativeTextSprite _newValue;
    [SerializeField]
    private Sprite _arrow;

    public void SetAttribute(string att, AttributeType type, int oldValue, int newValue)
    {
        _attribute.text = att + ":";

        // Equal values count as no rise, so 10 to 10 shows red under UpGreenDownRed and green
        // under UpRedDownGreen; 10 to 12 under UpGreenDownRed shows green.
        if(type == AttributeType.UpGreenDownRed)
        {
            if(oldValue < newValue)
            {
                _arrow.meshWrapper.Color = Color.green;
                _newValue.textMesh.Color = Color.green;
            }
            else
            {
                _arrow.meshWrapper.Color = Color.red;
                _newValue.textMesh.Color = Color.red;
            }
        }
        else if(type == AttributeType.UpRedDownGreen)
        {
            if (oldValue < newValue)
            {
                _arrow.meshWrapper.Color = Color.red;
                _newValue.textMesh.Color = Color.red;
            }
            else
            {
                _arrow.meshWrapper.Color = Color.green;
                _newValue.textMesh.Color = Color.green;
            }
        }

        _oldValue.text = oldValue.ToString();
        _newValue.text = newValue.ToString();
    }
}
