/*
 * A list cell for one challenge entry: an avatar, a name clipped to a width, a button or wait mark
 * chosen by status, and an hh:mm:ss countdown. Awake wires the pressed and released textures of
 * both buttons and spawns the avatar as a child. SetRestTime stores an absolute deadline. The
 * countdown coroutine starts at once if the object is active, or later from OnEnable, which works
 * out the remaining span from that deadline. Each frame the coroutine writes RemainTime, whose
 * setter formats the label.
 */
using System;
using UnityEngine;
using System.Collections;

public class ChallengeInfoItemView : UIContainerItem
{
	[SerializeField]
	private GameObject _avatarViewPrefab;
	private AvatarView _avatarView;
	[SerializeField]
	private NativeTextSprite _name;
	[SerializeField]
	private GameObject _restTimeList;
	[SerializeField]
	private NativeTextSprite _restTime;
	[SerializeField]
	private Sprite _acceptBtn;
	[SerializeField]
	private Sprite _waitMark;
	[SerializeField]
	private Sprite _challengeBtn;
	/// <summary>
	/// One flag shared by both buttons: set on press, cleared on release, so NotifyTouchUp knows
	/// whether any button is held.
	/// </summary>
	private bool isButtonDown = false;
	public TextureRegion TextureAcceptBtnDown;
	public TextureRegion TextureAcceptBtnUp ;
	public TextureRegion TextureChallengeBtnDown;
	public TextureRegion TextureChallengeBtnUp;
	
	/// <summary>
	/// Absolute deadline, kept even while the cell is inactive, so OnEnable can resume the
	/// countdown with the correct time left.
	/// </summary>
	private DateTime _restTimeDateTime;
	private int _hours;
	private string _hourString;
	private int _minutes;
	private string _minuteString;
	private int _seconds;
	private string _secondString;
	private TimeSpan _RemainTime = new TimeSpan(0, 0, 0);

	private void Awake() {
		//initialize buttons
		_acceptBtn.touchableObject.SetDownEvent(()=>{
			isButtonDown = true;
			_acceptBtn.SetImageRegion(TextureAcceptBtnDown);
		});
		_acceptBtn.touchableObject.SetUpEvent(()=>{
			isButtonDown = false;
			_acceptBtn.SetImageRegion(TextureAcceptBtnUp);
		});
		_challengeBtn.touchableObject.SetDownEvent(()=>{
			isButtonDown = true;
			_challengeBtn.SetImageRegion(TextureChallengeBtnDown);
		});
		_challengeBtn.touchableObject.SetUpEvent(()=>{
			isButtonDown = false;
			_challengeBtn.SetImageRegion(TextureChallengeBtnUp);
		});
		
		//initialize avatar image
		var avatarObj = Instantiate(_avatarViewPrefab) as GameObject;
		_avatarView = avatarObj.GetComponent<AvatarView>();
		// Parenting comes before setting scale and position, so both are relative to this cell.
		_avatarView.transform.parent = this.transform;
		_avatarView.transform.localScale = new Vector3(0.8f,0.8f,1f);
		_avatarView.transform.localPosition = new Vector3(0f,16f,-1f);
		_avatarView.IsScaleable = false;
		_avatarView.IsRotateable = true;
	}
	
	/// <summary>
	/// Called through BroadcastMessage when the list starts moving; forwarding an up to both
	/// buttons releases whichever one was pressed, so a drag cancels the press.
	/// </summary>
	public void NotifyTouchUp(TouchWrapper touch) {
		if(isButtonDown) {
			_acceptBtn.touchableObject.NotifyUp(touch);
			_challengeBtn.touchableObject.NotifyUp(touch);
		}
	}
	
	public AvatarView AvatarView {
		get { return _avatarView; }
	}
	
	public string Name {
		set { _name.SetClipTextWithLimitWidth(value, 150f); }
	}
	
	/// <summary>
	/// Accept and Wait show the countdown in different tints, while Challenge hides it; any other
	/// value leaves the visuals unchanged.
	/// </summary>
	public Status ChallengeStatus { 
		set {
			switch (value)
			{
			case Status.Accept:
				_acceptBtn.gameObject.SetActive(true);
				_waitMark.gameObject.SetActive(false);
				_challengeBtn.gameObject.SetActive(false);
				_restTimeList.gameObject.SetActive(true);
				_restTime.textMesh.Color = new Color(254f/255, 244f/255, 87f/255, 255f/255);
				break;
			case Status.Wait:
				_acceptBtn.gameObject.SetActive(false);
				_waitMark.gameObject.SetActive(true);
				_challengeBtn.gameObject.SetActive(false);
				_restTimeList.gameObject.SetActive(true);
				_restTime.textMesh.Color = new Color(195f/255, 218f/255, 224f/255, 255f/255);
				break;
			case Status.Challenge:
				_acceptBtn.gameObject.SetActive(false);
				_waitMark.gameObject.SetActive(false);
				_challengeBtn.gameObject.SetActive(true);
				_restTimeList.gameObject.SetActive(false);
				_restTime.textMesh.Color = Color.white;
				break;
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// A span of zero or less finishes at once with no coroutine; otherwise every coroutine on this
	/// component is stopped first, so only one countdown runs.
	/// </summary>
	private void StartTimeCount (TimeSpan remainTime, Action callback)
	{
		if (remainTime <= TimeSpan.Zero) {
			this._RemainTime = TimeSpan.Zero;
			
			if (callback != null)
				callback();
			
			return;
		}
		
		this.StopAllCoroutines();
		this.StartCoroutine(this.RoutineTimeCount(remainTime, callback));
	}
	
	public void SetRestTime(TimeSpan restTimeSpan) {
		// For example, SetRestTime with 90 s while inactive, then enabled 30 s later, gives
		// OnEnable 60 s to count down.
		_restTimeDateTime = DateTime.Now + restTimeSpan;
		if (this.enabled && this.gameObject.activeInHierarchy)
			this.StartTimeCount(restTimeSpan, null);
	}
	
	private void OnEnable() 
	{
		this.StartTimeCount(this._restTimeDateTime - DateTime.Now, null);
	}

	private void OnDisable() 
	{
	}
	
	/// <summary>
	/// The time left is worked out from a fixed endTime each frame rather than by subtracting frame
	/// times, so slow frames cause no drift; the label updates once per frame until it reaches
	/// zero.
	/// </summary>
	private IEnumerator RoutineTimeCount(TimeSpan time, Action timeRunOutCallback)
	{
		DateTime endTime = DateTime.Now + time;
		
		this.RemainTime = time;
		
		while (true)
		{
			yield return 0;
			
			this.RemainTime = endTime - DateTime.Now;
			
			if (this.RemainTime <= TimeSpan.Zero)
			{
				this.RemainTime = TimeSpan.Zero;
				
				if (timeRunOutCallback != null)
					timeRunOutCallback();
				
				yield break;
			}
		}
	}

	public TimeSpan RemainTime 
	{
		get
		{
			return this._RemainTime;
		}
		
		set
		{
			// Only the Hours component is used, so days are dropped: 25 h 5 m 3 s shows as
			// "01:05:03". Each part below 10 gets a leading zero.
			this._hours = value.Hours;
			this._minutes = value.Minutes;
			this._seconds = value.Seconds;
			if(this._hours < 10)
				_hourString = "0" + _hours;
			else
				_hourString = string.Empty + _hours;
			
			if (this._minutes < 10)
				_minuteString = "0" + _minutes;
			else
				_minuteString = string.Empty + _minutes;
			
			if (this._seconds < 10)
				_secondString = "0" + _seconds;
			else
				_secondString = string.Empty + _seconds;
			
			this._restTime.text = this._hourString + ":" + this._minuteString + ":" + this._secondString;
			this._RemainTime = value;
		}
	}
	
	public void SetAcceptEvent(Action callback) {
		_acceptBtn.touchableObject.SetClickEvent(callback);
	}
	
	public void SetChallengeEvent(Action callback) {
		_challengeBtn.touchableObject.SetClickEvent(callback);
	}
	
	/// <summary>
	/// A fixed cell size, regardless of content, for the container's layout.
	/// </summary>
	public override Vector2 vectorSize {
		get { return new Vector2(116f,148f); }
	}
	
	public enum Status
	{
		Accept = 0,
		Wait,
		Challenge
	}
}
