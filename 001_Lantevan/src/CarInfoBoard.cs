/*
 * A floating board that shows one car's name, model text, brand logo, life panel and which of five
 * tool icons are in use, placed each frame over a world point. Show activates the board and fixes
 * that point. Update projects the point through the main camera into the 2D UI camera's space.
 * Hide tweens alpha from 1 to 0 over one second across every text, sprite and the panel, then
 * deactivates the object.
 */
using UnityEngine;

public class CarInfoBoard : BaseMonoBehaviour {

    [SerializeField]
    private NativeTextSprite label1;
    [SerializeField]
    private NativeTextSprite nameSprite;
    [SerializeField]
    private TPanelView mPanel;
    [SerializeField]
    private BrandLogoView logoSprite;
    [SerializeField]
    private Sprite powerDecrease;
    [SerializeField]
    private Sprite accelerationTool;
    [SerializeField]
    private Sprite defensiveTool;
    [SerializeField]
    private Sprite invincibleTool;
    [SerializeField]
    private Sprite magneticTool;

    /// <summary>
    /// The world point the board tracks; only Show sets it, and Update reads it every frame.
    /// </summary>
    private Vector3 position;
    /// <summary>
    /// Picks the board's depth in Update: 11 when true, 21 otherwise.
    /// </summary>
    private bool isFollowing;

    public string invokerTypeText {
        set {
            label1.text = value;
        }
    }

    public string invokerName {
        set {
            nameSprite.text = value;
        }
    }

    public TPanelView score {
        get {
            return this.mPanel;
        }
    }

    public string invokerLogo {
        set {
            logoSprite.brandName = value;
        }
    }

    public void Show(Vector3 pos, bool follow) {
        gameObject.SetActive(true);
        position = pos;
        isFollowing = follow;
    }

    public void Hide() {
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 1, "easetype", iTween.EaseType.linear, "onupdate", "OnHideUpdate", "oncomplete", "OnHideDone"));
    }

    /// <summary>
    /// Any visible piece left out of this list would stay opaque while the rest fades; tool icons
    /// are faded whether or not they are active.
    /// </summary>
    void OnHideUpdate(float t) {
        label1.textMesh.alpha = t;
        nameSprite.textMesh.alpha = t;
        this.sprite.meshWrapper.alpha = t;
        mPanel.fAlpha = t;
        logoSprite.sprite.meshWrapper.alpha = t;

        powerDecrease.meshWrapper.alpha = t;
        accelerationTool.meshWrapper.alpha = t;
        defensiveTool.meshWrapper.alpha = t;
        invincibleTool.meshWrapper.alpha = t;
        magneticTool.meshWrapper.alpha = t;
    }

    /// <summary>
    /// Null hides all five icons. Otherwise each icon's visibility follows its flag, and the active
    /// icons are laid out in this fixed order at decreasing x from 87 in steps of 28.5 with no
    /// gaps. For example, with only Use_Nitro10 and Use_Fuel set, defensiveTool sits at 87 and
    /// magneticTool at 58.5.
    /// </summary>
    public void SetToolsInfo(ToolsInfo info) {
        if (info == null) {
            powerDecrease.gameObject.SetActive(false);
            accelerationTool.gameObject.SetActive(false);
            defensiveTool.gameObject.SetActive(false);
            invincibleTool.gameObject.SetActive(false);
            magneticTool.gameObject.SetActive(false);
            return;
        }
        powerDecrease.gameObject.SetActive(info.Use_ECU);
        accelerationTool.gameObject.SetActive(info.Use_NitroCapacity);
        defensiveTool.gameObject.SetActive(info.Use_Nitro10);
        invincibleTool.gameObject.SetActive(info.Use_Wheel);
        magneticTool.gameObject.SetActive(info.Use_Fuel);
        float posTemp = 87f;
        float offSetPosY = 28.5f;
        if (info.Use_ECU) {
            powerDecrease.transform.localPosition = new Vector3(posTemp, -25f, -2f);
            posTemp -= offSetPosY;
        }
        if (info.Use_NitroCapacity) {
            accelerationTool.transform.localPosition = new Vector3(posTemp, -25f, -2f);
            posTemp -= offSetPosY;
        }
        if (info.Use_Nitro10) {
            defensiveTool.transform.localPosition = new Vector3(posTemp, -25f, -2f);
            posTemp -= offSetPosY;
        }
        if (info.Use_Wheel) {
            invincibleTool.transform.localPosition = new Vector3(posTemp, -25f, -2f);
            posTemp -= offSetPosY;
        }
        if (info.Use_Fuel) {
            magneticTool.transform.localPosition = new Vector3(posTemp, -25f, -2f);
            posTemp -= offSetPosY;
        }
    }

    void OnHideDone() {
        gameObject.SetActive(false);
    }

    void Update() {
        // The point is lifted 0.5 world units, turned into screen pixels by the main camera, then
        // mapped back into the Camera2D camera's world space, so the UI board appears over the 3D
        // point.
        Vector3 invokerPos = position + new Vector3(0, 0.5f, 0);
        Vector3 invokerPosInScreenPos = Camera.main.WorldToScreenPoint(invokerPos);
        Vector3 pos =  SingletonMonoBehaviour<Camera2D>.Instance.camera.ScreenToWorldPoint(invokerPosInScreenPos);

        if (isFollowing) {
            transform.localPosition = new Vector3(pos.x, pos.y, 11f);
        } else {
            transform.localPosition = new Vector3(pos.x, pos.y, 21f);
        }
    }
}
