/*
 * A labelled button whose pressed and normal images come from public fields, so they can be set in
 * the inspector or through Initialize.
 */
using UnityEngine;

public class ButtonWithLabel : BaseMonoBehaviour 
{
	public NativeTextSprite sprite_Label;
	public TextureRegion defaultRegion;
    public TextureRegion clickRegion;

    void Awake()
    {
        // The handlers read defaultRegion and clickRegion at touch time, so regions assigned later
        // by Initialize still take effect.
        touchableObject.SetDownEvent(() =>
            {
                sprite.SetImageRegion(clickRegion);
            });
        touchableObject.SetUpEvent(() =>
            {
                sprite.SetImageRegion(defaultRegion);
            });
    }

    public void Initialize(TextureRegion normalRegion, TextureRegion downRegion, string label)
    {
			defaultRegion = normalRegion;
			clickRegion = downRegion;
			Initialize(label);
    }

	
	public void Initialize(string label)
	{
			// Shows whatever defaultRegion is already set and writes the label.
			sprite.SetImageRegion(defaultRegion);
			sprite_Label.text = label;
	}
}
