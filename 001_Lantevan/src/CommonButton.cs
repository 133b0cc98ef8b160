/*
 * A standard pressable sprite: touch down shows clickRegion and plays a click sound, and release
 * restores defaultRegion. The label is exposed read-only so callers can set its text.
 */
using UnityEngine;

[RequireComponent(typeof(Sprite), typeof(TouchableObject))]
public class CommonButton : BaseMonoBehaviour
{
    public TextureRegion defaultRegion;
    public TextureRegion clickRegion;
    [SerializeField]
    private NativeTextSprite label;

    /// <summary>
    /// The sound name passed to AudioController.Play on each press; callers can swap it through
    /// ClickSound at any time, because the handler reads it when the touch happens.
    /// </summary>
    private string clickSound = "buttonClick";

    public string ClickSound
    {
        get
        {
            return clickSound;
        }
        set
        {
            clickSound = value;
        }
    }

    // Use this for initialization
    private void Awake()
    {
        touchableObject.SetDownEvent(() =>
        {
            sprite.SetImageRegion(clickRegion);
            AudioController.Play(ClickSound);
            return true;
        });

        touchableObject.SetUpEvent(() =>
        {
            sprite.SetImageRegion(defaultRegion);
        });
    }

    public NativeTextSprite NTS_Label
    {
        get
        {
            return label;
        }
    }
}
