/*
 * A button whose background and icon both switch to their pressed regions on touch down and back
 * to their defaults on release, with a text label set once.
 */
using UnityEngine;

public class ButtonWithIconAndLabel : BaseMonoBehaviour 
{
    public Sprite icon;
    public NativeTextSprite sprite_Label;

    public void Initialize(TextureRegion defaultRegion, TextureRegion clickRegion, TextureRegion defaultIconRegion, TextureRegion clickIconRegion,string label)
    {
        // Both default regions are applied immediately, so the button looks right before the first
        // touch.
        sprite.SetImageRegion(defaultRegion);
        icon.SetImageRegion(defaultIconRegion);
        touchableObject.SetDownEvent(() =>
        {
            sprite.SetImageRegion(clickRegion);
            icon.SetImageRegion(clickIconRegion);
        });

        touchableObject.SetUpEvent(() =>
        {
            sprite.SetImageRegion(defaultRegion);
            icon.SetImageRegion(defaultIconRegion);
        });

        sprite_Label.text = label;
    }
}
