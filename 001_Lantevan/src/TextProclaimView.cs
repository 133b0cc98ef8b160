/*
 * Plain text page, 600 by 400, whose only setter writes the message label.
 */
using UnityEngine;

public class TextProclaimView : UIContainerItem
{
    [SerializeField]
    private NativeTextSprite _message;

    public string message
    {
        set
        {
            _message.text = value;
        }
    }

    public override Vector2 vectorSize
    {
        get
        {
            return new Vector2(600, 400);
        }
    }
}
