/*
 * Scene-change loading screen that shows progress by rotating a bar and shows a random tip each
 * time it appears. The back key exits the app, and the feedback button opens email.
 */
using UnityEngine;
using System;

public class SceneLoadingDialog : BaseLoading 
{
	[SerializeField]
	private Transform		_leftBar;
	[SerializeField]
	private NativeTextSprite _tipText;
    [SerializeField]
    private CommonButton _feeBackButton;

	protected override void OnAwake()
	{
		touchableObject.SetDownEvent(delegate()
		                             {
			return true;
		});
        // Set after the base Awake has reset Horizonal to false.
        Horizonal = true;
        SetKeyBack(delegate
        {
            AppController.Exit();
        });

        SetFeedBackEvent(delegate
        {
            SettingController.OpenEmail();
        });

		OnProcessUpdate(0f);
	}

    public void SetFeedBackEvent(Action action)
    {
        var _action = action;
        _feeBackButton.touchableObject.SetClickEvent(delegate()
        {
            if (_action != null)
                _action();
        });
    }

	protected override void OnProcessUpdate(float progress)
	{
		if (_leftBar != null)
		{
			// The angle is 90 - (int)(180 * progress): 0 gives 90°, 0.5 gives 0° and 1 gives -90°,
			// in whole degrees.
			_leftBar.transform.localRotation = Quaternion.Euler(0, 0, 90 - (int)(180 * progress));
		}
	}

	protected override void OnDone()
	{
	}

	protected override void OnHide()
	{
		gameObject.SetActive(false);
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		OnProcessUpdate(0f);

		// The int Range excludes 22, so the tip key is Tips1 to Tips21, and the text is limited to
		// a width of 600.
		_tipText.SetTextWithLimitWidth(StringConfig.GetString("LoadingTips") + " " + StringConfig.GetString("Tips" + UnityEngine.Random.Range(1, 22)), 600);
	}
} 
