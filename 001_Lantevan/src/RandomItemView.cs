/*
 * Builds one row for a random player. Awake finds its level label and the home, add and fight
 * buttons by child name, spawns glory, avatar and flag views from prefabs under the row, and makes
 * each button grow while pressed. Callers fill the row through NameView, Level, Avatar, Flag and
 * GloryLevel, and attach click handlers with SetHomeEvent, SetAddEvent and SetFightEvent.
 */
using UnityEngine;

public class RandomItemView : MonoBehaviour
{
	// Held for the row; the item has no widget for them.
	public int Position;
	public int OnlineStatus;

	#region GUI

	[SerializeField]
	private PlayerNameView _nameView;

	/// <summary>
	/// Not serialized, so Awake must find it on the child named Level before the Level setter is
	/// used.
	/// </summary>
	private NativeTextSprite _lvLabel;

	[SerializeField]
	private GameObject _avatarPrefab;
	private AvatarView _avatar;

	private Sprite _visitBtn;
	private Sprite _addBtn;
	private Sprite _battleBtn;
	/// <summary>
	/// All three buttons share this flag: any press sets it and any release clears it, so it does
	/// not record which button is held.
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
		_lvLabel = transform.Find ("Level").GetComponent<NativeTextSprite>();
		// The visit button sits on the child named HomeBtn and the battle button on FightBtn, so
		// these field names differ from the children they read.
		_visitBtn = transform.Find ("HomeBtn").GetComponent<Sprite>();
		_addBtn = transform.Find ("AddBtn").GetComponent<Sprite>();
		_battleBtn = transform.Find ("FightBtn").GetComponent<Sprite>();

		_gloryView = ((GameObject)GameObject.Instantiate(PrefabGloryView)).GetComponent<GloryView>();
		_gloryView.transform.parent = transform;
		_gloryView.transform.localPosition = new Vector3(6f,-3f,-1f);

		// A press scales the button to 1.1, and the matching up handler restores scale 1 and
		// clears _isDown.
		_visitBtn.touchableObject.SetDownEvent(delegate() {
			_visitBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1);
			_isDown = true;
		});
		_visitBtn.touchableObject.SetUpEvent(delegate() {
			_visitBtn.transform.localScale = Vector3.one;
			_isDown = false;
		});

		_addBtn.touchableObject.SetDownEvent(delegate() {
			_addBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1);
			_isDown = true;
		});
		_addBtn.touchableObject.SetUpEvent(delegate() {
			_addBtn.transform.localScale = Vector3.one;
			_isDown = false;
		});

		_battleBtn.touchableObject.SetDownEvent(delegate() {
			_battleBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1);
			_isDown = true;
		});
		_battleBtn.touchableObject.SetUpEvent(delegate() {
			_battleBtn.transform.localScale = Vector3.one;
			_isDown = false;
		});

		// The avatar is shrunk to 0.7 and placed at the row's left. The flag is shrunk to 0.8 and
		// placed at the right, and both are parented under the row.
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
	/// Forwards a release to all three buttons only while _isDown is set. A release after a press
	/// on AddBtn lets its up handler reset its scale.
	/// </summary>
	public void NotifyTouchUp(TouchWrapper tp)  
	{
		if(_isDown)
		{
			_visitBtn.touchableObject.NotifyUp(tp);
			_addBtn.touchableObject.NotifyUp(tp);
			_battleBtn.touchableObject.NotifyUp(tp);
		}
	}

	public PlayerNameView NameView
	{
		get {  return _nameView;  }
	}

	public int Level 
	{
		// A value of 5 shows as LEVEL 5.
		set  {  _lvLabel.text = "LEVEL " + value;  }
	}

	public AvatarView Avatar
	{
		get  {  return _avatar;  }
	}

	#endregion

	#region Event

	public void SetHomeEvent(System.Action handler)
	{
		_visitBtn.touchableObject.SetClickEvent(handler);
	}

	public void SetAddEvent(System.Action handler)
	{
		_addBtn.touchableObject.SetClickEvent(handler);
	}

	public void SetFightEvent(System.Action handler)
	{
		_battleBtn.touchableObject.SetClickEvent(handler);
	}

	public int GloryLevel
	{
		set
		{
			_gloryView.gloryID = value;
		}
	}

	public FlagView Flag
	{
		get {
			return  _flag;
		}
	}

	public void DestroySelf()
	{
		// Destroys the row in the same frame instead of waiting for the end of the frame.
		DestroyImmediate (gameObject);
	}
	#endregion
}
