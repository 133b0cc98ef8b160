/*
 * Builds and animates the remodel menu that slides up when the garage switches to the Remodel
 * page. Awake creates five GarageEntryItemView buttons side by side, sets up the help icon and
 * subscribes to page changes. OnPageChanged then calls Show or Hide as the Remodel page is entered
 * or left. Show and Hide tween the menu between y -240 and y -380. A tutorial hook fires when the
 * show animation completes, and the object is deactivated when the hide animation completes.
 */
using UnityEngine;

public class RemodelEntryMenuView : MonoBehaviour 
{
    public GameObject PrefabItem;
    
    /// <summary>
    /// The index-2 item, kept so Show can toggle its premium badge from the decal-sale state.
    /// </summary>
    private GarageEntryItemView labelGradualPremiumItem;

    /// <summary>
    /// Text keys for items 0–4. The two end slots have no label key.
    /// </summary>
    private string[] labelNames = new string[]
    {
        string.Empty, "LabelUpgrade", "LabelCustomize", "LabelPlates", 
        string.Empty
    };

    [SerializeField]
    private TouchableObject mHelpIcon;

    void Awake ()
    {
        // Items 0 and 4 have no label images and are made untouchable, and ToIndex has no case for
        // them, so they act only as visual end pieces.
        CreateItem (null, null, 0).isPickableToDoAction = false;
        CreateItem (R.Garage_NoAtlasRegions.newtipsdown, R.Garage_NoAtlasRegions.newtipsup, 1);
        labelGradualPremiumItem = CreateItem (R.Garage_Regions.newgaragepremiumup, R.Garage_Regions.newgaragepremiumdown, 2);
        CreateItem (R.Garage_NoAtlasRegions.newdataback1, R.Garage_NoAtlasRegions.newdataback, 3);
        CreateItem (null, null, 4).isPickableToDoAction = false;

        // The handler stays registered while the menu is inactive, so page changes can still
        // reopen it. OnDestroy removes it.
        GaragePageController.delegateOnPageChange += OnPageChanged;

        mHelpIcon.transform.localPosition = new Vector3 (360, 46, -6);
        mHelpIcon.touchableBoundsIsCustomed = true;
        // A 60×60 touch area centered on the icon.
        mHelpIcon.touchableBoundsRect = new Rect (-30, -30, 60, 60);
        // Pressing cancels any running scale tween and shrinks the icon to half size. Releasing
        // springs it back to full size over one second with an elastic ease.
        mHelpIcon.SetDownEvent (delegate() 
        {
            iTween.Stop (mHelpIcon.gameObject);
            mHelpIcon.transform.localScale = new Vector3 (0.5f, 0.5f, 1);
        });
        mHelpIcon.SetUpEvent (delegate() 
        {
            iTween.ScaleTo (mHelpIcon.gameObject, iTween.Hash("scale", new Vector3 (1, 1, 1),  "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
        });
        mHelpIcon.SetClickEvent (delegate() {
            HelpCenter.LoadRefit ();
        });
    }

    void OnDestroy ()
    {
        GaragePageController.delegateOnPageChange -= OnPageChanged;
    }

    void Start ()
    {
        // The menu starts inactive and parked at y -380. It stays that way until the Remodel page
        // triggers Show.
        gameObject.SetActive (false);

        Vector3 offPosition = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition (new Vector3 (0, -380, -1));
        transform.localPosition = offPosition;
    }

    void OnPageChanged (GaragePageController.PageType prePage, GaragePageController.PageType nextPage)
    {
        // Hide is checked before Show, so when both pages are Remodel the menu hides and then
        // immediately starts showing again.
        if (prePage == GaragePageController.PageType.Remodel)
            Hide ();

        if (nextPage == GaragePageController.PageType.Remodel)
            Show ();
    }

    /// <summary>
    /// Each item is flipped and initialized with fixed gray text colors at scale 1.2. Items are
    /// spaced 170.8 apart from -341.6 (index 0 at -341.6, index 2 at 0, index 4 at 341.6), and z
    /// rises by 0.1 per index so later items sit slightly further back.
    /// </summary>
    GarageEntryItemView CreateItem (string labelWhenUp, string labelWhenDown, int index)
    {
        TextureRegion regionLabelWhenUp = null;
        TextureRegion regionLabelWhenDown = null;
        if (labelWhenUp != null)
            regionLabelWhenUp = GarageAssetManager.LoadImage(labelWhenUp);
        if (labelWhenDown != null)
            regionLabelWhenDown = GarageAssetManager.LoadImage(labelWhenDown);

        GarageEntryItemView itemView = (Instantiate (PrefabItem) as GameObject).GetComponent<GarageEntryItemView> ();
        itemView.flipText = true;
        itemView.Initilize (regionLabelWhenUp, regionLabelWhenDown, new Color (134 / 255f, 140 / 255f, 150 / 255f), new Color (100 / 255f, 107 / 255f, 119 / 255f)
            , 1.2f);
        itemView.transform.parent = transform;
        itemView.transform.localPosition = new Vector3 (-341.6f + 170.8f * index, 48, -2 + 0.1f * index);
        itemView.overridedText = StringConfig.GetString (labelNames [index]);
        // The lambda captures this call's index, so each item routes its clicks to its own case in
        // ToIndex.
        itemView.SetClickEvent (() => { ToIndex (index); });
        return itemView;
    }

    /// <summary>
    /// Replaces the help icon's default click action of loading the refit help.
    /// </summary>
    public void SetHelpEvent (System.Action act)
    {
        mHelpIcon.SetClickEvent (act);
    }

    void ToIndex (int index)
    {
        switch (index)
        {
        case 1:
            GaragePageController.ToPage (GaragePageController.PageType.Upgrade, false);
            break;
        case 2:
            GaragePageController.ToPage (GaragePageController.PageType.DesignColorAndDecal, false);
            break;
        case 3:
            GaragePageController.ToPage (GaragePageController.PageType.DesignLicense, false);
            break;
        }
    }

    public void Show ()
    {
        gameObject.SetActive (true);
        Vector3 onPosition = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition (new Vector3 (0, -240, -1));
        iTween.MoveTo (gameObject, iTween.Hash(
            "islocal", true,
            "position", onPosition, 
            "time", 0.5f,
            "oncompletetarget", gameObject,
            "oncomplete", "OnShowComplete")
        );
        // Re-read on every Show, so the badge reflects the current decal sale each time the menu
        // opens.
        labelGradualPremiumItem.PremiumShown = DiscountController.HasDecalSale;
    }

    void OnShowComplete ()
    {
        // Runs after the slide-in tween ends, so the tutorial hears about the remodel menu only
        // once it is fully in place.
        GarageController.AniDoneForTutorial (Constant.TutorialGarageAniShowMask.Remodel);
    }

    public void Hide ()
    {
        Vector3 offPosition = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition (new Vector3 (0, -380, -1));
        iTween.MoveTo (gameObject, iTween.Hash(
            "islocal", true,
            "position", offPosition, 
            "time", 0.5f,
            "oncomplete", "OnHideDone")
        );
    }

    /// <summary>
    /// Fires when Hide's tween ends, deactivating the menu once it is back off-screen.
    /// </summary>
    void OnHideDone ()
    {
        gameObject.SetActive (false);
    }
}
