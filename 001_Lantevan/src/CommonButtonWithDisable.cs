/*
 * A pressable sprite that can also be turned off: Enable toggles whether touches are accepted and
 * switches between a normal shader and a greyscale one.
 */
using UnityEngine;

[RequireComponent(typeof(Sprite), typeof(TouchableObject))]
public class CommonButtonWithDisable : BaseMonoBehaviour 
{
    public TextureRegion disableRegion;
    public TextureRegion defaultRegion;

    void Awake()
    {
        // Touch down shows defaultRegion and plays the click sound; release shows disableRegion.
        touchableObject.SetDownEvent(() =>
        {
            sprite.SetImageRegion(defaultRegion);
            AudioController.PlayButtonClick();
            return true;
        });

        touchableObject.SetUpEvent(() =>
        {
            sprite.SetImageRegion(disableRegion);
        });
    }

    /// <summary>
    /// true enables touch with the normal shader, false disables it and greys the sprite.
    /// </summary>
    public bool Enable
    {
        set
        {
            // Only touch and shader change here; the image region is left as it is.
            if (value)
            {
                touchableObject.IsTouchEnable = true;
                sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
            }
            else
            {
                touchableObject.IsTouchEnable = false;
                sprite.ChangeShaderTo("DragRacing/GreyScale");
            }
        }
    }
}
