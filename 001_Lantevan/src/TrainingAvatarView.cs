/*
 * Avatar badge for a training opponent that sets its portrait, a width-clipped name, a greyscale
 * or normal shader and a row of fuel icons.
 */
using UnityEngine;

public class TrainingAvatarView : MonoBehaviour
{
    public TextureRegion fuelBlueImage;
    public TextureRegion fuelEmptyImage;

    [SerializeField]
    private Sprite avatarBorder;
    [SerializeField]
    private NativeTextSprite labelName;
    [SerializeField]
    private Sprite[] fuels;

    public int gearCount
    {
        set
        {
            for (int i = 0; i < fuels.Length; i++)
            {
                Sprite sprite = fuels[i];

                TextureRegion texture;
                // The first value icons get the blue image and the rest the empty one. With four
                // icons and value 2 that is blue, blue, empty, empty, and any value of zero or
                // below leaves all of them empty.
                if (i < value)
                    texture = fuelBlueImage;
                else
                    texture = fuelEmptyImage;

                sprite.SetImageRegion(texture);
            }
        }
    }

    public string playerName
    {
        set
        {
            this.labelName.SetClipTextWithLimitWidth(value, 125);
        }
    }

    public TextureRegion avatarImage
    {
        set
        {
            this.avatarBorder.SetImageRegion(value);
        }
    }

    public bool isLabelNameShow
    {
        set
        {
            this.labelName.gameObject.SetActive(value);
        }
    }

    public bool isGray
    {
        set
        {
            // Setting false restores the unlit transparent shader, so the grey look can be
            // switched on and off freely.
            if (value)
                avatarBorder.ChangeShaderTo("DragRacing/GreyScale");
            else
                avatarBorder.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");

        }
    }
}
