/*
 * Shows a club logo chosen by numeric ID, loading the asset named "clubLogo_" plus the ID; for
 * example, 7 loads "clubLogo_7".
 */
using UnityEngine;

[RequireComponent(typeof(Sprite))]
public class ClubLogoView : BaseMonoBehaviour
{
    int id;
    public bool multiSumCircle;

    public int LogoID
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
            // Negative IDs clear the image, but the ID is still stored and returned by the getter.
            if (value < 0)
            {
                sprite.SetImageRegionToNull();
            }
            else
            {
                sprite.SetImageRegion(ClubAssetManager.LoadLogo("clubLogo_" + value));
                // The shader switch follows the region change, and only when multiSumCircle is on.
                if (multiSumCircle)
                {
                    sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
                }
            }
        }
    }    
}
