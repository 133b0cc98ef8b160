/*
 * Shows a country flag loaded asynchronously by name, optionally with a clipping shader chosen by
 * multiSumCircle.
 */
using UnityEngine;

[RequireComponent(typeof(Sprite))]
public class FlagView : BaseMonoBehaviour
{
    public bool multiSumCircle;
    // Settings callers give the flag; none changes how it draws.
    public bool isBehaviro;
    public bool autoSelectedCountry;

    void Awake()
    {
        // Applies the inspector value of multiSumCircle.
        if (multiSumCircle)
        {
            sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
        }
    }

    //主要是 在有使用loading时 设置是否需要用新的shader,但loading是在使用时才设置资源，如果在使用loading时先设置是否clip需求，再设置资源，这样就会发生不显示的情况。
    public void SetClip(bool b)
    {
        multiSumCircle = b;                  
        // Passing false only stores the flag; the current shader stays as it is.
        if (b)
        {
            sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
        }
    }
    public string FlagName
    {
        set
        {
            // Each set starts a new asynchronous load. A result arriving after the component is
            // destroyed is ignored by the this == null check.
            FlagAssetManager.LoadImageAsync(value, f =>
            {
                if (this == null)
                {
                    return;
                }
                sprite.SetImageRegion(f);
                // Reapplies the clip shader after the region is set.
                if (multiSumCircle)
                {
                    sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
                }
            });
        }
    }
}
