/*
 * A button with a background and an icon that both change on press: down shows downRegion and
 * disableRegion, and release shows defaultRegion and iconRegion.
 */
using UnityEngine;

[RequireComponent(typeof(Sprite), typeof(TouchableObject))]
public class CommonButtonWithIconAndLabel : BaseMonoBehaviour 
{
	public TextureRegion defaultRegion;
    public TextureRegion downRegion;

    public TextureRegion iconRegion;
    public TextureRegion disableRegion;

    public Sprite icon;
    public NativeTextSprite label;

    // Use this for initialization
    void Awake()
    {
        // Awake only registers handlers; these regions first appear on a touch.
        touchableObject.SetDownEvent(() =>
        {
            sprite.SetImageRegion(downRegion);
            icon.SetImageRegion(disableRegion);
        });

        touchableObject.SetUpEvent(() =>
        {
            sprite.SetImageRegion(defaultRegion);
            icon.SetImageRegion(iconRegion);
        });
    }
}
