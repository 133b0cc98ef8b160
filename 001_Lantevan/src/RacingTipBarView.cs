/*
 * Fades two shift tips in and out as RacingUIController reports tip-light counts and gear-ups.
 * gearUpCount is 0 until boot sets it to 1, and it rises by one with each gear-up. It decides
 * which light count brings up the get-ready tip: count 2 while it is 1 or 2, and count 3 from 3
 * on. Count 4 swaps to the shift-now tip and count 5 hides it. Once the top gear is reached, no
 * tip shows.
 */
using UnityEngine;

public class RacingTipBarView : MonoBehaviour 
{
	[SerializeField] NativeTextSprite tip1;
	[SerializeField] NativeTextSprite tip2;

	int gearUpCount = 0;
	bool isOutOfRevsLimiter;
	
	void Awake()
	{
        RacingUIController.delegateOnBoot += OnBoot;
        RacingUIController.delegateOnTipLightUpdate += OnTipLightUpdate;
        RacingUIController.delegateOnGearUp += OnGearUp;

		tip1.text = StringConfig.GetString("ShiftReady");
		tip2.text = StringConfig.GetString("ShiftNow");
	
		tip1.gameObject.SetActive(false);
		tip1.textMesh.alpha = 0f;
		
		tip2.gameObject.SetActive(false);
		tip2.textMesh.alpha = 0f;
		
		gearUpCount = 0;
	}

	void OnDestroy()
	{
		RacingUIController.delegateOnBoot -= OnBoot;
		RacingUIController.delegateOnTipLightUpdate -= OnTipLightUpdate;
		RacingUIController.delegateOnGearUp -= OnGearUp;
	}
	
	void OnBoot(SpeedHelper helper)
	{
		// Before boot, gearUpCount is 0, so no count passes any check. Setting it to 1 enables
		// count 2 and counts 4 and 5.
		gearUpCount = 1;
	}
	
	void OnTipLightUpdate(int count)
	{
		if (isOutOfRevsLimiter)
		{
			return;
		}
		
		if (count == 2)
		{
			if (gearUpCount == 1 || gearUpCount == 2)
			{
				ShowTipGetReady();
			}
		}
		else if (count == 3)
		{
			if (gearUpCount >= 3)
			{
				ShowTipGetReady();
			}
		}
		else if (count == 4)
		{	
			if (gearUpCount > 0)
			{
				HideTipGetReady();
				ShowTipShiftNow();
			}
		}
		else if (count == 5)
		{
			if (gearUpCount > 0)
			{
				HideTipShiftNow();
			}
		}
		
	}
	
	void OnGearUp(SpeedHelper helper)
	{
		gearUpCount++;

		HideTipGetReady();
		HideTipShiftNow();
		
		// At MaxGear there is nothing left to shift to, so OnTipLightUpdate ignores every count
		// until a later gear-up reports a lower gear.
		isOutOfRevsLimiter = (helper.GetCurrentGear() >= helper.MaxGear);
	}
	
	void ShowTipGetReady()
	{
		tip1.gameObject.SetActive(true);
		
		iTween.Stop(tip1.gameObject);
		
		// It fades from the tip's current alpha, so a fade that reverses mid-way continues from
		// where the last one was. ignoretimescale makes the tween use real time rather than scaled
		// game time.
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", tip1.textMesh.Color.a,
			"to", 1,
			"time", 0.25f,
			"easetype", iTween.EaseType.easeOutExpo,
			"onupdate", "OnTipGetReadyAlphaUpdate",
			"ignoretimescale", true)
		);
	}

	void HideTipGetReady()
	{
		iTween.Stop(tip1.gameObject);
		
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", tip1.textMesh.Color.a,
			"to", 0,
			"time", 0.25f,
			"easetype", iTween.EaseType.easeOutExpo,
			"onupdate", "OnTipGetReadyAlphaUpdate",
			"ignoretimescale", true)
		);
	}

	/// <summary>
	/// iTween calls this by the name given in "onupdate", so renaming it silently stops the fade.
	/// </summary>
	void OnTipGetReadyAlphaUpdate(float alpha)
	{
		tip1.textMesh.alpha = alpha;
	}

	void ShowTipShiftNow()
	{
		tip2.gameObject.SetActive(true);
		
		iTween.Stop(tip2.gameObject);
		
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", tip2.textMesh.Color.a,
			"to", 1,
			"time", 0.25f,
			"easetype", iTween.EaseType.easeOutExpo,
			"onupdate", "OnTipShiftNowAlphaUpdate",
			"ignoretimescale", true)
		);
	}
	
	void HideTipShiftNow()
	{
		iTween.Stop(tip2.gameObject);
		
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", tip2.textMesh.Color.a,
			"to", 0,
			"time", 0.25f,
			"easetype", iTween.EaseType.easeOutExpo,
			"onupdate", "OnTipShiftNowAlphaUpdate",
			"ignoretimescale", true)
		);
	}
	
	void OnTipShiftNowAlphaUpdate(float alpha)
	{
		tip2.textMesh.alpha = alpha;
	}

}
