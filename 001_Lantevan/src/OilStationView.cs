/*
 * Shows a row of fuel gauge sprites beside an oil station button and animates spending one point.
 * SetCapacity builds or trims the gauge sprites under spOilBar and resizes the button's touch
 * area. Setting oilPoint then paints each gauge as filled, VIP-filled or empty and swaps the
 * station image. AniOilPoint blinks the last filled gauge, plays a particle, lowers oilPoint by
 * one and calls back a second later, keeping a large touch mask in front meanwhile. A pulsing
 * click hint runs while oilPoint is zero; it shares the flags isShowClickTip, isOilFilled and
 * isDragging with the hide logic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class OilStationView : BaseMonoBehaviour
{
	[SerializeField]
	private ParticleSystem dragParticle = null;
	[SerializeField]
	private ParticleSystem dragParticleVIP = null;

	[SerializeField]
	private Sprite spriteClickTip = null;

	public GameObject PrefabGas;
	public TextureRegion oilPointEmpty = null;
	public TextureRegion oilPointFill = null;
	public TextureRegion oilPointFillVIP = null;

	[SerializeField]
	private GameObject spOilBar = null;
	[SerializeField]
	private Sprite spOilStation = null;
	[SerializeField]
	private TextureRegion regionOilStationEvent = null;
	[SerializeField]
	private TextureRegion regionOilStationFull = null;

	/// <summary>
	/// Gauge sprites in left-to-right order, so oilPoint counts how many from the start are filled.
	/// </summary>
	private List<Sprite> spGasList = new List<Sprite>();
	private bool isOilFilled;
	/// <summary>
	/// Default only; Awake replaces it with the station sprite's rectangle width, which
	/// SetOilBarPos uses.
	/// </summary>
	private float widthGas = 18f;
	private float interval = 12f;
	private int _oilPoint;
	/// <summary>
	/// Ends of the click-tip slide: OnAniClickTip lerps from posEnd at percent 0 to posStart at 1,
	/// with alpha equal to percent.
	/// </summary>
	private Vector3 posStart;
	private Vector3 posEnd;
	private TouchableObject touchableMask;
	private bool isDragging;
	/// <summary>
	/// True while no hint loop is running; RoutineShowClickTip clears it and HideClickTip sets it
	/// back to end the loop.
	/// </summary>
	private bool isShowClickTip = true;
	
	private void Awake()
	{
		// Press feedback: grow to 110% on touch down, back to normal size on touch up.
		touchableObject.SetDownEvent(_ => {
			transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		});

		touchableObject.SetUpEvent(_ => {
			transform.localScale = Vector3.one;
		});

		posStart = new Vector3(-30f, 0.5f, -1f);
		posEnd = new Vector3(-50f, 0.5f, -1f);
		if (spriteClickTip != null)
		{
			spriteClickTip.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
			spriteClickTip.transform.localPosition = posStart;
			spriteClickTip.gameObject.SetActive(false);
		}
		widthGas = spOilStation.rectangle.size.x;
	}

	public void SetCapacity(int capacity)
	{
		// New gauges take indices from the current count, so their positions continue the row;
		// shrinking removes from the end. Example: going from 3 gauges to capacity 5 creates
		// indices 3 and 4.
		if (spGasList.Count < capacity)
		{
			int count = spGasList.Count;
			int add = capacity - count;
			for (int i = 0; i < add; i++)
			{
				spGasList.Add(CreateGas(count + i));
			}
		}
		else if (spGasList.Count > capacity)
		{
			for (int i = spGasList.Count - 1; i > capacity - 1; i--)
			{
				Destroy(spGasList[i]);
				spGasList.RemoveAt(i);
			}
		}
		SetOilBarPos();
	}

	private Sprite CreateGas(int n)
	{
		GameObject obj = Instantiate(PrefabGas) as GameObject;
		Sprite sp = obj.GetComponent<Sprite>();
		sp.transform.parent = this.spOilBar.transform;
		// Gauges sit 9 units apart starting at x = 18, so index 0 is at 18 and index 3 at 45.
		sp.transform.localPosition = new Vector3(18 + 9 * n, 0f, 0f);
		return sp;
	}

	private void SetOilBarPos()
	{
		// Width spans from the station to the last gauge, plus half a gauge and half the interval.
		// Example: widthGas 40, last gauge at 45 and station at 0 give 20 + 6 + 45 = 71, so the
		// bar sits at x = -35.5 and the touch rectangle becomes 117 by 60.
		float newWidth = widthGas / 2f + interval / 2f + spGasList[spGasList.Count - 1].transform.localPosition.x - spOilStation.transform.localPosition.x;
		spOilBar.transform.localPosition = new Vector3(-newWidth / 2f, 1f, -1f);
        touchableObject.rectangle.size = new Vector2(newWidth + 46f, 60f);
	}

	public void SetOilStationEvent(Action action)
	{
		Action callback = action;
        // Each call replaces the click handler; a null action makes clicks do nothing.
        touchableObject.SetClickEvent(delegate() {
			if (callback != null)
			{
				callback();
			}
		});
	}

    public int oilPoint
    {
        get
        {
            return _oilPoint;
        }
        set
        {
            _oilPoint = value;
            // Slots below value are filled and the rest are empty; a filled slot at or past
            // GameConstant.OIL_CAPACITY uses the VIP image. Example: value 4 with 6 gauges fills
            // indices 0-3 and empties 4-5.
            for (int i = 0; i < spGasList.Count; i++)
            {
                if (i < value)
                {
                    if (i < GameConstant.OIL_CAPACITY)
                    {
                        this.spGasList[i].SetImageRegion(oilPointFill);
                    }
                    else
                    {
                        this.spGasList[i].SetImageRegion(oilPointFillVIP);
                    }
                }
                else
                {
                    this.spGasList[i].SetImageRegion(oilPointEmpty);
                }
            }

            // Until a value has been set once, ShowClickTip and HideClickTip do nothing.
            isOilFilled = true;
            if (value > 0)
            {
                HideClickTip();
                if (regionOilStationEvent != null)
                {
                    spOilStation.SetImageRegion(regionOilStationEvent);
                }
            }
            else
            {
                ShowClickTip();
                if (regionOilStationFull != null)
                {
                    spOilStation.SetImageRegion(regionOilStationFull);
                }
            }
        }
    }

	public void AniOilPoint(Action callback)
	{
		BackController.isEnable = false;
		BackController.isForceEnable = false;
		// Only a value that names an existing gauge is animated, and index oilPoint - 1 is the
		// last filled one. Otherwise the callback runs at once and the back controls are
		// re-enabled.
		if (oilPoint >= 1 && oilPoint <= spGasList.Count)
		{
            isDragging = true;
            StartCoroutine(RoutineTwinkle(spGasList[oilPoint - 1].gameObject, callback));

            // Mask at z -190 covering 1000 by 1000 while the animation plays; RoutineTwinkle
            // destroys it after the callback.
            touchableMask = new GameObject().AddComponent<TouchableObject>();
            touchableMask.name = "Mask";
            touchableMask.transform.localPosition = new Vector3(0f, 0f, -190f);
            touchableMask.rectangle.size = new Vector2(1000f, 1000f);
            touchableMask.touchableObject.SetDownEvent(delegate(){ return true; });
			AudioController.Play("engineBoot");
		}
		else
		{
			if (callback != null)
			{
				callback();
			}
            isDragging = false;
            BackController.isForceEnable = true;
            BackController.isEnable = true;
		}
	}

    private IEnumerator RoutineTwinkle(GameObject obj, Action callback)
    {
        float wait = 0.5f;
        float inv = 0.2f;
        float alpha = 1f;
        // Blink intervals shrink by 0.04 s down to a floor of 0.05 s: 0.16, 0.12, 0.08, 0.05,
        // 0.05, 0.05. That makes six toggles in about 0.51 s, with alpha stepping down from 1 by
        // 0.15 each time.
        while (wait > 0)
        {
            inv -= 0.04f;
            if (inv < 0.05f)
            {
                inv = 0.05f;
            }
            wait -= inv;
            obj.GetComponent<Sprite>().meshWrapper.alpha = alpha;
            alpha -= 0.15f;

            obj.SetActive(!obj.activeSelf);
            yield return new WaitForSeconds(inv);
        }

        obj.GetComponent<Sprite>().meshWrapper.alpha = 1f;
        obj.SetActive(true);
        // This is checked before the decrement, so the VIP particle plays when the spent gauge's
        // index, oilPoint - 1, is at or past OIL_CAPACITY, matching the setter's choice of image.
        if(oilPoint>GameConstant.OIL_CAPACITY)
        {
            if (this.dragParticleVIP != null)
            {
                this.dragParticleVIP.transform.localPosition = new Vector3(obj.transform.localPosition.x, 0f, 0f);
                this.dragParticleVIP.Play();
            }
        }
        else
        {
            if (this.dragParticle != null)
            {
                this.dragParticle.transform.localPosition = new Vector3(obj.transform.localPosition.x, 0f, 0f);
                this.dragParticle.Play();
            }
        }
        // Goes through the setter to repaint gauges and station; the hint does not start here
        // because isDragging is still true.
        oilPoint--;

        yield return new WaitForSeconds(1f);

        if (callback != null)
        {
            callback();
        }
        if (touchableMask != null)
        {
            Destroy(touchableMask.gameObject);
            touchableMask = null;
        }
        isDragging = false;
    }

	private void ShowClickTip()
	{
		// The isShowClickTip guard keeps a second hint loop from starting while one is running.
		if (spriteClickTip != null && isShowClickTip && isOilFilled && !isDragging)
		{
			StartCoroutine(RoutineShowClickTip());
		}
	}

	private IEnumerator RoutineShowClickTip()
	{
		isShowClickTip = false;
		// Every 5 s the view snaps to 65% scale and springs back to full size over 1 s with an
		// elastic ease. This repeats until HideClickTip sets isShowClickTip, which the loop
		// notices at its next check.
		while (!isShowClickTip)
		{
			transform.localScale = new Vector3(0.65f, 0.65f, 1f);
			iTween.ScaleTo(gameObject, iTween.Hash(
				"scale", new Vector3(1f, 1f, 1f),
				"time", 1,
				"easetype", iTween.EaseType.easeOutElastic));
			yield return new WaitForSeconds(5f);
		}
	}

	private void OnAniClickTip(float percent)
	{
		if (spriteClickTip != null)
		{
			Vector3 pos = Vector3.Lerp(posEnd, posStart, percent);
			spriteClickTip.transform.localPosition = pos;

			spriteClickTip.meshWrapper.alpha = percent;
		}
	}

	private void HideClickTip()
	{
		// Acts only while a hint loop is running, that is while isShowClickTip is false.
		if (spriteClickTip != null && !isShowClickTip && isOilFilled && !isDragging)
		{
			isShowClickTip = true;
		}
	}

	private void OnEnable()
	{
		// Re-evaluates the hint on activation, because deactivating the object stops its
		// coroutines.
		if (oilPoint > 0)
		{
			HideClickTip();
		}
		else
		{
			ShowClickTip();
		}
	}

	private void OnDisable()
	{
		// Resets the flag so that OnEnable can start a fresh loop.
		HideClickTip();
	}
}
