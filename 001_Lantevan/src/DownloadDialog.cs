/*
 * Runs the download-progress dialog. Start launches two coroutines that poll the progress bar each
 * frame and switch the text as it passes set thresholds: five progress messages and seven tips.
 * OnShow resets the tips background to zero scale and the mask to transparent, then tweens both in
 * over 0.2 seconds. The mask's fade is driven by iTween calling OnMaskUpdate by name. OnHide stops
 * the scale tween and deactivates the object.
 */
using System.Collections;
using UnityEngine;

public class DownloadDialog : IDialog
{
    [SerializeField]
    private DownloadBar percentBar; //下载进度条

    [SerializeField]
    private DialogTitleView titleView;

    [SerializeField]
    private GameObject tipsBG;

    [SerializeField]
    private RGBARectangle MaskSprite;

    [SerializeField]
    private NativeTextSprite txtProgress;

    [SerializeField]
    private NativeTextSprite txtTips;

    private void Awake()
    {
        titleView.SetTitle("titleDownload");

        // The down handler returns true for every press on the mask.
        MaskSprite.touchableObject.SetDownEvent(() =>
        {
            return true;
        });
    }

    void Start()
    {
        StartCoroutine(RoutineActionDesAnimation());

        StartCoroutine(RoutineInfoAnimation());
    }

    public DownloadBar ProgressBar
    {
        get
        {
            return percentBar;
        }
    }


    IEnumerator RoutineActionDesAnimation()
    {
        // Message i stays shown until progress reaches 0.2*i; for example, message 3 covers
        // progress 0.4 up to 0.6. If progress stops short of 1, the loop keeps waiting on the last
        // message.
        for (int i = 1; i <= 5; i++)
        {
            txtProgress.SetTextWithLimitWidth(StringConfig.GetString("DownloadProgress" + i), 500f);

            while (percentBar.progress < 0.2f * i)
            {
                yield return 0;
            }
        }
    }

    IEnumerator RoutineInfoAnimation()
    {
        for (int i = 1; i <= 7; i++)
        {
            txtTips.SetTextWithLimitWidth(StringConfig.GetString("DownloadTips" + i),500f);

            // Tip i waits for progress i/7, so tip 7 stays until progress reaches 1.
            while (percentBar.progress < (float)i / 7f)
            {
                yield return 0;
            }

        }
    }

    protected override void OnShow()
    {
        this.gameObject.SetActive(true);

        // Stopping a running scale tween first keeps an earlier show from overriding the zero
        // scale set next.
        iTween.Stop(tipsBG.gameObject);

        tipsBG.transform.localScale = new Vector3(0f, 0f, 1f);
        MaskSprite.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);

        iTween.ScaleTo(tipsBG.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        // Calls OnMaskUpdate each frame with an alpha rising from 0 to 0.7, darkening the mask.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0f, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
    }

    void OnMaskUpdate(float a)
    {
        MaskSprite.meshWrapper.Color = new Color(0f, 0f, 0f, a);
    }

    protected override void OnHide()
    {
        iTween.Stop(tipsBG.gameObject);
        this.gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        return this.gameObject.activeInHierarchy;
    }
}
