/*
 * Shows one player slot of an elimination bracket. Awake builds an avatar from a prefab, hides the
 * eliminated, away, join and highlight marks, parents them under the avatar, and leaves the avatar
 * hidden until a result shows it. The property setters then toggle those marks. SetHighLight
 * records the slot's level and index, and CloneFromAvatar reads them from another node so this
 * slot takes over that node's player and highlight. A touch-up is forwarded to the avatar only
 * when the press began on it.
 */
using Lantevan.Jallabex.Protocol;
using Lantevan.Jallabex.Protocol.RaceElimination;
using LitJson;
using System;
using UnityEngine;

public class EliminationTreeNode : BaseMonoBehaviour
{
	[SerializeField] private GameObject AvatarPrefab;
	private AvatarView mAvatarView;
	
	[SerializeField] private Sprite EliminatedMark;
	[SerializeField] private Sprite AwayFromTeam;
	[SerializeField] private Sprite JoinTeam;
	[SerializeField] private Sprite Highlight;
	
	[SerializeField] private TextureRegion WinnerBackground;
	[SerializeField] private TextureRegion WinningBackground;
	
	/// <summary>
	/// Set by the avatar's down event and cleared by its up event, so NotifyTouchUpForNodes
	/// forwards a release only to the node that was pressed.
	/// </summary>
	private bool onDown = false;
	
	private bool isForceAway = false;
	private bool isForceJoin = false;

	/// <summary>
	/// The player in this slot has submitted the race of the current round: the away mark, which the
	/// match detail's race ids also set.
	/// </summary>
	public bool submit
	{
		get
		{
			return IsForceAway;
		}
		set
		{
			IsForceAway = value;
		}
	}

	private int level = 0;
	private int index = 0;
	
	private void Awake()
	{
		EliminatedMark.gameObject.SetActive(false);
		AwayFromTeam.gameObject.SetActive(false);
		JoinTeam.gameObject.SetActive(false);
		Highlight.gameObject.SetActive(false);
		
		mAvatarView = (Instantiate(AvatarPrefab) as GameObject).GetComponent<AvatarView>();
		mAvatarView.transform.parent = transform;
		mAvatarView.transform.localScale = new Vector3(0.42f, 0.42f, 1f);
		mAvatarView.transform.localPosition = new Vector3(0, 0, -2.5f);
		mAvatarView.hasFrame = false;
		mAvatarView.isTouchable = true;
		mAvatarView.gameObject.AddComponent<TouchableObject>();

		UnknowVisible = true;

		// The marks are reparented after the avatar is scaled. Unity's parent setter keeps each
		// mark's world size and position while the mark now follows the avatar, and hiding the
		// avatar hides the marks too.
		EliminatedMark.transform.parent = mAvatarView.transform;
		AwayFromTeam.transform.parent = mAvatarView.transform;
		JoinTeam.transform.parent = mAvatarView.transform;
		Highlight.transform.parent = mAvatarView.transform;

		avatarView.touchableObject.SetDownEvent(() => { onDown = true; return false; });
		avatarView.touchableObject.SetUpEvent(() => { onDown = false; });
	}

	public void NotifyTouchUpForNodes(TouchWrapper touch)
	{
		if (onDown)
		{
			avatarView.touchableObject.NotifyUp(touch);
		}
	}

	public AvatarView avatarView
	{
		get
		{
			return mAvatarView;
		}
	}

	public bool IsEliminated
	{
		set
		{
			avatarView.isGreyScale = value;
			EliminatedMark.gameObject.SetActive(value);
		}
	}

	/// <summary>
	/// Inverted: true hides the avatar together with every mark parented under it, and false shows
	/// it.
	/// </summary>
	public bool UnknowVisible
	{
		set
		{
			avatarView.gameObject.SetActive(!value);
		}
	}

	public bool IsForceAway
	{
		get
		{
			return isForceAway;
		}
		set
		{
			isForceAway = value;

			AwayFromTeam.gameObject.SetActive(value);
		}
	}

	public bool IsForceJoin
	{
		get
		{
			return isForceJoin;
		}
		set
		{
			isForceJoin = value;
			JoinTeam.gameObject.SetActive(value);
		}
	}

	public void CloneFromAvatar(EliminationTreeNode node)
	{
		avatarView.SetAvatarID(node.avatarView.avatarID, node.avatarView.userId, node.avatarView.userName);
		avatarView.frame = node.avatarView.frame;

		SetHighLight(node.Level, node.Index);
	}

	/// <summary>
	/// c is compared with the controller's level to decide whether the highlight shows. i picks the
	/// look by integer division: i &lt;= 0 or i &gt;= 7 gives the winner background centred. i from
	/// 1 to 6 gives (i - 1) / 2 of 0, 1 or 2 and the winning background raised by 9; for example, i
	/// = 4 gives 3 / 2 = 1.
	/// </summary>
	public void SetHighLight(int c, int i)
	{
		level = c;
		index = i;

		Highlight.gameObject.SetActive(c == EliminationMatchController.myLevel);
		if (i <= 0)
		{
			Highlight.SetImageRegion(this.WinnerBackground);
			Highlight.transform.localPosition = new Vector3(0, 0, -1.5f);
		}
		else if ((i - 1) / 2 == 0)
		{
			Highlight.SetImageRegion(this.WinningBackground);
			Highlight.transform.localPosition = new Vector3(0, 9.0f, -1.5f);
		}
		else if ((i - 1) / 2 == 1)
		{
			Highlight.SetImageRegion(this.WinningBackground);
			Highlight.transform.localPosition = new Vector3(0, 9.0f, -1.5f);
		}
		else if ((i - 1) / 2 == 2)
		{
			Highlight.SetImageRegion(this.WinningBackground);
			Highlight.transform.localPosition = new Vector3(0, 9.0f, -1.5f);
		}
		else
		{
			Highlight.SetImageRegion(this.WinnerBackground);
			Highlight.transform.localPosition = new Vector3(0, 0, -1.5f);
		}
	}

	public int Level
	{
		get
		{
			return level;
		}
	}

	public int Index
	{
		get
		{
			return index;
		}
	}
}
