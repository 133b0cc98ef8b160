/*
 * Keeps one black rectangle that fades its alpha with iTween and hides itself once faded to zero.
 * Instance creates it on first use, and Awake removes duplicates and starts it transparent and
 * inactive. The static FadeIn, FadeOut, FadeTo and FadeColor helpers all route through that one
 * object.
 */
using UnityEngine;

[RequireComponent(typeof(RGBARectangle), typeof(TouchableObject))]
public class BlackFade : MonoBehaviour
{
    static BlackFade instance;
    RGBARectangle m_rgbaRectangle;

    public static BlackFade Instance
    {
        get
        {
            if (instance == null)
            {
                // AddComponent runs Awake at once, and the RequireComponent attribute adds the
                // rectangle and touchable components it needs.
                instance = new GameObject("BlackFade").AddComponent<BlackFade>();
                instance.transform.localPosition = new Vector3(0, 0, -10.0f);
                // Placed at z -10 and sized 1000 by 1000.
                instance.GetComponent<RGBARectangle>().SetSize(1000, 1000);
            }
            return instance;
        }
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        // A second copy, such as one already placed in a scene, destroys itself and skips the
        // setup below.
        if (instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Color = new Color(0, 0, 0, 0);
        // Registers a down handler that does nothing but return true.
        GetComponent<TouchableObject>().SetDownEvent(() => { return true; });

        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        // Clearing the reference lets the next Instance access build a fresh object.
        instance = null;
    }

    RGBARectangle RGBARect
    {
        get
        {
            if (m_rgbaRectangle == null)
            {
                m_rgbaRectangle = GetComponent<RGBARectangle>();
            }
            return m_rgbaRectangle;
        }
    }

    Color Color
    {
        get
        {
            return RGBARect.meshWrapper.Color;
        }
        set
        {
            RGBARect.meshWrapper.Color = value;
        }
    }

    public void Fade(float demation, float delayTime, float endAlpha = 0)
    {
        // Reactivates the object and stops any running tween before starting a linear tween from
        // the current alpha to endAlpha after delayTime. Only a target of 0 adds the completion
        // call that deactivates it, so a fade to 0.5 stays visible.
        gameObject.SetActive(true);
        iTween.Stop(gameObject);
        if (endAlpha == 0)
        {
            iTween.ValueTo(gameObject, iTween.Hash("from", RGBARect.meshWrapper.Color.a, "to", endAlpha, "time", demation, "easetype", iTween.EaseType.linear, "delay", delayTime, "onupdate", "OnFadeUpdate", "oncomplete", "OnDisable"));
        }
        else
        {
            iTween.ValueTo(gameObject, iTween.Hash("from", RGBARect.meshWrapper.Color.a, "to", endAlpha, "time", demation, "easetype", iTween.EaseType.linear, "delay", delayTime, "onupdate", "OnFadeUpdate"));
        }
    }

    void OnFadeUpdate(float alpha)
    {
        m_rgbaRectangle.meshWrapper.alpha = alpha;
    }

    void OnDisable()
    {
        // The tween also calls this when a fade to zero completes; stopping the tween and
        // deactivating leaves the overlay hidden until Fade runs again.
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
    }

    public static void FadeIn(float demation, float delayTime = 0)
    {
        Instance.Fade(demation, delayTime, 1.0f);
    }

    public static void FadeOut(float demation, float delayTime = 0)
    {
        Instance.Fade(demation, delayTime, 0f);
    }

    public static void FadeTo(float demation, float alpha)
    {
        Instance.Fade(demation, 0, alpha);
    }

    public static Color FadeColor
    {
        get
        {
            return Instance.Color;
        }
        set
        {
            // Changes colour and alpha immediately, with no tween and without activating the
            // object.
            Instance.Color = value;
        }
    }
}
