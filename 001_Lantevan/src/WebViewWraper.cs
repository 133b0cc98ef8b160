/*
 * Keeps a native web view fitted to this object's place on screen. Awake adds and initialises a
 * WebViewObject, and Show makes it visible and loads the stored URL. Update recomputes the pixel
 * margins whenever the transform moves.
 */
using UnityEngine;

public class WebViewWraper : MonoBehaviour {

    WebViewObject webView;
    string url;

    float marginLeft = 30.0f;
    float marginRight = 30.0f;    
    float marginTop = 160.0f;
    float marginBottom = 200.0f;

    Vector3 lastPos;

	void Awake () 
    {
        webView = gameObject.AddComponent<WebViewObject>();
        webView.Init((x) =>{});
	}	

    public void SetURL (string str)
    {
        url = str;
    }

    public void Show (){
        OnShow();        
    }

    public void Hide (){
        webView.SetVisibility(false);
    }

    public void SetMargin (float left, float right, float top, float bottom)
    {
        marginLeft = left;
        marginRight = right;
        marginTop = top;
        marginBottom = bottom;
    }


    void OnShow ()
    {
        // Without a URL, Show returns before touching visibility or margins.
        if (string.IsNullOrEmpty(url)) return;

        webView.SetVisibility(true);
        webView.LoadURL(url);
        UpdatePosition();
    }

    public void Update ()
    {
        if (lastPos != transform.position){
            lastPos = transform.position;
            UpdatePosition();
        }
    }

    public void UpdatePosition ()
    {
        float horizontalCofe;
        float verticalCofe;

        if (Camera2D.Instance.fitType == Camera2D.FitType.Scale){
            horizontalCofe = Screen.width / 854f;
            verticalCofe = Screen.height / 480f;
        }else{
            horizontalCofe = Screen.width / 854f;
            verticalCofe = horizontalCofe;
        }

        float realPosX = transform.position.x;
        float realPosY = transform.position.y;
       

        // Margins are given in an 854x480 layout and scaled to the screen. With Scale fit on a
        // 1708x960 screen and the object at the origin, the defaults give left 60, top 480 - 320 =
        // 160, right 60 and bottom 480 - 400 = 80. The other fit type uses the horizontal factor
        // on both axes.
        int left = (int)((marginLeft + realPosX) * horizontalCofe);
        int top = (int)(((Screen.height / 2 - (marginTop + realPosY) * verticalCofe)));

        int right = (int)((marginRight - realPosX) * horizontalCofe);
        int bottom = (int)((Screen.height / 2 - (marginBottom - realPosY) * verticalCofe));

        webView.SetMargins(left, top, right, bottom);
    }
}
