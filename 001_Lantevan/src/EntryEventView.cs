/*
 * Builds the garage's collapsible event-entry strip and runs the actions behind its buttons. The
 * strip slides in from off-screen when Show is called, but only if at least one of the show flags
 * is true. Tapping it opens or closes a row of buttons. ShowList places only the buttons whose
 * flags are currently true, then stretches the background to fit them. Each button collapses the
 * list and then either switches garage pages or queues a dialog coroutine. A queued coroutine
 * keeps running until its dialog reports it is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EntryEventView : MonoBehaviour
{
    [SerializeField]
    private Transform mList;
    [SerializeField]
    private Sprite mFacebookBonusButton;
    [SerializeField]
    private Sprite mPushClaimButton;
    [SerializeField]
    private Sprite mPhotoButton;
    [SerializeField]
    private Sprite mTextButton;
    [SerializeField]
    private Sprite mArrowButton;
    [SerializeField]
    private GameObject[] mSlices;
    [SerializeField]
    private TipPointView mTipPointCmp;
    [SerializeField]
    private Sprite mRedeemCodeButton;

    /// <summary>
    /// Shared y used by the Awake, Show and Hide positions, so only the x changes between the
    /// hidden and shown places.
    /// </summary>
    private float mPositionY = -104f;

    private void Awake ()
    {
        // Starts at x -553, the same spot Hide slides back to, so the strip begins out of view
        // until Show moves it to -372.
        transform.localPosition = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition (new Vector3 (-553, mPositionY, -1f));

        // The arrow's active state serves as the "list open" flag: ShowList activates it and
        // HideList deactivates it, so this tap alternates between the two.
        GetComponent<TouchableObject> ().SetClickEvent (delegate() {
            AudioController.Play ("close");

            if (mArrowButton.gameObject.activeInHierarchy)
                HideList ();
            else
                ShowList ();
        });

        // Collapses the list before navigating, so the open state is not left behind when the page
        // changes.
        mPushClaimButton.touchableObject.SetClickEvent (delegate() {
            HideList ();
            GaragePageController.ToPage (GaragePageController.PageType.PushClaim, false);
        });

        // The press handlers only play the sound and return true. The action itself waits for the
        // click.
        mPushClaimButton.touchableObject.SetDownEvent (delegate() {
            AudioController.Play ("close");
            return true;
        });

        mFacebookBonusButton.touchableObject.SetDownEvent (delegate() {
            AudioController.Play ("close");
            return true;
        } );

        mFacebookBonusButton.touchableObject.SetClickEvent (delegate() {
            HideList ();

            // EventQueue is enabled before anything is queued, and the page switch to
            // NotifyDialogs is deferred one frame, presumably so the dialog is registered first.
            EventQueue.IsEnable = true;
            LoginRewardDialog.ShowDialog ();
            GaragePageController.ToPageNextFrame (GaragePageController.PageType.NotifyDialogs);
        } );

        mPhotoButton.touchableObject.SetDownEvent (delegate() {
            AudioController.Play ("close");
            return true;
        } );

        mPhotoButton.touchableObject.SetClickEvent (delegate() {
            HideList ();
            GaragePageController.ToPage (GaragePageController.PageType.TextClaim, false);
        } );
        
        mTextButton.touchableObject.SetDownEvent (delegate() {
        } );

        mTextButton.touchableObject.SetClickEvent (delegate() {
            HideList ();

            EventQueue.IsEnable = true;

            // Pushes the coroutine rather than running it, so the Facebook dialog is shown by the
            // queue once NotifyDialogs is active.
            EventQueue.PushAction (RoutineShowFacebook ());

            GaragePageController.ToPageNextFrame (GaragePageController.PageType.NotifyDialogs);
        } );

        mRedeemCodeButton.touchableObject.SetDownEvent (delegate() {});
        
        mRedeemCodeButton.touchableObject.SetClickEvent (delegate() {
            HideList ();
            
            EventQueue.IsEnable = true;
            EventQueue.PushAction (RoutineShowRedeemCode ());
            
            GaragePageController.ToPageNextFrame (GaragePageController.PageType.NotifyDialogs);
        } );

        // Ensures the list starts collapsed whatever state the arrow was saved in.
        HideList ();
    }

    /// <summary>
    /// Shows the Facebook-binding confirmation dialog. The coroutine then yields every frame until
    /// the dialog is hidden, which lets the queue know when this action has finished.
    /// </summary>
    IEnumerator RoutineShowFacebook ()
    {
        FacebookLoginEnsureDialog dialog = DialogManager.LoadDialog<FacebookLoginEnsureDialog> ();

        FacebookLoginEnsureDialogSetting setting = new FacebookLoginEnsureDialogSetting ();
        // Binding is free once the user has uploaded a photo. Otherwise it costs the configured
        // gold amount.
        setting.PriceInGold = UserProfile.hasUploadedPhoto ? 0 : EconomyData.FacebookBinding;
        setting.OkEvent = delegate {
            DialogManager.ShowNetworking ();
            // On success both the dialog and the networking overlay close. On failure only the
            // overlay closes, so the dialog stays open for another try.
            LogonController.BindToFacebook( delegate {
                dialog.Hide ();
                DialogManager.HideNetworking ();
            }, () => DialogManager.HideNetworking ());

        };
        
        dialog.Setup (setting);
        dialog.Show ();

        while (!dialog.IsHide)
            yield return 0;
    }

    IEnumerator RoutineShowRedeemCode ()
    {
        RedeemCodeCheckDialog dialog = DialogManager.LoadDialog<RedeemCodeCheckDialog> ();
        
        RedeemCodeCheckDialogSetting setting = new RedeemCodeCheckDialogSetting ();

        dialog.Setup (setting);
        dialog.Show ();

        // The code is fetched once and cached in UserProfile.redeemCode. Later openings show the
        // cached value without a request, while the first opening shows a loading circle until the
        // response arrives.
        if (UserProfile.redeemCode == null)
        {
            dialog.ShowLoadingCircle ();
            DRNetwork.RequestGiftCode (delegate(Lantevan.Jallabex.Protocol.UniqueCode.RspGetUniqueCode obj)
            {
                UserProfile.redeemCode = obj.uniqueCode;
                dialog.message = obj.uniqueCode;
                dialog.HideLoadingCircle ();
            });
        }
        else
            dialog.message = UserProfile.redeemCode;
        
        while (!dialog.IsHide)
            yield return 0;
    }

    /// <summary>
    /// These flags are read live on every Show and ShowList, so a change in profile or claim counts
    /// shows up the next time the strip or list opens.
    /// </summary>
    public bool showPushClaim {get {return !LogonController.isBindedBefore;}}
    public bool showTextClaim {get {return (PushClaimController.TextProclaimCount != 0);}}
    public bool showFacebookBonus {get {return UserProfile.fbBonus > 0;}}
    public bool showPhotoClaim {get {return (PushClaimController.SpecialProclaimCount != 0);}}
    public bool showRedeemCode {get {return false;}}

    public void Show ()
    {
        // If every flag is false, the strip is neither activated nor moved.
        if (!showPushClaim && !showFacebookBonus && !showPhotoClaim 
            && !showTextClaim && !showRedeemCode) {
            // no thing to show
            return;
        }

        gameObject.SetActive (true);

        Vector3 forward = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition (new Vector3 (-372, mPositionY, -1f));
        iTween.MoveTo (gameObject, iTween.Hash (
            "position", forward,
            "time", 0.5f,
            "islocal", true)
        );

        // Opening always starts collapsed. The tip badge counts only the push-claim condition, so
        // it reads 0 or 1.
        HideList ();
        int num = 0;
        if (showPushClaim)
        {
            num++;
        }
        mTipPointCmp.tipNumber = num;
    }

    /// <summary>
    /// Collapses the list, then slides back to x -553. OnHideComplete deactivates the object when
    /// the tween ends.
    /// </summary>
    public void Hide ()
    {
        HideList ();

        Vector3 forward = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition (new Vector3 (-553, mPositionY, -1f));
        iTween.MoveTo (gameObject, iTween.Hash (
            "position", forward,
            "time", 0.5f,
            "islocal", true,
            "oncomplete", "OnHideComplete")
        );
    }
    
    /// <summary>
    /// Lays out the visible buttons left to right from x 45 in steps of 67, then deactivates the
    /// rest. For example, with only the Facebook bonus and photo flags true, Facebook sits at 45,
    /// photo at 112, and num is 2.
    /// </summary>
    private void ShowList ()
    {
        mArrowButton.gameObject.SetActive (true);

        int num = 0;
        float x = 45;
        if (showFacebookBonus) {
            num++;
            mFacebookBonusButton.transform.localPosition = new Vector3 (x, 0, -1f);
            x += 67f;
        }
        mFacebookBonusButton.gameObject.SetActive (showFacebookBonus);
        
        if (showTextClaim) {
            ++num;
            // This button is placed and shown by showTextClaim. mTextButton, further down, follows
            // showPushClaim.
            mPushClaimButton.transform.localPosition = new Vector3 (x, 0, -1);
            x += 67f;
        }
        mPushClaimButton.gameObject.SetActive (showTextClaim);
        
        if (showPhotoClaim) {
            ++num;
            mPhotoButton.transform.localPosition = new Vector3 (x, 0, -1);
            x += 67f;
        }
        mPhotoButton.gameObject.SetActive (showPhotoClaim);
        
        if (showRedeemCode) {
            ++num;
            mRedeemCodeButton.transform.localPosition = new Vector3 (x, 0, -1);
            x += 67f;
        }
        mRedeemCodeButton.gameObject.SetActive (showRedeemCode);
        
        if (showPushClaim) {
            ++num;
            mTextButton.transform.localPosition = new Vector3 (x, 0, -1);
            x += 67f;
        }
        mTextButton.gameObject.SetActive (showPushClaim);

        // The background is scaled to half a unit per button, and the separator slices between
        // buttons are enabled for indices below num - 1. With num 2 the scale x is 1.0 and only
        // slice 0 is active.
        mList.localScale = new Vector3 (num * 0.5f, 1f, 1f);
        for (int i = 0; i < mSlices.Length; ++i)
            mSlices [i].gameObject.SetActive (i < num - 1);
    }
    
    private void HideList ()
    {
        mArrowButton.gameObject.SetActive (false);
    }
    
    /// <summary>
    /// Called by iTween's oncomplete message at the end of Hide's tween. It deactivates the strip
    /// only after it has slid out of view.
    /// </summary>
    void OnHideComplete ()
    {
        gameObject.SetActive (false);
    }
}
