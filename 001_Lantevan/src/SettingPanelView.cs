/*
 * Settings dialog view. Each Set...Event method attaches a caller's action to one sprite button.
 * Properties such as liked, musicStatu, notificationStatu and the link statuses turn a value into
 * label text, a texture region, touch enablement or a shader. Most Set...Award methods show or
 * hide a reward badge and move the matching label to make room for it. OnShow pops the panel in
 * from zero scale while OnMaskUpdate fades the backdrop mask to 0.7 black alpha, and OnHide stops
 * tweens, deactivates the panel and runs the optional hide action.
 */
using System;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class SettingPanelView : IDialog {

    /// <summary>
    /// Binding shows the login label and UnBinding the logout label, both touchable; Disable shows
    /// the disabled label, blocks touches and greys the button.
    /// </summary>
    public enum ButtonStatus{
        Binding,
        UnBinding,
        Disable
    }
    [SerializeField] private Sprite m_ClosePanel;
    [SerializeField] private Sprite m_FBButton;
    [SerializeField] private Sprite m_GPButton;
    [SerializeField] private Sprite m_RateButton;
    [SerializeField] private Sprite m_QuitButton;
    [SerializeField] private Sprite m_DevInfoButton;
    [SerializeField] private Sprite m_HelpButton;
    [SerializeField] private Sprite m_EmailButton;
	[SerializeField] private Sprite m_MusicButton;
    [SerializeField] private Sprite m_SoundButton;
    /// <summary>
    /// Regions that musicStatu and soundStatu swap onto their buttons.
    /// </summary>
    public TextureRegion m_MusicOffRegion;
    public TextureRegion m_MusicOnRegion;
    public TextureRegion m_SoundOffRegion;
    public TextureRegion m_SoundOnRegion;
    /// <summary>
    /// Backing fields for musicStatu and soundStatu; true selects the On region.
    /// </summary>
    private bool _isMusicOn;
    private bool _isSoundOn;
    [SerializeField] private RGBARectangle maskRect;

    //ButtonBinding
    [SerializeField] private NativeTextSprite m_FBBindingText;
    [SerializeField] private NativeTextSprite m_GPBindingText;
    [SerializeField] private NativeTextSprite m_LikeText;
    [SerializeField] private NativeTextSprite m_QuitText;
    [SerializeField] private NativeTextSprite m_FollowText;
    [SerializeField] private Sprite m_LikeButton;
    [SerializeField] private Sprite m_FollowButton;

	
    [SerializeField] private AwardView m_FacebookAward;
    [SerializeField] private AwardView m_GooglePlusAward;
    [SerializeField] private AwardView m_LikeUsAward;
    [SerializeField] private AwardView m_RateAward;
    [SerializeField] private AwardView m_FollowUsAward;

    [SerializeField] private Sprite m_PushNotificationButton;
    [SerializeField] private TextureRegion m_PushNotificationOff;
    [SerializeField] private TextureRegion m_PushNotificationOn;
    /// <summary>
    /// Optional action run at the end of OnHide; null is allowed.
    /// </summary>
    private Action _onHide;

    private bool _followed;
    private bool _liked;
    private bool _notificationStatu;

    private void Awake()
    {
         IsRegisterToBackController = false;
        maskRect.touchableObject.SetDownEvent(() => true);
        // Badges start at amount 0, which keeps them hidden with their labels in the no-reward
        // layout until the controller supplies real amounts.
        SetFacebookAward(AwardType.Gold,0);
        SetGooglePlusAward(AwardType.Gold, 0);
        SetLikeUsAward(AwardType.Gold, 0);
        SetRateAward(AwardType.Gold, 0);
        SetFollowUsAward(AwardType.Gold, 0);
    }

    public void SetCloseEvent(Action cb)
    {
        // The close sound plays on every tap, even when no action was given; the null check makes
        // the action optional.
        var onClose = cb;
        m_ClosePanel.touchableObject.SetClickEvent(() =>
        {
            AudioController.Play("close");
            if (onClose != null)
                                  onClose();
        });
    }
    public void SetOnHide(Action action)
    {
        _onHide = action;
    }

    public void SetFacebookEvent(Action callBack)
    {
        m_FBButton.touchableObject.SetClickEvent(callBack);
    }

    public void SetGooglePlusEvent(Action callBack)
    {
        m_GPButton.touchableObject.SetClickEvent(callBack);
    }

    public void SetRateEvent(Action callBack)
    {
        m_RateButton.touchableObject.SetClickEvent(callBack);
    }

    public void SetQuitEvent(Action callBack)
    {
        m_QuitButton.touchableObject.SetClickEvent(callBack);
    }

    public void SetDevelopInfoEvent(Action callBack)
    {
        m_DevInfoButton.touchableObject.SetClickEvent(callBack);
    }

    public void SetHelpEvent(Action callBack)
    {
        m_HelpButton.touchableObject.SetClickEvent(callBack);
    }

    public void SetEmailEvent(Action callBack)
    {
        m_EmailButton.touchableObject.SetClickEvent(callBack);
    }

    public void SetMusicEvent(Action callBack)
    {
      var onClick = callBack;
        m_MusicButton.touchableObject.SetClickEvent(()=>{
            if( onClick!= null)
                onClick();
            // The button flips its own displayed state after the caller's action, so the caller
            // only updates the stored setting.
            musicStatu = !musicStatu;
        });
    }

    public void SetSoundEvent(Action callBack)
    {
        var onClick = callBack;
        m_SoundButton.touchableObject.SetClickEvent(()=>
            {
              if( onClick!= null)
                  onClick();
                soundStatu = !soundStatu;
            });
    }

    public void SetLikeUsEvent(Action callBack)
    {
        m_LikeButton.touchableObject.SetClickEvent(callBack);
    }

    public void SetFollowUsEvent(Action callBack)
    {
        m_FollowButton.touchableObject.SetClickEvent(callBack);
    }

    public bool liked {
        get { return _liked; }
        // Label text comes from StringConfig keys, while the follow label below uses fixed
        // strings.
        set { m_LikeText.text = value ? StringConfig.GetString("SettingLiked") : StringConfig.GetString("SettingLike");
        _liked = value;

        }
    }

    public bool followed{
        get { return _followed; }
        set { m_FollowText.text = value ? "FOLLOWED" : "FOLLOW";
        _followed = value;

        }
    }

    public bool musicStatu
    {
        get { return _isMusicOn; }
        set
        {
            _isMusicOn = value;
            // True shows the On region and false the Off region; the getter returns the last value
            // set here.
            if (value)
                m_MusicButton.SetImageRegion(m_MusicOnRegion);
            else
                m_MusicButton.SetImageRegion(m_MusicOffRegion);
        }
    }
    public bool soundStatu
    {
        get { return _isSoundOn; }
        set
        {
            _isSoundOn = value;
            if (value)
                m_SoundButton.SetImageRegion(m_SoundOnRegion);
            else
                m_SoundButton.SetImageRegion(m_SoundOffRegion);
            
        }
    }

    public  void SetFacebookAward(AwardType type,int amount){
        m_FacebookAward.isAdd=true;
        m_FacebookAward.Type=type;
        m_FacebookAward.Value=amount;
        // An amount above 0 shows the badge, shrinks the label to 0.9 and moves it from x 33.5 to
        // -4.5. An amount of 0 or less hides the badge and restores full size at x 33.5, y 13.
        m_FacebookAward.gameObject.SetActive(amount>0);
        
        if(amount>0){
            m_FBBindingText.transform.localScale=new Vector3(0.9f,0.9f,1);
            m_FBBindingText.transform.localPosition=new Vector3(-4.5f,11.5f,-1);
        } else
        {
            m_FBBindingText.transform.localScale=new Vector3(1,1,1);
            m_FBBindingText.transform.localPosition=new Vector3(33.5f,13f,-1);
        } 
    }




    /// <summary>
    /// Same layout rule as SetFacebookAward, applied to the Google+ badge and its label.
    /// </summary>
    public void SetGooglePlusAward(AwardType type, int amount)
    {
        m_GooglePlusAward.isAdd = true;
        m_GooglePlusAward.Type = type;
        m_GooglePlusAward.Value = amount;
        m_GooglePlusAward.gameObject.SetActive(amount > 0);
        if (amount > 0)
        {
            m_GPBindingText.transform.localScale=new Vector3(0.9f,0.9f,1);
            m_GPBindingText.transform.localPosition=new Vector3(-4.5f,11.5f,-1);
        } else
        {
            m_GPBindingText.transform.localScale=new Vector3(1,1,1);
            m_GPBindingText.transform.localPosition=new Vector3(33.5f,13f,-1);
        }

    }

    /// <summary>
    /// Same layout rule for the like badge; it moves m_LikeText, the label whose text liked
    /// rewrites.
    /// </summary>
    public void SetLikeUsAward(AwardType type,int  amount){
        m_LikeUsAward.isAdd=true;
        m_LikeUsAward.Type=type;
        m_LikeUsAward.Value=amount;
        m_LikeUsAward.gameObject.SetActive(amount>0);
        
        if(amount>0){
            m_LikeText.transform.localScale=new Vector3(0.9f,0.9f,1);
            m_LikeText.transform.localPosition=new Vector3(-4.5f,11.5f,-1);
        } else
        {
            m_LikeText.transform.localScale=new Vector3(1,1,1);
            m_LikeText.transform.localPosition=new Vector3(33.5f,13f,-1);
        } 
    }

    public void SetRateAward(AwardType type, int amount)
    {
    }

    /// <summary>
    /// Same layout rule for the follow badge and the label that followed rewrites.
    /// </summary>
    public void SetFollowUsAward(AwardType type, int amount)
    {
        m_FollowUsAward.isAdd = true;
        m_FollowUsAward.Type = type;
        m_FollowUsAward.Value = amount;
        m_FollowUsAward.gameObject.SetActive(amount > 0);

        if (amount > 0)
        {
            m_FollowText.transform.localScale = new Vector3(0.9f, 0.9f, 1);
            m_FollowText.transform.localPosition = new Vector3(-4.5f, 11.5f, -1);
        }
        else
        {
            m_FollowText.transform.localScale = new Vector3(1, 1, 1);
            m_FollowText.transform.localPosition = new Vector3(33.5f, 13f, -1);
        }

    }
    protected override  void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(gameObject);
        // Earlier tweens are stopped first so a reopen restarts cleanly; scale starts at 0 and
        // grows to full size over 0.2 seconds with easeOutExpo.
        transform.localScale = new Vector3(0, 0, 1);
        maskRect.meshWrapper.Color = new Color(0, 0, 0, 0);

            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f,"easetype",iTween.EaseType.easeOutExpo));
            // ValueTo sends values from 0 to 0.7 to OnMaskUpdate by message name, so the backdrop
            // darkens in step with the scale-up.
            iTween.ValueTo(gameObject, iTween.Hash("from",0,"to",0.7f,"time",0.2f,"onupdate","OnMaskUpdate"));
    }
    void OnMaskUpdate(float blackness)
    {
        // Only alpha changes; the mask stays black.
        maskRect.meshWrapper.Color = new Color(0, 0, 0, blackness);
    }

    protected override   void OnHide()
    {
        // Tweens are stopped before deactivation, and the hide action runs last, after the panel
        // is inactive.
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
        if(_onHide !=null)
                _onHide();
    }

    public bool isVisible(){
        // activeInHierarchy is also false when a parent is inactive, not just this object.
        return gameObject.activeInHierarchy;
    } 

    public ButtonStatus facebookStatu{
        set{
            // Both touchable states restore the normal unlit shader, undoing the greyscale that
            // Disable applies. BroadcastMessage reaches this object and its children, and
            // DontRequireReceiver skips those without a ChangeShaderTo handler.
            switch(value){
                case ButtonStatus.Binding:
                    m_FBBindingText.text= StringConfig.GetString("SettingLogin");
                    m_FBButton.touchableObject.IsTouchEnable = true;
                    m_FBButton.BroadcastMessage("ChangeShaderTo","Lantevan2D/UnlitTransparentVertexColor",SendMessageOptions.DontRequireReceiver);
                    break;
                case ButtonStatus.UnBinding:
                    m_FBBindingText.text= StringConfig.GetString("SettingLogout");
                    m_FBButton.touchableObject.IsTouchEnable = true;
                    m_FBButton.BroadcastMessage("ChangeShaderTo","Lantevan2D/UnlitTransparentVertexColor",SendMessageOptions.DontRequireReceiver);
                    break;
                case ButtonStatus.Disable:
                    m_FBBindingText.text = StringConfig.GetString("SettingDisable");
                    m_FBButton.touchableObject.IsTouchEnable = false;
                    m_FBButton.BroadcastMessage("ChangeShaderTo","DragRacing/GreyScale",SendMessageOptions.DontRequireReceiver);
                    break;
            }

        }
    }

    public ButtonStatus googlePlusStatu {
        set
        {
            // Same mapping as facebookStatu, for the Google+ button and label.
            switch (value)
            {
                case ButtonStatus.Binding:
                    m_GPBindingText.text = StringConfig.GetString("SettingLogin");
                    m_GPButton.touchableObject.IsTouchEnable = true;
                    m_GPButton.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
                    break;
                case ButtonStatus.UnBinding:
                    m_GPBindingText.text = StringConfig.GetString("SettingLogout");
                    m_GPButton.touchableObject.IsTouchEnable = true;
                    m_GPButton.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
                    break;
                case ButtonStatus.Disable:
                    m_GPBindingText.text = StringConfig.GetString("SettingDisable");
                    m_GPButton.touchableObject.IsTouchEnable = false;
                    m_GPButton.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
                    break;
            }
        }
    }

    public bool notificationStatu
    {
        get { return _notificationStatu; }
        set {
            // Only redraws the button; the action passed to SetPushEvent does the toggling and
            // writes the new value back here.
            _notificationStatu = value;
            if (value)
                m_PushNotificationButton.SetImageRegion(m_PushNotificationOn);
            else
                m_PushNotificationButton.SetImageRegion(m_PushNotificationOff);
        }
    }

    public void SetPushEvent(Action onClick)
    {
        var onCLick = onClick;
        // Unlike music and sound, this button does not flip its own state; the caller's action is
        // expected to set notificationStatu.
        m_PushNotificationButton.touchableObject.SetClickEvent(() =>{
            if( onCLick!= null)
                onCLick();
        });
    }
}
