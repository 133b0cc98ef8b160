/*
 * Shows a full-screen featured ad with close and download buttons through Unity's immediate-mode
 * GUI. Awake builds the buttons and hides the object. Show reactivates it, which makes OnEnable
 * pull the current featured ad from FTBannerAdSource, and then counts a showing. OnGUI draws the
 * ad on every GUI pass while a texture is present. A button click hides the object and raises the
 * matching event.
 */
using UnityEngine;
using Lantevan.BannerAd;
using System;

//广告显示
public class GameAdShow : MonoBehaviour
{
    //textures;
    //关闭按钮正常状态
    public Texture2D closeNormal;
    //关闭按钮按下状态
    public Texture2D closePress;
    //下载按钮正常状态
    public Texture2D downLoadNormal;
    //下载按钮按下状态
    public Texture2D downLoadPress;

    //广告资源背景大图
    private Texture2D adTex;
    //关闭
    private GUIButton closeButton;
    //下载
    private GUIButton downloadButton;
    //推荐app的packageName
    private string packageName;
    //点击广告后跳转的链接
    private string clickLink;
    //本地广告图片路径
    private string localImagePath;

    //缩放大小 0~1
    public float scale = 1;
    //显示时自动增加显示计数
    public bool autoAddShowCount = true;

    //委托，关闭事件
    public event Action delegateOnClose
    {
        add { onClose += value; }
        remove { onClose -= value; }
    }
    //关闭事件
    private Action onClose;
    //委托，推荐app下载事件
    public event Action delegateOnDownload
    {
        add { onDownload += value; }
        remove { onDownload -= value; }
    }
    //推荐app下载事件
    private Action onDownload;

    void Awake()
    {
        closeButton = new GUIButton();
        downloadButton = new GUIButton();

        // Starts hidden, so nothing draws until Show is called.
        Hide();
    }

    /// 重新获取特色广告资源
    bool RefetchAds()
    {
        // Copies all four values from the shared featured ad. When none has been set, it returns
        // false and leaves the earlier values in place.
        FeatureADSource source = FTBannerAdSource.FeatureAd;
        if (source != null)
        {
            adTex = source.AdTex;
            clickLink = source.ClickLink;
            localImagePath = source.LocalImagePath;
            packageName = source.PackageName;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 广告背景大图
    /// </summary>
    /// <value>The ad tex.</value>
    public Texture2D AdTex
    {
        get { return adTex; }
    }

    /// <summary>
    /// Show this instance.
    /// </summary>
    public void Show()
    {
        // SetActive(true) runs OnEnable at once, so packageName is fetched before AddShowCount
        // below reads it.
        gameObject.SetActive(true);

        if (autoAddShowCount)
        {
            AddShowCount();
        }
    }

    /// <summary>
    /// 隐藏
    /// Hide this instance.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    

    /// <summary>
    /// 增加显示计数
    /// </summary>
    public void AddShowCount()
    {
        FeatureAdShowCountCache.AddShowCount(packageName);
    }
    

    //保存计数记录
    void OnDestroy()
    {
        PlayerPrefs.Save();
    }

    //若广告资源不存在则重新获取，获取不到则隐藏
    void OnEnable()
    {
        // A texture fetched earlier is kept, so showing the ad again does not refetch. With no
        // featured ad set, the object turns itself off again.
        if (adTex == null && !RefetchAds())
        {
            Hide();
        }
    }

    void OnGUI()
    {
        if (adTex != null)
        {
            float x = transform.position.x;
            float y = transform.position.y;

            //首先设置显示比例
            Matrix4x4 oldMatrix = GUI.matrix;
            // Dividing by the coordinate scale maps design units to screen pixels, and multiplying
            // by scale shrinks the ad. For example, XCoordinateScale 0.5 with scale 0.5 gives a
            // factor of 1.
            GUI.matrix = Matrix4x4.Scale(new Vector3(1f / FTAdGlobalSetting.XCoordinateScale * scale, 1f / FTAdGlobalSetting.YCoordinateScale * scale, 1));
            // Dividing by scale and subtracting half the design size centres the ad on the
            // object's position once the matrix multiplies back. For example, x 427 with scale 0.5
            // becomes 854 − 427 = 427 and lands at 213.5, which is 427 − 854×0.5/2.
            x /= scale;  //位置
            y /= scale;

            x -= FTAdGlobalSetting.DesignWidth / 2;
            y -= FTAdGlobalSetting.DesignHeight / 2;

            //广告背景
            GUISupport.DrawTexture(adTex, x, y, FTAdGlobalSetting.DesignWidth, FTAdGlobalSetting.DesignHeight);

            //广告关闭按钮
            if (closeButton.OnGUI(closeNormal, closePress, x + FTAdGlobalSetting.DesignWidth - closeNormal.width, y, closeNormal.width, closeNormal.height))
            {
                // The close button sits in the ad's top-right corner. A click hides the object
                // before notifying subscribers.
                Hide();

                // The delegate is null when nobody has subscribed.
                if (onClose != null)
                {
                    onClose();
                }
            }
            //广告app下载按钮
            if (downloadButton.OnGUI(downLoadNormal, downLoadPress, x + FTAdGlobalSetting.DesignWidth / 2 - downLoadNormal.width / 2, y + FTAdGlobalSetting.DesignHeight * 3 / 4 + (FTAdGlobalSetting.IsPortrait ? 50 : 0), downLoadNormal.width, downLoadNormal.height))
            {
                // The download button is centred horizontally at three quarters of the ad's
                // height, and 50 units lower in portrait. A click opens the link, sets this
                // package's show count to 6, hides the object, raises the event and reports the
                // click.
                Application.OpenURL(clickLink);
                FeatureAdShowCountCache.SetShowCount(packageName, 6);
                Hide();

                if (onDownload != null)
                {
                    onDownload();
                }

                /// 上报统计日志
                BannerAnalysisUtil.SubmitClickFeature(packageName);
            }

            // Put back so later GUI drawing is not scaled. The matrix is changed only inside this
            // branch.
            GUI.matrix = oldMatrix;
        }
    }

}
