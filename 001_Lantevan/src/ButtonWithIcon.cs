/*
 * Turns a touchable sprite into a button that swaps its background region on press and release
 * while its icon stays fixed.
 */
using UnityEngine;

[RequireComponent(typeof(TouchableObject))]
public class ButtonWithIcon : BaseMonoBehaviour 
{
    public Sprite icon;

    public void Initialize(TextureRegion defaultRegion, TextureRegion clickRegion, TextureRegion iconRegion)
    {

        sprite.SetImageRegion(defaultRegion);
        icon.SetImageRegion(iconRegion);
        // The handlers keep the regions passed to this call.
        touchableObject.SetDownEvent(() =>
        {
            sprite.SetImageRegion(clickRegion);
        });

        touchableObject.SetUpEvent(() =>
        {
            sprite.SetImageRegion(defaultRegion);
        });
    }
}
