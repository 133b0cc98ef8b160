/*
 * A small pop-up club menu with two buttons. Setup places it and binds each button to a caller
 * action, and OnShow grows it from zero scale. A press on the bottom-left area unloads it through
 * DialogManager, which destroys the cached instance.
 */
using UnityEngine;
using System;

/// <summary>
/// 俱乐部菜单。
/// 俱乐部菜单会自动收回，同时只会存在一个菜单。
/// </summary>
public class ClubMenuItem : IDialog
{

	[SerializeField]
	private CommonButton _btnTopLeft; //左上浮层按钮
	[SerializeField]
	private CommonButton _btnBottomLeft; //左下浮层按钮
	[SerializeField]
	private TouchableObject _tobTopLeft; //触碰左上浮层对象
	[SerializeField]
	private TouchableObject _topBottomLeft; //触碰左下浮层对象

	#region member methods =========================
	private void Awake()
	{
		// The top-left area's press handler only returns true, so pressing there leaves the menu
		// open.
		_tobTopLeft.SetDownEvent(() => { return true; });
		_topBottomLeft.SetDownEvent(() => { DialogManager.UnloadDialog<ClubMenuItem>(); });
	}

	public void Setup(ClubMenuItemSetting setting)
	{
		transform.localPosition = setting.ClubPosition;
		// The top-left button gets RightShowEvent and the bottom-left button gets LeftEvent.
		_btnTopLeft.touchableObject.SetClickEvent(setting.RightShowEvent);
		_btnBottomLeft.touchableObject.SetClickEvent(setting.LeftEvent);
	}

	/// <summary>
	/// 菜单设置
	/// </summary>
	public class ClubMenuItemSetting
	{
		public Action LeftEvent;
		public Action RightShowEvent;
		public Vector3 ClubPosition;
	}
	#endregion member methods

	#region member methods override ================
	protected override void OnShow()
	{
		gameObject.SetActive(true);
		iTween.Stop(gameObject);
		transform.localScale = new Vector3(0f, 0f, 1f);
		// Stopping first means a repeated show restarts from zero scale, then grows to full size
		// over 0.2 s.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
	}

	protected override void OnHide()
	{
		gameObject.SetActive(false);
	}
	#endregion member methods override
}
