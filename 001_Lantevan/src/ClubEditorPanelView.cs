/*
 * Runs the club editor panel, which slides down from above so a member can edit the club notice,
 * logo, join lock and glory icon, then save them through ClubController.SaveEditor. Awake builds
 * everything once: thirty selectable glory icons in a hidden bar, the large glory view that shows
 * the chosen icon, and the logo picker hookups. Awake must run before Show, because the
 * _editGloryID setter reads both the icon list and _gloryView. Show loads the current values from
 * ClubController.ClubInfo into the controls, and the save button sends them back, with the join
 * lock sent as the inverse of IsUnlock. The glory bar and the logo picker each hide the save and
 * disband buttons while open and restore them on close.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ClubEditorPanelView : MonoBehaviour
{
        private const int MaxClaimLimit = 100;

        [SerializeField] private ClubLogoView _logoView;
        [SerializeField] private Sprite _logoEditButton;
        [SerializeField] private TouchableObject _logoEditor;
        [SerializeField] private ClubLogoPickerPanelView _clubPickerPanel;
        [SerializeField] private UITextInput _claimEditLabel;
        [SerializeField] private Sprite _bulletinEditButton;
        [SerializeField] private Sprite _disbandButton;
        [SerializeField] private Sprite _saveButton;
        [SerializeField] private Sprite _unlockCheckBoxBackground;
        [SerializeField] private TouchableObject _unlockAllCheckBox;
        [SerializeField] private TouchableObject _joinLockCheckBox;
        [SerializeField] private TouchableObject _openLimitGloryBarButton;
        [SerializeField] private GameObject _gloryPanel;
        [SerializeField] private GameObject _limitLimitGloryBarView;
        [SerializeField] private GameObject _prefabGloryView;

		private GloryView _gloryView;
        [SerializeField] private Sprite _editGloryIconPosition;
        [SerializeField] private TextureRegion[] _gloryIconTextureRegions;
		private bool _isUnlock;
        [SerializeField] private Sprite _previewGloryIconPosition;
        [SerializeField] private Sprite _editGloryArrowPosition;
		private GloryView _gloryPreviewView;
        [SerializeField] private RGBARectangle _maskForClosePanel;

        private List<GloryView> _gloryViewList = new List<GloryView>();

        void Awake()
        {
                // Parks the panel above the view; Show later tweens it down to y 35.
                transform.localPosition = new Vector3(0f, 600f, 0f);

                SetBulletinEditButtonEvent(() => { });

                _disbandButton.touchableObject.SetClickEvent(() => ClubController.DeleteClub());

                _saveButton.touchableObject.SetClickEvent(() =>
                {
                        // The lock flag is sent as the inverse of IsUnlock, matching Show, which
                        // sets IsUnlock from !IsLocked. On success the garage page goes back.
                        ClubController.SaveEditor(() => GaragePageController.Back(), _editingClaim, !IsUnlock, EditingClubLogoID, _editGloryID);
                });

                _claimEditLabel.delegateOnDisplayTextFilte += OnClaimDisplayTextFilter;
                _claimEditLabel.delegateOnTextFilte += OnClaimTextFilter;

                _claimEditLabel.mDefaultText = StringConfig.GetString("ClubInputAnnouncement");

                gameObject.SetActive(false);
				
				_joinLockCheckBox.SetClickEvent(() => {														
					IsUnlock = !IsUnlock;
				});
				
				_openLimitGloryBarButton.SetClickEvent(() => {
					if(_limitLimitGloryBarView.activeSelf)
						HideGloryLimitBar();
					else
						ShowGloryLimitBar();
				});
				
				// Must run before the first _editGloryID assignment, because that setter indexes
				// _gloryViewList.
				GenerateGloryLimitBar();
				
				_limitLimitGloryBarView.SetActive(false);
				
				_gloryView = ((GameObject)GameObject.Instantiate(_prefabGloryView)).GetComponent<GloryView>();
				_gloryView.transform.parent = _gloryPanel.transform;
				_gloryView.transform.localPosition = new Vector3(15f, 172f, -1f);
				_gloryView.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
				
				SetLogoEditButtonEvent(() => {
					ShowClubLogoPickerPanel();
				});
				
				_clubPickerPanel.SetSaveEvent(()=>{
					ClubController.SaveLogo(_clubPickerPanel.GetCurrentClubLogoID, ()=>{
						HideClubLogoPickerPanel();
					});
				});
				
				// Sets a default of glory 1 once _gloryView exists; Show replaces it with the
				// club's saved value.
				_editGloryID = 1;
				
				_gloryPreviewView = ((GameObject)GameObject.Instantiate(_prefabGloryView)).GetComponent<GloryView>();
				_gloryPreviewView.transform.parent = _previewGloryIconPosition.transform;
				_gloryPreviewView.transform.localPosition = new Vector3(0, 40, -1);
				_gloryPreviewView.transform.localScale = new Vector3(1.7f, 1.7f, 1f);
				
				_previewGloryIconPosition.gameObject.SetActive(false);
				
				// The mask is active only while the glory bar is open, so a tap anywhere outside
				// the bar closes it.
				_maskForClosePanel.touchableObject.SetDownEvent(()=>{
					return true;
				});
				
				_maskForClosePanel.touchableObject.SetClickEvent(()=>{
					HideGloryLimitBar();
				});
				
				_maskForClosePanel.gameObject.SetActive(false);
        }

        void OnDestroy()
        {
                _claimEditLabel.delegateOnDisplayTextFilte -= OnClaimDisplayTextFilter;
                _claimEditLabel.delegateOnTextFilte -= OnClaimTextFilter;
        }

	public string _editingClaim
	{
		get
		{
			return _claimEditLabel.mText;
		}
		set
		{
			_claimEditLabel.mText = value;
		}
	}
	
	private string OnClaimTextFilter(string input)
	{
		// Caps the stored notice at 100 characters, the same value as MaxClaimLimit.
		if (input.Length > 100)
		{
			input = input.Substring(0, 100);
		}

		return input;
	}

	private string OnClaimDisplayTextFilter(string input)
	{
		// The returned text is whatever SetTextWithLimitWidth left in the label after fitting it
		// to 500 units.
		_claimEditLabel.mDisplayText.SetTextWithLimitWidth(input, 500f);
		
		return _claimEditLabel.mDisplayText.text;
	}
	
	public void SetLogoEditButtonEvent(Action a)
	{
		_logoEditor.touchableObject.SetClickEvent(a);
	}

        public void SetBulletinEditButtonEvent(Action a)
        {
                _bulletinEditButton.touchableObject.SetClickEvent(a);
        }

	public void SetDisbandButtonEvent(Action a)
	{
		_disbandButton.touchableObject.SetClickEvent(a);
	}

        public void SetSaveButtonEvent(Action a)
        {
                _saveButton.touchableObject.SetClickEvent(a);
        }
        
        public bool IsUnlock
        {
            get { return _isUnlock; }
            set {
                _isUnlock = value;
                // The checkbox background is shown only while the club is locked, that is, while
                // IsUnlock is false.
                _unlockCheckBoxBackground.gameObject.SetActive(!value);
            }
        }
		
		public int EditingClubLogoID
		{
			get
			{
				return _logoView.LogoID;
			}
			set
			{
				_logoView.LogoID = value;
			}
		}
		
		public int _editGloryID
		{
			get
			{
				return _gloryView.gloryID;
			}
			set
			{
				// Values of 0 or below are ignored. Valid values run from 1 to 30, the size of
				// _gloryViewList, because the marker is placed on item value-1.
				if(value <= 0)
					return;
				
				_gloryView.gloryID = value;
				// The icon region index is value/16: IDs 1 to 15 use region 0, and IDs 16 to 30
				// use region 1.
				_editGloryIconPosition.SetImageRegion(_gloryIconTextureRegions[value/16]);
				_editGloryIconPosition.transform.localPosition	=	new Vector3(_gloryViewList[value-1].transform.localPosition.x,
	                                                                                _gloryViewList[value-1].transform.localPosition.y,
	                                                                                -1);
			}
		}
	
	public void Show()
	{
		if(!ClubController.IsJoinedClub)
			return;
			
		gameObject.SetActive(true);
                // Reset must run before the ClubInfo values are loaded. Closing the logo picker
                // copies the picker's logo into _logoView, and the lines below then overwrite it
                // with the saved value.
                Reset();
	
		iTween.MoveTo (gameObject, iTween.Hash ("islocal", true, 
												"position", new Vector3 (0, 35, 0),
												"time", 0.5f,
												"EaseType",iTween.EaseType.easeOutExpo));
		
		EditingClubLogoID	= 	ClubController.ClubInfo.UserGuildData.iconid;
		_editingClaim 		= 	ClubController.ClubInfo.UserGuildData.Describe;
		_editGloryID 		= 	ClubController.ClubInfo.GloryID;
		IsUnlock 			=	!ClubController.ClubInfo.IsLocked;
	}

    public void Hide()
    {
            Vector3 targetPosition = Camera2D.Instance.FitPosition(new Vector3(0,600,0));

            iTween.MoveTo(gameObject, iTween.Hash("islocal", true,
                                                  "position", targetPosition,
                                                  "time", 0.25f,
                                                  "EaseType", iTween.EaseType.easeOutExpo,
                                                  "oncomplete", "OnHideComplete"));
    }

    /// <summary>
    /// Called from the Hide tween's oncomplete, so the panel is deactivated only after it has moved
    /// off screen.
    /// </summary>
    private void OnHideComplete()
    {
            gameObject.SetActive(false);
    }
	
	private void ShowGloryLimitBar()
	{
		// Guarded by activeSelf so a repeated call neither restarts the slide nor toggles the
		// buttons twice.
		if(!_limitLimitGloryBarView.activeSelf)
		{
			_limitLimitGloryBarView.SetActive(true);
			_disbandButton.gameObject.SetActive(false);
			_saveButton.gameObject.SetActive(false);
			Vector3 position = Camera2D.Instance.FitPosition(new Vector3(0f, -240f, -10f));
			iTween.MoveTo(_gloryPanel, iTween.Hash ("islocal", true,
												  "position",position,
												  "time",0.5f,
												  "EaseType",iTween.EaseType.easeOutExpo));
            _maskForClosePanel.gameObject.SetActive(true);
		}
	}
	
	private void HideGloryLimitBar()
	{
		if(_limitLimitGloryBarView.activeSelf)
		{
			_limitLimitGloryBarView.SetActive(false);
			_disbandButton.gameObject.SetActive(true);
			_saveButton.gameObject.SetActive(true);
			Vector3 position = Camera2D.Instance.FitPosition(new Vector3(0f, -275f, -10f));
			iTween.MoveTo(_gloryPanel, iTween.Hash ("islocal", true,
												  "position",position,
												  "time",0.5f,
												  "EaseType",iTween.EaseType.easeOutExpo));
            _maskForClosePanel.gameObject.SetActive(false);
		}
	}
	
	private void GenerateGloryLimitBar()
	{
		for(int i=0;i < 30;i++)
		{
			// Copied into a local on each iteration so every click handler keeps its own ID.
			int gloryID = i+1;
			
			GloryView gv = ((GameObject)GameObject.Instantiate(_prefabGloryView)).GetComponent<GloryView>();
			gv.transform.parent = _limitLimitGloryBarView.transform;
			// Lays the icons out in two rows of 15, spaced 55 units apart. For example, i 0 sits
			// at (-385, 15), i 14 at (385, 15) and i 16 at (-330, -40).
			gv.transform.localPosition =  new Vector3(-385 + 55*(i%15),15 - 55 * (i/15),-2f);
			gv.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
			gv.gloryID = gloryID;
			
			TouchableObject to = gv.gameObject.AddComponent<TouchableObject>();
			to.touchableBoundsIsCustomed = true;
			to.touchableBoundsRect = new Rect(-27.5f,-27.5f,55,55);
			
			to.SetClickEvent(()=>{
				_editGloryID = gloryID;
				HideGloryLimitBar();
			});
			
			// While an icon is pressed, a larger preview pops up 25 units above it; releasing the
			// touch hides the preview.
			to.SetDownEvent(()=>{
				_previewGloryIconPosition.gameObject.SetActive(true);
				_previewGloryIconPosition.transform.localPosition	=	new Vector3(gv.transform.localPosition.x,
		                                                                                gv.transform.localPosition.y + 25,
		                                                                                -10);
				_gloryPreviewView.gloryID = gv.gloryID;
				_editGloryArrowPosition.SetImageRegion(_gloryIconTextureRegions[gv.gloryID/16]);
			});
			
			to.SetUpEvent(()=>{
				_previewGloryIconPosition.gameObject.SetActive(false);
			});
			
			_gloryViewList.Add(gv);
		}
	}
	
	private void ShowClubLogoPickerPanel()
	{
		_claimEditLabel.gameObject.SetActive(false);
		
		HideGloryLimitBar();
		_gloryPanel.SetActive(false);
		_saveButton.gameObject.SetActive(false);
		_disbandButton.gameObject.SetActive(false);
		_logoEditButton.gameObject.SetActive(false);
		
		_logoView.gameObject.SetActive(false);
		
		_clubPickerPanel.Show();
	}
	
	private void HideClubLogoPickerPanel()
	{
		_claimEditLabel.gameObject.SetActive(true);

		_gloryPanel.SetActive(true);
		_saveButton.gameObject.SetActive(true);
		_disbandButton.gameObject.SetActive(true);
		_logoEditButton.gameObject.SetActive(true);

		_logoView.gameObject.SetActive(true);
		_clubPickerPanel.Hide();
		// Copies the picker's current selection into the logo view, so after a picker save the
		// editor shows the new logo.
		_logoView.LogoID = _clubPickerPanel.GetCurrentClubLogoID;
	}

	private void Reset()
	{
		HideClubLogoPickerPanel();
		HideGloryLimitBar();
	}
}
