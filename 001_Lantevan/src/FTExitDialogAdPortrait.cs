/*
 * Draws a quit-confirmation dialog with immediate-mode GUI that also shows up to two ads from
 * FTBannerAdSource.BannerAds. The component's GameObject is its on/off switch: Awake sets it from
 * showOnAwake, Show turns it on only when ads exist, and Hide or the No button turn it off. Each
 * OnGUI pass scales GUI.matrix to the design resolution, lays out background, title, ad items and
 * buttons around the design centre, then restores the previous matrix. Yes quits the application.
 */
using UnityEngine;
using Lantevan.BannerAd;

public class FTExitDialogAdPortrait : MonoBehaviour
{
    public Texture2D background;
    public Texture2D itemBackground;
    public Texture2D button;
    public Texture2D okButton;
    public Font font;

    GUIStyle btnStyle;
    GUIStyle titleStyle;
    public bool showOnAwake = false;
    GUIStyle okStyle;

    void Awake()
    {
        btnStyle = new GUIStyle();
        btnStyle.font = font;
        btnStyle.normal.textColor = Color.black;
        btnStyle.clipping = TextClipping.Clip;
        btnStyle.fontSize = 18;

        titleStyle = new GUIStyle();
        titleStyle.font = font;
        titleStyle.normal.textColor = Color.black;
        titleStyle.fontSize = 24;

        okStyle = new GUIStyle();
        okStyle.font = font;
        okStyle.normal.textColor = Color.black;
        okStyle.normal.background = okButton;
        okStyle.alignment = TextAnchor.MiddleCenter;
        okStyle.fontSize = 18;

        // Awake must build the styles first, because OnGUI can only run once the object is active.
        this.gameObject.active = showOnAwake;
    }

    /// <summary>
    /// Returns false and leaves the dialog hidden when there is no ad to show, so callers can fall
    /// back to another exit path.
    /// </summary>
    public bool Show()
    {
        var source = FTBannerAdSource.BannerAds;
        if (source == null || source.Count == 0)
        {
            return false;
        }

        this.gameObject.active = true;
        return true;
    }

    public void Hide()
    {
        this.gameObject.active = false;
    }

    void OnGUI()
    {
        var source = FTBannerAdSource.BannerAds;
        if (source == null || source.Count == 0)
        {
            return;
        }

        // The matrix is saved here and restored at the end so other GUI drawn later in the frame
        // keeps its own scaling.
        Matrix4x4 matrix = GUI.matrix;

        float x = FTAdGlobalSetting.DesignWidth / 2;
        float y = FTAdGlobalSetting.DesignHeight / 2;
        GUI.matrix = Matrix4x4.Scale(new Vector3(FTAdGlobalSetting.XCoordinateScale, FTAdGlobalSetting.YCoordinateScale, 1));

        GUISupport.DrawTextureMiddle(background, x, y, 1f, 0.8f);

        DrawTitle(x - 130, y - 190);

        // With three or more ads, only the first two are drawn.
        if (source.Count == 1)
        {
            DrawItem(x, y - 80, source[0]);
        }
        else
        {
            DrawItem(x, y - 80, source[0]);
            DrawItem(x, y + 60, source[1]);
        }

        DrawYesButton(x - 120, y + 160, 100, 50);
        DrawNoButton(x + 120, y + 160, 100, 50);

        // An invisible 50x50 hit area near the top-right corner of the dialog closes it.
        if (GUI.Button(new Rect(x + 160, y - 200, 50, 50), GUIContent.none, GUIStyle.none))
        {
            Hide();
        }

        GUI.matrix = matrix;
    }

    /// <summary>
    /// Centres a texture at its natural size; width / 2 is integer division, so a 101-pixel texture
    /// is offset by 50.
    /// </summary>
    void DrawTextureMiddle(Texture2D texture, float x, float y)
    {
        GUISupport.DrawTexture(texture, x - texture.width / 2, y - texture.height / 2);
    }

    void DrawItem(float x, float y, BannerAdSource ad)
    {
        GUISupport.DrawTextureMiddle(itemBackground, x, y, 1, 0.5f);

        if (ad.isBanner)
        {
            DrawItemWithBanner(x, y, ad);
        }
        else
        {
            DrawItemWithText(x, y, ad);
        }
    }

    void DrawItemWithBanner(float x, float y, BannerAdSource ad)
    {
        float width = ad.Texture.width;
        float height = ad.Texture.height;

        GUISupport.DrawTextureMiddleWithSize(ad.Texture, x, y, width, height, 0.7f);
        
        if (GUI.Button(new Rect(x - width / 2, y - height / 2, width, height), GUIContent.none, GUIStyle.none))
        {
            Application.OpenURL(ad.Url);
        }
    }

    void DrawItemWithText(float x, float y, BannerAdSource ad)
    {
        DrawDownLoad(x + 100, y + 30, ad);

        DrawTextureMiddle(ad.Texture, x - 150, y);
        GUI.Label(new Rect(x - 100, y - 45, 400, 50), ad.Description, titleStyle);
        GUI.Label(new Rect(x - 100, y - 10, 300, 50), ad.Description, btnStyle);
    }

    void DrawDownLoad(float x, float y, BannerAdSource ad)
    {
        // The download button is drawn at 80% of the texture size and centred on (x, y); a 100x50
        // texture gives an 80x40 rect from x-40, y-20.
        if (GUI.Button(new Rect(x - button.width * 0.8f / 2, y - button.height * 0.8f / 2, button.width * 0.8f, button.height * 0.8f), button, GUIStyle.none))
        {
            Application.OpenURL(ad.Url);
        }
        GUI.Label(new Rect(x - 50, y - 10, 200, 200), "Download", btnStyle);
    }

    void DrawYesButton(float x, float y, float width, float height)
    {
        // Widens the button by 20%: with x - 120 and width 100 from OnGUI, the rect spans 120 wide
        // from x-180 to x-60.
        width *= 1.2f;
        if (GUI.Button(new Rect(x - width / 2, y - height / 2, width, height), "Yes", okStyle))
        {
            Application.Quit();
        }
    }

    void DrawNoButton(float x, float y, float width, float height)
    {
        width *= 1.2f;
        if (GUI.Button(new Rect(x - width / 2, y - height / 2, width, height), "No", okStyle))
        {
            this.gameObject.active = false;
        }
    }

    void DrawTitle(float x, float y)
    {
        // titleStyle is shared with the ad text labels, so the colour is switched to white only
        // for this label and set back to black afterwards.
        titleStyle.normal.textColor = Color.white;
        GUI.Label(new Rect(x, y, 400, 200), "Are you sure to QUIT?", titleStyle);
        titleStyle.normal.textColor = Color.black;
    }
}
