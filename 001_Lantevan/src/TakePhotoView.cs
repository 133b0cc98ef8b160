/*
 * Runs a photo mode in the garage. Show slides the shutter button on screen, turns on managed
 * touch and subscribes pinch handlers that change GarageLooker.FOV_NORMAL. Hide undoes these
 * steps, writes back the field of view saved at Show, and deactivates the object once the button
 * has slid away. Pressing the shutter fades in a touch-blocking mask, takes a full-screen capture
 * at frame end with the button hidden, and shows the scaled result in a popup whose share and back
 * buttons close both mask and popup. OnTouchDown records the two-finger span and the starting
 * field of view, and OnTouchMove measures against them.
 */
using UnityEngine;
using System;
using System.Collections;

public class TakePhotoView : MonoBehaviour
{
    [SerializeField]
    private CommonButton takePhotoButton;
    [SerializeField]
    private Sprite photoSprite;
    [SerializeField]
    private CommonButton shareButton;
    [SerializeField]
    private CommonButton backButton;
    [SerializeField]
    private GameObject dialog;

    [SerializeField]
    private RGBARectangle maskGo;
    
    /// <summary>
    /// Holds the field of view saved in Show and written back in Hide, so pinch zooming done in
    /// photo mode is undone on exit.
    /// </summary>
    private float fieldOfView = 60;
    /// <summary>
    /// This baseline is reset each time a second finger goes down, so each pinch is measured from
    /// its own start.
    /// </summary>
    private float lastSpan;
    private float previousFieldOfView = 60;
    
    void Awake()
    {
        takePhotoButton.touchableObject.SetClickEvent(() =>
        {
            ShowBlackMask();
            StartCoroutine(CaptureScreenShot(_screenshotTexture =>
            {
                // The scaled screenshot is wrapped in a new TextureRegion instance before it is
                // put on photoSprite.
                TextureRegion _tr = ScriptableObject.CreateInstance<TextureRegion>();
                _tr.Init(_screenshotTexture);
                photoSprite.SetImageRegion(_tr);
                ShowDialog();
            }));
            
            

        });
        // Awake puts the button at x 500, the same off-screen spot Hide returns it to; Show moves
        // it to x 355.
        Vector3 _pos = Camera2D.Instance.FitPosition(new Vector3(500,-175,-1));
        takePhotoButton.transform.localPosition = _pos;

        shareButton.touchableObject.SetClickEvent(() =>
        {
            // The texture is read back from photoSprite, which is the screenshot set in the
            // shutter callback.
            Texture2D _texture2D = photoSprite.texture as Texture2D;
            FacebookController.PostToFBPhoto(_texture2D,()=>
            {
                TopNotificationController.PushToast("Share Photo Success!");
            },(_reason)=>
            {
                TopNotificationController.PushToast("Failed to Share");
            });            
            // The mask and popup close at once, before the post finishes; the outcome is shown
            // only as a toast.
            HideBlackMask();
            HideDialog();
        });

        backButton.touchableObject.SetClickEvent(() =>
        {
            HideBlackMask();
            HideDialog();
            GaragePageController.Back();
        });
		//黑色遮罩不可见
		maskGo.gameObject.SetActive(false);
		//遮罩拦截触控
		maskGo.touchableObject.SetDownEvent(() => true);
		//掐断与外界联系
        gameObject.SetActive(false);
		//缩放到一半
        photoSprite.transform.localScale = new Vector3(0.5f,0.5f,1);
    }

    private void ShowPostFailed(string _reason)
    {
        WarningDialogSetting _setting = new WarningDialogSetting();
        _setting.hideOkButton = true;
        _setting.warningStr = StringConfig.GetString("DialogPostPhotoFailed") + _reason;
        WarningDialog _dialog = DialogManager.LoadDialog<WarningDialog>();
        _dialog.Setup(_setting);
        _dialog.Show();
    }

    private void ShowBlackMask()
    {
        maskGo.gameObject.SetActive(true);
        maskGo.meshWrapper.alpha = 0;
        // ValueTo drives the alpha from 0 to 0.8 over half a second by calling OnMaskUpdate by
        // name, so renaming that method stops the fade without a compile error.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.8f, "time", 0.5f, "onupdate", "OnMaskUpdate"));
    }

    private void OnMaskUpdate(float _value)
    {
        maskGo.meshWrapper.alpha = _value;
    }

    private void HideBlackMask()
    {
        maskGo.gameObject.SetActive(false);
    }

    private void ShowDialog()
    {
        dialog.SetActive(true);
        iTween.Stop(dialog);
        // After any running tween is stopped, the scale is reset to zero so each opening pops in
        // from nothing over 0.2 seconds.
        dialog.transform.localScale = new Vector3(0,0,1);
        float _duration = 0.2f;
        iTween.ScaleTo(dialog, iTween.Hash("scale", new Vector3(1, 1, 1), "time", _duration, "easetype", iTween.EaseType.easeOutExpo));
    }

    private void HideDialog()
    {
        dialog.gameObject.SetActive(false);
    }
    
	//打开拍照界面
    public void Show()
    {
        fieldOfView = GarageLooker.FOV_NORMAL;
		//关气泡对话框
        dialog.SetActive(false);
		
		//显示页面
        gameObject.SetActive(true);
		
		//根据相机重新计算位置赋予新值pt
        Vector3 _pos = Camera2D.Instance.FitPosition(new Vector3(355,-175,-1));
		
		//按钮位置移动到pt
        iTween.MoveTo(takePhotoButton.gameObject, iTween.Hash("position", _pos, "islocal", true, "time", 0.5f));
		
		//配置为能够触控多点
        TouchManager.IsTouchManaged = true;
		
		//注册触控事件
        GarageController.delegateOnScreenDown += OnTouchDown;
        GarageController.delegateOnScreenMove += OnTouchMove;
    }

	//public Show方法的反方法
    public void Hide()
    {

        TouchManager.IsTouchManaged = false;
        HideDialog();

        // The field of view saved at Show overwrites whatever pinch zoom left behind.
        GarageLooker.FOV_NORMAL = fieldOfView;
        photoSprite.SetImageRegionToNull();

        GarageController.delegateOnScreenDown -= OnTouchDown;
        GarageController.delegateOnScreenMove -= OnTouchMove;
		//释放资源
        Resources.UnloadUnusedAssets();

        Vector3 _pos = Camera2D.Instance.FitPosition(new Vector3(500, -175, -1));
        // OnHideComplete is called by name on this object when the slide ends, so deactivation
        // waits until the button is off screen.
        iTween.MoveTo(takePhotoButton.gameObject, iTween.Hash("position", _pos, "islocal", true, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "OnHideComplete"));
        
    }

    private void OnHideComplete()
    {
        gameObject.SetActive(false);
    }

    IEnumerator CaptureScreenShot(Action<Texture2D> _call)
    {
		//截图之前将拍照按键给没
        takePhotoButton.gameObject.SetActive(false);
		//等帧结束
        yield return new WaitForEndOfFrame();

        //截图
        var _r = new Rect(0f, 0f, Screen.width, Screen.height);
        // The capture covers the whole screen in RGB24 with no mipmaps.
        Texture2D _screenshotTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        _screenshotTexture.ReadPixels(_r, 0, 0);

        _screenshotTexture.Apply();
        // The capture is scaled to 986x554 whatever the screen's aspect ratio.
        _screenshotTexture = StorageManager.ScaleTexture(_screenshotTexture, 986, 554);
		//截图结束后将按钮显示
        takePhotoButton.gameObject.SetActive(true);
        _call(_screenshotTexture);
		//释放资源
        Resources.UnloadUnusedAssets();
    }



    void OnTouchDown(TouchWrapper _touchWrapper)
    {
        if (TouchWrapper.TouchCount > 1)
        {//有多个触点按下
			//计算两次触控的距离
            lastSpan = (TouchWrapper.GetTouchPositionByIndex(0) - TouchWrapper.GetTouchPositionByIndex(1)).magnitude;
			//FOV
            previousFieldOfView = GarageLooker.FOV_NORMAL;
        }
    }

	//实现相机根据触控结果视角变动
    void OnTouchMove(TouchWrapper _touchWrapper)
    {
        if (TouchWrapper.TouchCount > 1)
        {//移动的时候有多个点按下
			//计算移动结束后触控之间的距离
            float _span = (TouchWrapper.GetTouchPositionByIndex(0) - TouchWrapper.GetTouchPositionByIndex(1)).magnitude;
			//计算触控前后的偏移触发FOV变化
            float _resultFov = previousFieldOfView - (_span - lastSpan)/10;
            if (_resultFov > 120)
                _resultFov = 120;
            if (_resultFov< 30)
                _resultFov = 30;
            GarageLooker.FOV_NORMAL = _resultFov;
        }
    }
}
