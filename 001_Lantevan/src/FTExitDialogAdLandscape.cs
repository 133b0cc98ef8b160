/*
 * Draws an exit dialog with IMGUI once banner ads are available. It shows one or two ad slots plus
 * Yes, No and an invisible close button, all laid out in the ad design resolution and scaled to
 * the screen. Show refuses to activate without ads. Yes quits the application, while No and close
 * deactivate the object.
 */
using UnityEngine;
using Lantevan.BannerAd;

public class FTExitDialogAdLandscape : MonoBehaviour
{
    public Texture2D background;
    public Texture2D itemBackground;
    public Texture2D button;
    public Texture2D okButton;
    public Font font;

    /// <summary>
    /// Both label styles draw black text at 18 and 24 points; DrawTitle switches the big style to
    /// white only for the title.
    /// </summary>
    GUIStyle smallWhiteLabel;
    GUIStyle bigWhiteLabel;
    public bool showOnAwake=false;
    // Use this for initialization
    void Awake()
    {
        smallWhiteLabel = new GUIStyle();
        smallWhiteLabel.font = font;
        smallWhiteLabel.normal.textColor = Color.black;
       
        smallWhiteLabel.fontSize =18;

        bigWhiteLabel = new GUIStyle();
        bigWhiteLabel.font = font;
        bigWhiteLabel.normal.textColor = Color.black;

        bigWhiteLabel.fontSize = 24;
        buttonStyle = new GUIStyle();
        buttonStyle.font = font;
        buttonStyle.normal.textColor = Color.black;
        buttonStyle.normal.background = okButton;
        buttonStyle.alignment = TextAnchor.MiddleCenter;
        buttonStyle.fontSize = 18;
        gameObject.active = showOnAwake;
    }

    /// <summary>
    /// Returns false and leaves the object inactive when no banner ads exist. OnGUI also draws
    /// nothing in that case.
    /// </summary>
    public bool Show()
    {
        var source=FTBannerAdSource.BannerAds;
        if (source == null || source.Count == 0)
            return false;

        gameObject.SetActive(true);
        return true;

       

    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    GUIStyle buttonStyle;
    void OnGUI()
    {
        var source = FTBannerAdSource.BannerAds;
        if (source == null || source.Count == 0)
            return;

        var oldMaxtrix = GUI.matrix;

        // These are the dialog centre in design units; with the 854 by 480 design size set in
        // BannerAdTest, the centre is (427, 240).
        var x = FTAdGlobalSetting.DesignWidth/2;
        var y = FTAdGlobalSetting.DesignHeight/2;
        // Scaling by the reciprocal maps design coordinates to the screen: with an
        // XCoordinateScale of 2, design x 100 lands at screen x 50. The previous matrix is
        // restored at the end.
        GUI.matrix = Matrix4x4.Scale(new Vector3(1/FTAdGlobalSetting.XCoordinateScale, 1/FTAdGlobalSetting.YCoordinateScale, 1));
        GUISupport.DrawTextureMiddle(background, x, y, 1, 1.2f);

        DrawTitle(x - 130, y - 190);
        // At most two ads are shown; any further entries are ignored.
        if (source.Count == 1)
        {
            DrawItem(x, y - 70, source[0]);
        }
        else
        {
            DrawItem(x, y - 70, source[0]);
            DrawItem(x, y + 80, source[1]);
        }

        DrawYesButton(x - 150, y + 190, 100, 50);
        DrawNoButton(x + 150, y + 190, 100, 50);

        // This invisible 50 by 50 hit area near the top-right corner closes the dialog.
        if (GUI.Button(new Rect(x + 290, y - 210, 50, 50),
                GUIContent.none, GUIStyle.none))
        {
            Hide();
        }

        GUI.matrix = oldMaxtrix;
    }

    /// <summary>
    /// Unlike the GUISupport helper, this centres the texture at its own pixel size.
    /// </summary>
    void DrawTextureMiddle(Texture2D texture, float x, float y)
    {
        GUISupport.DrawTexture(texture, x - texture.width / 2, y - texture.height / 2);
    }

    void DrawItem(float x, float y, BannerAdSource item)
    {
        DrawTextureMiddle(itemBackground, x, y);

        // A banner item is one clickable image that fills the slot. Other items get an icon, two
        // labels and a download button.
        if (item.isBanner)
        {
            this.DrawItemWithBanner(x, y, item);
        }
        else
        {
            this.DrawItemWithText(x, y, item);
        }
    }

    void DrawItemWithBanner(float x, float y, BannerAdSource item)
    {
        GUISupport.DrawTextureMiddle(item.Texture, x, y);

        var width = item.Texture.width;
        var height = item.Texture.height;
        if (GUI.Button(new Rect(x - width / 2, y - height / 2, width, height),
            GUIContent.none, GUIStyle.none))
        {
            Application.OpenURL(item.Url);
        }
    }

    void DrawItemWithText(float x, float y, BannerAdSource item)
    {
         DrawDownLoad(x + 100, y + 45, item);

        DrawTextureMiddle(item.Texture, x - 200, y);
        // Both labels display item.Description, in the big and the small style.
        GUI.Label(new Rect(x - 120, y - 45, 400, 50), item.Description, bigWhiteLabel);
        GUI.Label(new Rect(x - 120, y - 10, 600, 50), item.Description, smallWhiteLabel);
    }

    void DrawDownLoad(float x, float y, BannerAdSource item)
    {
        if (GUI.Button(
                new Rect(x - button.width / 2, y - button.height / 2, button.width, button.height),
                button, GUIStyle.none))
        {
            Application.OpenURL(item.Url);
        }
        GUI.Label(new Rect(x - 50, y - 10, 200, 200), "Download", smallWhiteLabel);
    }

    void DrawYesButton(float x, float y, float w, float h)
    {
        // Widens the button by 1.2, so the 100 passed in becomes 120, centred on x.
        w = w * 1.2f;
        if (GUI.Button(
              new Rect(x - w / 2, y - h / 2, w, h), "Yes", buttonStyle))
        {
            Application.Quit();
        }
    }

    void DrawNoButton(float x, float y, float w, float h)
    {
        w = w * 1.2f;
        if (GUI.Button(
            new Rect(x - w / 2, y - h / 2, w, h), "No", buttonStyle))
        {
            this.gameObject.active = false;
        }
    }

    void DrawTitle(float x, float y)
    {
        // The colour is set back to black because the same style is shared with the item labels.
        bigWhiteLabel.normal.textColor = Color.white;
        GUI.Label(new Rect(x, y, 400, 200), "Are you sure to QUIT?", bigWhiteLabel);
        bigWhiteLabel.normal.textColor = Color.black;
    }
}
