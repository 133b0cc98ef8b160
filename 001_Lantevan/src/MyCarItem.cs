/*
 * One tile in the My Cars list: a tier-tinted car sprite, a level, a brand logo, a name and a
 * delivery countdown. Init fills the tile from car data and sets its click action, and
 * CurrentStatus restyles it as owned, delivering or not owned. RefreshShot swaps the background to
 * a loaded shot of the car. StartTimeCount runs a per-frame countdown that flips the tile to Owned
 * when time runs out. Touch down and up track _isDown, so NotifyTouchUp can pass on a release that
 * the list sends when it starts scrolling.
 */
using UnityEngine;
using System;
using System.Collections;

public class MyCarItem : BaseMonoBehaviour
{
    public NativeTextSprite carName;

    [SerializeField]
    private GameObject spriteOutDrip;
    [SerializeField]
    private NativeTextSprite textDeliverRemain;
    /// <summary>
    /// Saved by Init; RefreshShot uses it to look up the shot.
    /// </summary>
    private int _carId;

    [SerializeField]
    private NativeTextSprite carLevel;
    public TextureRegion TextureCarShadow;
    [SerializeField]
    private BrandLogoView carBrandLogo;

    public enum Status
    {
        Owned,
        Deliver,
        NotOwned
    }

    private Status _status = Status.NotOwned;

    /// <summary>
    /// True between a press and its release on this tile.
    /// </summary>
    private bool _isDown = false;


    [SerializeField]
    private Sprite spritebackground;
    [SerializeField]
    private Sprite spriteCar;

    [SerializeField]
    private ParticleSystem particleNewCar;

    void Awake()
    {
        touchableObject.SetDownEvent(delegate()
        {
            _isDown = true;
        });
        touchableObject.SetUpEvent(delegate()
        {
            _isDown = false;
        });
    }

    /// <summary>
    /// MyCarPage broadcasts this to every tile when the list starts moving; only a pressed tile
    /// forwards the release to its touchable object.
    /// </summary>
    public void NotifyTouchUp(TouchWrapper touch)
    {
        if (_isDown)
        {
            touchableObject.NotifyUp(touch);
        }
    }

    public void Init(CarDataObject data, int level, Action action)
    {
        // TIER_COLOR is indexed by the car's collectionType; the three-argument Color sets alpha
        // to 1, dropping the tier color's own alpha.
        Color colorFilter = GameConstant.TIER_COLOR[data.collectionType];
        spriteCar.meshWrapper.Color = new Color(colorFilter.r, colorFilter.g, colorFilter.b);
        carLevel.text = level.ToString();
        carBrandLogo.brandName = data.brandName;
        carName.text = data.ShortNameString;
        _carId = data.carId;
        touchableObject.SetClickEvent(action);
    }

    public void StartTimeCount(TimeSpan timespan)
    {
        // Stops any running countdown first, so only one coroutine ever writes the remaining-time
        // text.
        StopAllCoroutines();
        StartCoroutine(RoutineTimeCount(timespan));
    }

    IEnumerator RoutineTimeCount(TimeSpan timespan)
    {
        // The end time is fixed once from the local clock, so each frame shows the time left
        // against it.
        DateTime endTime = DateTime.Now + timespan;
        TimeSpan remainTimeSpan;
        while (true)
        {
            remainTimeSpan = endTime - DateTime.Now;
            // Shows the two largest units: 1 day 3 hours gives "1D 3H", 45 minutes 10 seconds
            // gives "45M 10S", and under a minute only seconds are shown.
            if (remainTimeSpan.Days > 0)
            {
                textDeliverRemain.text = remainTimeSpan.Days + "D " + remainTimeSpan.Hours + "H";
            }
            else if (remainTimeSpan.Hours > 0)
            {
                textDeliverRemain.text = remainTimeSpan.Hours + "H " + remainTimeSpan.Minutes + "M";
            }
            else if (remainTimeSpan.Minutes > 0)
            {
                textDeliverRemain.text = remainTimeSpan.Minutes + "M " + remainTimeSpan.Seconds + "S";
            }
            else
            {
                textDeliverRemain.text = remainTimeSpan.Seconds + "S";
            }
            // The exit test runs after the text is written, so the last frame shows the final
            // value; yield return 0 waits one frame.
            if (remainTimeSpan.TotalSeconds <= 0)
                break;
            yield return 0;
        }
        CurrentStatus = Status.Owned;
    }

    public void RefreshShot()
    {
        // The callback may run later; a null region leaves the shadow background in place.
        CarShotManager.LoadShotByCarID(_carId, delegate(TextureRegion region)
        {
            if (region != null)
            {
                // The shot is drawn at half scale; Deliver and NotOwned reset the scale to one
                // when they restore the shadow texture.
                spritebackground.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                spritebackground.SetImageRegion(region);
                spritebackground.ChangeShaderTo("Lantevan2D/TransColorZGreater");
            }
        });
    }


    public Status CurrentStatus
    {
        set
        {
            _status = value;
            switch (value)
            {
                // Owned leaves the background as it is, so a shot already loaded by RefreshShot
                // stays.
                case Status.Owned:
                    spriteOutDrip.SetActive(false);
                    carName.textMesh.Color = new Color(0.29411766f, 0.7019608f, 0.9372549f);
                    // BroadcastMessage reaches this object and all its children;
                    // DontRequireReceiver skips those without ChangeShaderTo.
                    BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
                    SetAlpha(1);
                    break;
                case Status.Deliver:
                    spriteOutDrip.SetActive(true);
                    carName.textMesh.Color = new Color(0.29411766f, 0.7019608f, 0.9372549f);
                    spritebackground.transform.localScale = Vector3.one;
                    spritebackground.SetImageRegion(TextureCarShadow);
                    BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
                    SetAlpha(1);
                    break;
                case Status.NotOwned:
                    spriteOutDrip.SetActive(false);
                    carName.textMesh.Color = Color.gray;
                    spritebackground.transform.localScale = Vector3.one;
                    spritebackground.SetImageRegion(TextureCarShadow);
                    // Not-owned cars get a grey-scale shader, a grey name and half alpha from
                    // SetAlpha.
                    BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScaleZGreater", SendMessageOptions.DontRequireReceiver);
                    SetAlpha(0.5f);
                    break;
            }
        }
        get
        {
            return _status;
        }
    }

    public void DestroySelf()
    {
        // DestroyImmediate removes the tile at once instead of at the end of the frame.
        UnityEngine.Object.DestroyImmediate(gameObject);
    }

    void SetAlpha(float alpha)
    {
        // Every mesh on the tile gets the same alpha, so all its parts fade together.
        sprite.meshWrapper.alpha = alpha;

        carBrandLogo.GetComponent<RectMesh>().alpha = alpha;
        spriteOutDrip.GetComponent<RectMesh>().alpha = alpha;
        textDeliverRemain.textMesh.alpha = alpha;
        carName.textMesh.alpha = alpha;
        spriteCar.meshWrapper.alpha = alpha;
        carLevel.textMesh.alpha = alpha;
        spritebackground.meshWrapper.alpha = alpha; 

    }

    public void PlayNewCarEffect()
    {
        // The effect keeps playing until the click action set by MyCarPage stops it.
        particleNewCar.Play();
    }
    public void StopNewCarEffect()
    {
        particleNewCar.Stop();
    }
}
