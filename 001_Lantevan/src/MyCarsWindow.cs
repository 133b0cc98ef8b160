/*
 * Drives the tab bar of the player's cars window. Awake builds six numbered tabs under tabRoot and
 * subscribes OnTabFocused to MyCarsController.delegateOnPageFocused. Tab clicks and Open both go
 * through MyCarsController.SwitchTo, so the restyling happens in OnTabFocused when that delegate
 * is raised. OnTabFocused styles the new tab and then calls OnTabLost on the previous one, tracked
 * in currentTabIndex. Show slides the window down from its parked position and fades the
 * background, while Hide snaps it back. OnDestroy removes the subscription that Awake adds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 我的赛车窗口
/// </summary>
public class MyCarsWindow : BaseMonoBehaviour
{
	/// <summary>
	/// 标签
	/// </summary>
	[SerializeField]
	private GameObject tabPrefab;

	/// <summary>
	/// 标签界面图标
	/// </summary>
	public TextureRegion tabIconNormal;

	/// <summary>
	/// 当前选中图标
	/// </summary>
	public TextureRegion tabIconFocus;

	/// <summary>
	/// 关闭按钮
	/// </summary>
    public TouchableObject closeButton;

	/// <summary>
	/// 帮助按钮
	/// </summary>
    [SerializeField]
    private TouchableObject helpButton;

    [SerializeField]
    private GameObject tabRoot;                 // 标签父级
	// 所有标签
    private List<TouchableObject> allTabsObject = new List<TouchableObject>();
	// 当前标签
    private int currentTabIndex = -1;


    private void Awake()
    {
		//页面被聚焦委托
        MyCarsController.delegateOnPageFocused += OnTabFocused;

		//实例化六个标签//追加到链表
        for (int i = 0; i < 6; i++)
        {
            // The list index equals the tab number passed to CreateTab, which OnTabFocused and
            // OnTabLost rely on when they index allTabsObject by page number.
            TouchableObject to = CreateTab(i);
            allTabsObject.Add(to);
        }

//UI检查///////////////////////////////////////////////////////////
		//关闭按钮添加时间
		closeButton.SetDownEvent(() => { return true; });
        closeButton.SetClickEvent(() => { });
        // This parks the window at y 854, the same spot Hide restores, and Show slides it from
        // there to y -50.
        transform.localPosition = new Vector3(0, 854, -10);


		//帮助按钮添加事件
        helpButton.touchableBoundsIsCustomed = true;
        // The custom touch area is 60x60 and centred on the button's origin, running from -30 to
        // +30 on each axis.
        helpButton.touchableBoundsRect = new Rect(-30, -30, 60, 60);
		//按下
        helpButton.SetDownEvent(() => 
		{
                // Any running scale tween is stopped first so that a still-playing elastic bounce
                // from an earlier release can't override the half-size press state.
                iTween.Stop(helpButton.gameObject);
                helpButton.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        });
		//抬起
        helpButton.SetUpEvent(() => 
		{
            // On release the button grows back to full size over one second with an elastic ease.
            iTween.ScaleTo(helpButton.gameObject, iTween.Hash("scale", new Vector3(1,1,1), "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
        });
		//帮助按钮点击
        helpButton.SetClickEvent(() =>
        {
			//帮助中心加载赛车列表
            HelpCenter.LoadVehicles();
        });
    }

	/// <summary>
	/// 创建标签TouchableObject —— 参数：标签序号
	/// </summary>
	/// <returns></returns>
    private TouchableObject CreateTab(int i)
    {
		//传入数字，重新赋值为i
        int idx = i;
		//实例化标签，获取component
		TouchableObject tb = (Instantiate(tabPrefab) as GameObject).GetComponent<TouchableObject>();
		
		//标签组件
		NativeTextSprite textSprite = tb.transform.Find("TLabel").GetComponent<NativeTextSprite>();
		// The label is 1-based, so tab 0 shows "T1" and tab 5 shows "T6".
		textSprite.text = "T" + (idx + 1);
		
		//tb按下事件
		tb.SetDownEvent(() => { return true; });
		//tb点击事件
		tb.SetClickEvent((TouchWrapper touch) =>
		{
			//标签的声效
			tb.audio.Play();
			//标签向选中的页面跳转
			MyCarsController.SwitchTo(idx);
		});

		//标签父级 = 形心为父级
		tb.transform.parent = tabRoot.transform;
		//表现在屏幕位置
		tb.transform.localPosition = new Vector3(-275 + 110 * idx, -40, 2 + 0.1f * idx);

        return tb;
    }

    private void OnDestroy()
    {
		//OnDestroy时把页面聚焦委托撤销
        MyCarsController.delegateOnPageFocused -= OnTabFocused;
    }

    private void Start()
    {
    }

	/// <summary>
	/// Open我的赛车窗口 —— 参数：数字
	/// </summary>
	/// <param name="targetIndex"></param>
	public void Open(int targetIndex = 0)
    {
		//显示
        Show();
		//切换到通过外部传入的数字对应的标签
        MyCarsController.SwitchTo(targetIndex);
    }

	/// <summary>
	/// 页面聚焦 UI表现 —— 参数：数字
	/// </summary>
	/// <param name="i"></param>
	private void OnTabFocused(int i)
    {
		//取该序号UI对象的Sprite
		Sprite tabSprite = allTabsObject[i].sprite;
        tabSprite.SetImageRegion(tabIconFocus);
		
        Vector3 tempPos = allTabsObject[i].transform.localPosition;
        // The focused tab is lifted from the resting y -40 to y -37.4 and moved to z 1, below the
        // resting tabs' z range of 2 to 2.5.
        tabSprite.transform.localPosition = new Vector3(tempPos.x, -37.4f, 1);
		
        NativeTextSprite coloredTabText = tabSprite.transform.Find("TLabel").GetComponent<NativeTextSprite>();
        coloredTabText.transform.localPosition = new Vector3(0, 15, -1);
        coloredTabText.transform.localScale = new Vector3(1, 1, 1);
        coloredTabText.textMesh.useGradient = false;
        coloredTabText.textMesh.Color = new Color(0.5058824f, 0.8f, 0.89411765f);//激活颜色

        // The old tab is restyled only after the new one, and not when the same index is focused
        // again, so refocusing a tab keeps its focused style.
        if (currentTabIndex >= 0 && currentTabIndex != i)
        {
            OnTabLost(currentTabIndex);
        }
        currentTabIndex = i;
    }



	/// <summary>
	/// 设置标签未被选中的状态
	/// </summary>
	/// <param name="i"></param>
	private void OnTabLost(int i)
    {
        if (i < 0)
            return;

        Sprite tabSprite = allTabsObject[i].sprite;
        tabSprite.SetImageRegion(tabIconNormal);

        Vector3 tempPos = allTabsObject[i].transform.localPosition;
        // This restores the resting y -40 and z 2 + 0.1 * i that CreateTab gave the tab.
        tabSprite.transform.localPosition = new Vector3(tempPos.x, -40, 2 + 0.1f * i);

		//禁用状态-1
        NativeTextSprite coloredTabText = tabSprite.transform.Find("TLabel").GetComponent<NativeTextSprite>();
        coloredTabText.transform.localPosition = new Vector3(0, 9, -1);
        coloredTabText.transform.localScale = new Vector3(0.6f, 0.72f, 1);
        coloredTabText.textMesh.useGradient = true;
        coloredTabText.textMesh.topColor = new Color(0.07058824f, 0.5137255f, 0.81960785f, 1f);
        coloredTabText.textMesh.botColor = new Color(0.07058824f, 0.3882353f, 0.6117647f, 1f);
        coloredTabText.textMesh.ApplyGradient();
    }


	/// <summary>
	/// 设置帮助事件
	/// </summary>
	/// <param name="helpAction"></param>
    public void SetHelpEvent(Action helpAction)
    {
        // helpAction is passed to the same SetClickEvent that Awake used to register
        // HelpCenter.LoadVehicles.
        helpButton.SetClickEvent(helpAction);
    }

    private void Show()
    {
        gameObject.SetActive(true);

        // The slide runs over half a second to local (0, -50, -10) from wherever the window is,
        // which is y 854 after Awake or Hide.
        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(0, -50, -10),
            "time", 0.5f,
            "easetype", iTween.EaseType.linear));

        BlackFade.FadeTo(0.5f, 0.8f);
    }

    public void Hide()
    {
        // Any slide still in progress is stopped before snapping back, so a running Show tween
        // can't move the window after it is hidden.
        iTween.Stop(gameObject);
        transform.localPosition = new Vector3(0, 854, -10);
        gameObject.SetActive(false);
        BlackFade.FadeTo(0.5f, 0);
    }

    private void OnHideDone()
    {
        gameObject.SetActive(false);
    }
}
