/*
 * Drives one pressable garage menu button made of a background sprite, a label sprite and a text
 * mesh. Either initializer sets the released look. It also installs press and release handlers
 * that swap the background and label regions and recolor the text, using solid colors in Initilize
 * or a top and bottom gradient in InitilizeForLabelGradual. flipText must be set before
 * initializing, because it picks which background image pair is loaded. The setters then adjust
 * text, touchability, the premium badge and the tip count after setup.
 */
using UnityEngine;

public class GarageEntryItemView : BaseMonoBehaviour 
{
    /// <summary>
    /// Read only inside the initializers. Setting it afterwards does not change images that are
    /// already loaded.
    /// </summary>
    public bool flipText = false;

    [SerializeField]
    private Sprite mBackgroundSprite;
    [SerializeField]
    private Sprite mLabelSprite;
    [SerializeField]
    private TipPointView mIsTipPoint;
    [SerializeField]
    private NativeTextSprite mTextCmp;
    [SerializeField]
    private Sprite mPremiumBackground;

    /// <summary>
    /// The premium badge starts hidden. Callers turn it on later through PremiumShown.
    /// </summary>
    void Awake () 
    {
        PremiumShown = false;
    }

    void OnDestroy ()
    {

    }

    public void Initilize (
        TextureRegion labelWhenUp, TextureRegion labelWhenDown, 
        Color textColorWhenUp, Color textColorWhenDown, float scale = 1)
    {
        // The "0" region is the pressed background and the "1" region is the released one. The
        // down and up handlers switch between them.
        TextureRegion newGarageUpgradeUIButton1;
        TextureRegion newGarageUpgradeUIButton0;
        if (!this.flipText)
        {
            newGarageUpgradeUIButton0 = CommonAssetManager.LoadImage(R.UICommons_Regions.newGarageUpgradeUIButton0);
            newGarageUpgradeUIButton1 = CommonAssetManager.LoadImage(R.UICommons_Regions.newGarageUpgradeUIButton1);
        }
        else
        {
            newGarageUpgradeUIButton0 = CommonAssetManager.LoadImage(R.UICommons_Regions.newgaragereverseuibutton0);
            newGarageUpgradeUIButton1 = CommonAssetManager.LoadImage(R.UICommons_Regions.newgaragereverseuibutton1);
        }
        
        mBackgroundSprite.SetImageRegion (newGarageUpgradeUIButton1);
        // Each handler closes over this call's regions and colors. Calling the initializer again
        // replaces both handlers with new values.
        mBackgroundSprite.touchableObject.SetDownEvent (delegate() 
        {
            mBackgroundSprite.SetImageRegion (newGarageUpgradeUIButton0);
            mLabelSprite.SetImageRegion (labelWhenDown);
            mTextCmp.textMesh.Color = textColorWhenDown;
        });
        mBackgroundSprite.touchableObject.SetUpEvent (delegate() 
        {
            mBackgroundSprite.SetImageRegion (newGarageUpgradeUIButton1);
            mLabelSprite.SetImageRegion (labelWhenUp);
            mTextCmp.textMesh.Color = textColorWhenUp;
        });
        // Stretches only the background horizontally. The text and label keep their size.
        mBackgroundSprite.transform.localScale = new Vector3 (scale, 1, 1);

        mLabelSprite.SetImageRegion (labelWhenUp);
        mTextCmp.textMesh.Color = textColorWhenUp;

        // The badge and tip point x follow the stretch so they stay at the button's right edge. At
        // scale 1.2 they land at 58.8 and 66.
        mPremiumBackground.transform.localPosition = new Vector3 (49 * scale, 28, -4);
        mIsTipPoint.transform.localPosition = new Vector3 (55 * scale, 28, -2);
    }

    /// <summary>
    /// Works like Initilize, but each state sets a top and bottom color and calls ApplyGradient so
    /// the gradient is rebuilt after every change.
    /// </summary>
    public void InitilizeForLabelGradual (
        TextureRegion labelWhenUp, TextureRegion labelWhenDown, 
        Color topColorWhenUp, Color bottomColorWhenUp,
        Color topColorWhenDown, Color bottomColorWhenDown,
        float scale = 1)
    {
        TextureRegion newGarageUpgradeUIButton1;
        TextureRegion newGarageUpgradeUIButton0;
        if (!this.flipText)
        {
            newGarageUpgradeUIButton0 = CommonAssetManager.LoadImage(R.UICommons_Regions.newGarageUpgradeUIButton0);
            newGarageUpgradeUIButton1 = CommonAssetManager.LoadImage(R.UICommons_Regions.newGarageUpgradeUIButton1);
        }
        else
        {
            newGarageUpgradeUIButton0 = CommonAssetManager.LoadImage(R.UICommons_Regions.newgaragereverseuibutton0);
            newGarageUpgradeUIButton1 = CommonAssetManager.LoadImage(R.UICommons_Regions.newgaragereverseuibutton1);
        }
        
        mBackgroundSprite.SetImageRegion (newGarageUpgradeUIButton1);
        mBackgroundSprite.touchableObject.SetDownEvent (() => {
            mBackgroundSprite.SetImageRegion (newGarageUpgradeUIButton0);
            mLabelSprite.SetImageRegion (labelWhenDown);
            mTextCmp.textMesh.useGradient = true;
            mTextCmp.textMesh.topColor = topColorWhenDown;
            mTextCmp.textMesh.botColor = bottomColorWhenDown;
            mTextCmp.textMesh.ApplyGradient();
        });
        mBackgroundSprite.touchableObject.SetUpEvent (() => {
            mBackgroundSprite.SetImageRegion (newGarageUpgradeUIButton1);
            mLabelSprite.SetImageRegion (labelWhenUp);
            mTextCmp.textMesh.useGradient = true;
            mTextCmp.textMesh.topColor = topColorWhenUp;
            mTextCmp.textMesh.botColor = bottomColorWhenUp;
            mTextCmp.textMesh.ApplyGradient();
        });
        mBackgroundSprite.transform.localScale = new Vector3 (scale, 1, 1);
        
        mLabelSprite.SetImageRegion (labelWhenUp);
        mTextCmp.textMesh.useGradient = true;
        mTextCmp.textMesh.topColor = topColorWhenUp;
        mTextCmp.textMesh.botColor = bottomColorWhenUp;
        mTextCmp.textMesh.ApplyGradient();

        mPremiumBackground.transform.localPosition = new Vector3 (49 * scale, 28, -4);
        mIsTipPoint.transform.localPosition = new Vector3 (55 * scale, 28, -2);
    }

    public string overridedText
    {
        set
        {
            // A non-empty value replaces the text and refits its scale to the space. An empty
            // string hides the text object instead.
            if (value != string.Empty)
            {
                mTextCmp.text = value;
                mTextCmp.GetComponent<TextScaleFit>().Fit();
            }
            else
                mTextCmp.gameObject.SetActive (false);
        }
    }

    public bool PremiumShown
    {
        set
        {
            mPremiumBackground.gameObject.SetActive (value);
        }
    }

    public bool isPickableToDoAction
    {
        set
        {
            // When false, touches are ignored, so the press/release swaps and the click handler
            // never fire.
            mBackgroundSprite.touchableObject.IsTouchEnable = value;
        }
    }

    /// <summary>
    /// Each click plays the shared click sound before running the given action. Calling this again
    /// replaces the previous click handler.
    /// </summary>
    public void SetClickEvent (System.Action act)
    {
        System.Action temp = act;
        mBackgroundSprite.touchableObject.SetClickEvent (delegate() 
                                                         {
            AudioController.PlayClick0 ();
            temp ();
        });
    }

    public int isTipPoint
    {
        set
        {
            mIsTipPoint.tipNumber = value;
        }
    }
}
