/*
 * Shows a single ad, chosen at random from FTBannerAdSource.BannerAds, as a slide-in panel centred
 * on the GameObject's transform position. Refresh picks the ad; Awake and Show call it, and Show
 * and Hide toggle the component, which starts or stops OnGUI. When the ad has a banner, only the
 * banner image is drawn; otherwise a background with icon, text and download button is drawn.
 * Clicking anywhere on the panel opens the ad URL and reports the click.
 */
using System;
using UnityEngine;
using Lantevan.BannerAd;

public class FTSlideAd : MonoBehaviour
{
    public Texture2D background;
    public Texture2D downloadNormal;
    public Texture2D downloadPress;
    public Font font;
    public float scale = 1f;

    BannerAdSource source;

    GUIButton button;
    GUIStyle btnStyle;
    GUIStyle titleStyle;

    void Awake()
    {
        btnStyle = new GUIStyle();
        btnStyle.font = font;
        btnStyle.normal.textColor = Color.white;
        btnStyle.fontSize = 18;

        titleStyle = new GUIStyle();
        titleStyle.font = font;
        titleStyle.normal.textColor = Color.white;
        titleStyle.fontSize = 24;

        button = new GUIButton();

        Refresh();
    }

    public void Refresh()
    {
        var sources = FTBannerAdSource.BannerAds;
        if (sources != null && sources.Count > 0)
        {
            // Random.Range with int bounds excludes the upper bound, so the index is 0 to Count-1.
            source = sources[UnityEngine.Random.Range(0, sources.Count)];
        }
        else
        {
            // When no ads are available, source is left unchanged, so an ad picked earlier stays
            // on screen.
            Debug.LogWarning("Can not get slide ads");
        }
    }

    public void Show()
    {
        Refresh();
        this.enabled = true;
    }

    public void Hide()
    {
        this.enabled = false;
    }

    void OnGUI()
    {
        // Nothing is drawn until Refresh has found at least one ad.
        if (source == null)
        {
            return;
        }

        float x = this.transform.position.x;
        float y = this.transform.position.y;

        Matrix4x4 matrix = GUI.matrix;

        if (source.isBanner)
        {
            DrawSlideAdWithBanner(x, y);
        }
        else
        {
            DrawSlideAdWithText(x, y);
        }

        GUI.matrix = matrix;
    }

    void DrawSlideAdWithText(float x, float y)
    {
        // The matrix divides by the global coordinate scale and multiplies by scale, and x and y
        // are divided by scale so the position is not scaled twice: with scale 2 and x = 400, x
        // becomes 200, which the matrix maps back to 400 / XCoordinateScale.
        GUI.matrix = Matrix4x4.Scale(new Vector3(1 / FTAdGlobalSetting.XCoordinateScale * scale, 1 / FTAdGlobalSetting.YCoordinateScale * scale, 1));
        x /= scale;
        y /= scale;
        // Subtracting half the background size centres the panel on the transform position.
        x -= background.width / 2;
        y -= background.height / 2;
        GUISupport.DrawTexture(background, x, y);
        GUISupport.DrawTexture(source.Texture, x + 8, y + 5);

        // Text
        GUI.Label(new Rect(x + 130, y + 20, 400, 100), source.Description, titleStyle);
        GUI.Label(new Rect(x + 130, y + 50, 400, 100), source.Description, btnStyle);

        // Download
        button.OnGUI(downloadNormal, downloadPress, x + 370, y + 65);

        // Click
        if (GUI.Button(new Rect(x, y, background.width, background.height), GUIContent.none, GUIStyle.none))
        {
            Application.OpenURL(source.Url);
            // Each click is also reported using the ad's order value.
            BannerAnalysisUtil.SubmitClickBanner(source.order);
        }
    }

    void DrawSlideAdWithBanner(float x, float y)
    {
        GUI.matrix = Matrix4x4.Scale(new Vector3(1 / FTAdGlobalSetting.XCoordinateScale * scale, 1 / FTAdGlobalSetting.YCoordinateScale * scale, 1));
        x /= scale;
        y /= scale;
        // Here the banner texture's own size sets the centring offset and the click area.
        x -= source.Texture.width / 2;
        y -= source.Texture.height / 2;
        GUISupport.DrawTexture(source.Texture, x, y);

        // Click
        if (GUI.Button(new Rect(x, y, source.Texture.width, source.Texture.height), GUIContent.none, GUIStyle.none))
        {
            Application.OpenURL(source.Url);
            BannerAnalysisUtil.SubmitClickBanner(source.order);
        }
    }
}
