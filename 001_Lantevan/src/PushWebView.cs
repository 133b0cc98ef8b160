/*
 * Shows a web page inside the push dialog through a WebViewWraper added in Awake and inset by
 * fixed margins; cancel unloads PushDialog.
 */
using UnityEngine;

public class PushWebView : UIContainerItem
{
    public CommonButton btnCancel;
    private WebViewWraper _wrapper;

    void Awake()
    {
        btnCancel.touchableObject.SetClickEvent(delegate()
        {
            DialogManager.UnloadDialog<PushDialog>();
        });

        _wrapper = gameObject.AddComponent<WebViewWraper>();
        _wrapper.SetMargin(95, 95, 130, 170);
    }

    public void LoadURL(string url)
    {
        // Needs Awake to have run, since the wrapper is created there.
        _wrapper.SetURL(url);
        _wrapper.Show();
    }

    public override Vector2 vectorSize
    {
        get
        {
            return new Vector2(854, 480);
        }
    }
}
