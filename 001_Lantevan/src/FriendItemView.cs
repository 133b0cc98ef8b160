/*
 * Builds one friend row. Awake finds the visit and talk buttons among its children, spawns glory,
 * avatar and flag views from prefabs under the row, and wires press feedback on both buttons.
 * Callers then fill the row through NameView, Avatar, Flag, Level and GloryLevel and attach click
 * handlers with SetVisitEvent and SetTalkEvent.
 */
using UnityEngine;

public class FriendItemView : MonoBehaviour
{
	// Held for the row; the item has no widget for them.
	public int OnlineStatus;

	#region GUI

	[SerializeField]
	private PlayerNameView _nameView;

	[SerializeField]
	private NativeTextSprite _lvLabel;

	[SerializeField]
	private GameObject _avatarPrefab;
	private AvatarView _avatar;

	private Sprite _visitBtn;
	private Sprite _talkBtn;
	/// <summary>
	/// Both buttons share this flag: any press sets it and any release clears it, so it tells
	/// whether some button is held, not which one.
	/// </summary>
	private bool _isDown;


	public GameObject PrefabGloryView;
	GloryView _gloryView;


	[SerializeField]
	private GameObject _flagPreafab;
	private FlagView _flag;
	#endregion

	#region Public

	void Awake()
	{
		// Needs children named exactly VisitBtn and TalkBtn, or Find returns null and GetComponent
		// fails.
		_visitBtn = transform.Find ("VisitBtn").GetComponent<Sprite>();
		_talkBtn = transform.Find ("TalkBtn").GetComponent<Sprite>();

		_gloryView = ((GameObject)GameObject.Instantiate(PrefabGloryView)).GetComponent<GloryView>();
		_gloryView.transform.parent = transform;
		_gloryView.transform.localPosition = new Vector3(6f,-3f,-1f);

		// A press grows the button to 1.1 scale, and its up handler restores scale 1.
		_visitBtn.touchableObject.SetDownEvent(delegate() {
			_visitBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1);
			_isDown = true;
		});
		_visitBtn.touchableObject.SetUpEvent(delegate() {
			_visitBtn.transform.localScale = Vector3.one;
			_isDown = false;
		});

		_talkBtn.touchableObject.SetDownEvent(delegate() {
			_talkBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1);
			_isDown = true;
		});
		_talkBtn.touchableObject.SetUpEvent(delegate() {
			_talkBtn.transform.localScale = Vector3.one;
			_isDown = false;
		});

		_avatar = ((GameObject)Instantiate(_avatarPrefab)).GetComponent<AvatarView>();
		_avatar.transform.parent = transform;
		_avatar.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		_avatar.transform.localPosition = new Vector3(-60.5f, 20f, -2f);
		_avatar.IsScaleable = true;
		_avatar.isTouchable = true;
		_flag=((GameObject)Instantiate(_flagPreafab)).GetComponent<FlagView>();
		_flag.transform.parent=transform;
		_flag.transform.localScale = new Vector3(0.8f, 0.8f, 1);
		_flag.transform.localPosition = new Vector3(50f, -3f, -1f);
		_flag.isBehaviro = true;
	}

	/// <summary>
	/// Passes a release to both buttons only while one is held, so a pressed button can run its up
	/// handler and reset its scale and the flag.
	/// </summary>
	public void NotifyTouchUp(TouchWrapper tp)  
	{
		if(_isDown)
		{
			_visitBtn.touchableObject.NotifyUp(tp);
			_talkBtn.touchableObject.NotifyUp(tp);
		}
	}

	public PlayerNameView NameView
	{
		get {  return _nameView;  }
	}

	public AvatarView Avatar
	{
		get  {  return _avatar;  }
	}

	public int Level 
	{
		// A value of 12 shows as LEVEL 12.
		set  {  _lvLabel.text = "LEVEL " + value;  }
	}

	public FlagView Flag
	{
		get {
			return  _flag;
		}
	}
	#endregion

	#region Event

	public void SetVisitEvent(System.Action handler)
	{
		_visitBtn.touchableObject.SetClickEvent(handler);
	}

	public void SetTalkEvent(System.Action handler)
	{
		_talkBtn.touchableObject.SetClickEvent(handler);
	}

	public int GloryLevel
	{
		set
		{
			_gloryView.gloryID = value;
		}
	}

	public void DestroySelf()
	{
		// Removes the row at once, not at the end of the frame as Destroy would.
		DestroyImmediate (gameObject);
	}

	#endregion
}
