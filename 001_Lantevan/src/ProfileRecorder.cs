/*
 * A fixed 250 by 35 list row; its setters write a label, a value text and the value's color into
 * two text sprites.
 */
using UnityEngine;

public class ProfileRecorder : UIContainerItem
{
    [SerializeField]
    private NativeTextSprite _name;
    [SerializeField]
    private NativeTextSprite _value;

    public string Name { set { _name.text = value; } }
    public string recordValue { set { _value.text = value.ToString(); } }
    public Color valueColor { set { _value.textMesh.Color = value; } }
    public override Vector2 vectorSize { get { return new Vector2(250, 35); } }

}
