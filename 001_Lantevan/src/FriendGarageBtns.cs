/*
 * Slides a column of friend-garage buttons (add friend, appreciate, remove friend) in from the
 * right and back out, and hands their taps to actions set by callers. Awake parks the buttons at x
 * 552 and hides the panel. Show activates it and tweens the buttons to x 353, with the appreciate
 * button starting 0.1 s behind the others. Hide runs a coroutine that tweens the add and
 * appreciate buttons to x 600 and deactivates the panel after one second. Show stops that
 * coroutine by name, so a Show that comes within that second keeps the panel visible.
 */
using UnityEngine;
using System;
using System.Collections;
public class FriendGarageBtns : MonoBehaviour
{
	[SerializeField]
	private TouchableObject _addFriend;
	[SerializeField]
	private TouchableObject _appreciate;
	[SerializeField]
	private NativeTextSprite _numberText;
	[SerializeField]
	private CommonButton _deleteFriend; 
	
	/// <summary>
	/// Seconds each slide tween lasts; delayTime is how long the appreciate button waits before it
	/// starts moving.
	/// </summary>
	private float _moveTime = 0.5f;
	private float delayTime = 0.1f;
	private void Awake()
	{

		Utils.SetLocalPosition(_addFriend.gameObject, new Vector2(552, -82.5f));
		Utils.SetLocalPosition(_appreciate.gameObject, new Vector2(552, -173.5f));
		// The delete button shares the add button's spot, which is why isFriend shows only one of
		// them.
		Utils.SetLocalPosition(_deleteFriend.gameObject, new Vector2(552, -82.5f));
		gameObject.SetActive(false);
	}
	public void SetAddFriendEvent(Action action)
	{
		_addFriend.SetClickEvent(action);
	}
	
	public void SetAppreciateEvent(Action action)
	{
		_appreciate.SetClickEvent(action);
	}
	
	public void SetUnFriendEvent(Action action)
	{
		_deleteFriend.touchableObject.SetClickEvent(action);
	}
	
	public int number
	{
		set
		{
			// Appending an empty string turns the count into text, so 12 becomes "12".
			_numberText.text = value + string.Empty;
		}
	}
	
	public bool visibleAddButton
	{
		set
		{
			_addFriend.gameObject.SetActive(value);
		}
	}
	
	public bool visibleDeleteButton
	{
		set
		{
			_deleteFriend.gameObject.SetActive(value);
		}
	}
	
	/// <summary>
	/// A friend's garage offers removing the friend; any other offers adding.
	/// </summary>
	public bool isFriend
	{
		set
		{
			// True shows delete and hides add; false does the reverse.
			visibleDeleteButton = value;
			visibleAddButton = !value;
		}
	}

	public bool appreciateButtonIsEnable
	{
		set
		{
			// This only blocks taps; the button stays visible.
			_appreciate.IsTouchEnable = value;
		}
	}
	
	public void AnimAddButtonToDelete()
	{
		iTween.MoveTo(_deleteFriend.gameObject, new Vector3(552, _deleteFriend.transform.position.y, _deleteFriend.transform.position.z), _moveTime);
		visibleDeleteButton = false;
	}
	
	public void Show()
	{
		// StopCoroutine with a string stops only coroutines that were started by name, and Hide
		// starts _Hide that way.
		StopCoroutine("_Hide");
		gameObject.SetActive(true);
		transform.localPosition = new Vector3(0, 0, -1f);
		iTween.MoveTo(_addFriend.gameObject, new Vector3(353, _addFriend.transform.position.y, _addFriend.transform.position.z), _moveTime);
		iTween.MoveTo(_deleteFriend.gameObject, new Vector3(353, _deleteFriend.transform.position.y, _deleteFriend.transform.position.z), _moveTime);
		iTween.MoveTo(_appreciate.gameObject, iTween.Hash("position", new Vector3(353, _appreciate.transform.position.y, _appreciate.transform.position.z), "time", _moveTime,"delay",delayTime));
	}
	
	public void Hide()
	{
		StartCoroutine("_Hide");
	}
	
	private IEnumerator _Hide()
	{
		iTween.MoveTo(_addFriend.gameObject, new Vector3(600, _addFriend.transform.position.y, _addFriend.transform.position.z), _moveTime);
		iTween.MoveTo(_appreciate.gameObject, iTween.Hash("position", new Vector3(600, _appreciate.transform.position.y, _appreciate.transform.position.z), "time", _moveTime,"delay",delayTime));
		// Waits longer than the 0.5 s tween plus its 0.1 s delay, so the buttons finish sliding
		// out before the panel is switched off.
		yield return new WaitForSeconds(1);
		gameObject.SetActive(false);
	}
}
