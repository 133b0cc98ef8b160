/*
 * Shows a pop-up dialog with one club's details: logo, clipped name and president, member count,
 * glory count and icon, lock state and notice. Callers fill it through the set-only properties and
 * SetClubMember, and can attach a join action. OnShow pops the dialog open from zero scale while
 * darkening the backdrop to 70 percent. It also hides the join button when the player already
 * belongs to a club.
 */
using System;

using UnityEngine;

public class ClubInfoPanelView : IDialog
{
        [SerializeField] private TouchableObject _touchableObjectForStopEvent;
        [SerializeField] private ClubLogoView _logoView;
        [SerializeField] private NativeTextSprite _clubName;
        [SerializeField] private NativeTextSprite _clubPresident;
        [SerializeField] private NativeTextSprite _clubMemberMaxCount;
        [SerializeField] private NativeTextSprite _clubGloryCount;
        [SerializeField] private GameObject _clubGlory;
        [SerializeField] private GameObject _prefabGloryView;
		private GloryView _gloryView;
		// The club's creation cost, gold and ranks.
		[System.NonSerialized] public int _GlodCost;
		[System.NonSerialized] public int _ClubGold;
		[System.NonSerialized] public int _ClubRank;
		[System.NonSerialized] public int _ClubKingRank;
        [SerializeField] private NativeTextSprite _clubNeedToVerify;
        [SerializeField] private NativeTextSprite _claim;
        [SerializeField] private CommonButton _closeButton;
        [SerializeField] private RGBARectangle  _mask;
		[SerializeField] private CommonButton _joinButton;

        void Awake()
        {
                _touchableObjectForStopEvent.SetDownEvent((() => true));
				
				_gloryView = ((GameObject)GameObject.Instantiate(_prefabGloryView)).GetComponent<GloryView>();
				_gloryView.transform.parent = _clubGlory.transform;
				_gloryView.transform.localPosition =  new Vector3(2.5f,-19,0f);
				_gloryView.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
				
				_closeButton.touchableObject.SetClickEvent(()=>{Hide();});
        }
		
		public int logoID
		{
			set
			{
                _logoView.LogoID = value;
			}
		}

        public string clubName
        {
                set
                {
                        // Names wider than 200 units are clipped.
                        _clubName.SetClipTextWithLimitWidth(value, 200f);
                }
        }
		
		public string presidentName
		{
			set
			{
				_clubPresident.SetClipTextWithLimitWidth(value, 200f);
			}
		}

		public void SetClubMember(int current,int max)
		{
			// Shows the count over the capacity; for example, 12 and 30 give "12/30".
			_clubMemberMaxCount.text = current + "/" + max;
		}
		
		public int glory
		{
			set
			{
				_clubGloryCount.text = value.ToString();
			}
		}
		
		public int gloryID
		{
			set
			{
				_gloryView.gloryID = value;
			}
		}

		public bool isLock
		{
			set
			{
				if(value)
				{
					_clubNeedToVerify.gameObject.SetActive(true);
					// When locked, " & " is put before the localized text; when unlocked, the
					// label is hidden rather than cleared.
					_clubNeedToVerify.text = " & "+StringConfig.GetString("LabelNeedToVerify");
				}
				else
				{
					_clubNeedToVerify.gameObject.SetActive(false);
				}
			}
		}
		
		public string notice
		{
			set
			{
				_claim.SetTextWithLimitWidth(value, 600f);
			}
		}

        private void OnMaskUpdate(float alpha)
        {
                // The backdrop stays black; only its alpha changes, from 0 to 0.7 during OnShow.
                _mask.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
        }
		
		public void SetJoinEvent(Action a)
		{
			_joinButton.touchableObject.SetClickEvent(a);
		}

	    protected override void OnShow()
	    {
            gameObject.SetActive(true);
	        // Any tween left over from an earlier show is stopped before position and scale are
	        // reset, so every open starts from the same state.
	        iTween.Stop(gameObject);
	        Utils.SetLocalPosition(gameObject, new Vector2(0,0));
                
                transform.localScale = new Vector3(0f,0f,1f);
                _mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);

                iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
                iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
				
				// Joining is offered only to players who are not already in a club.
				_joinButton.gameObject.SetActive(!ClubController.IsJoinedClub);
	    }

	    protected override void OnHide()
	    {
			iTween.Stop(gameObject);
			gameObject.SetActive(false);
	    }
}
