/*
 * Wires a car's events to RacingUIController and shows or hides the boot-strap and gear-up
 * tutorial hints in response to race and UI events. Awake subscribes to static RacingController
 * and RacingUIController events, and forwards the Car component's own events straight to static
 * RacingUIController calls. OnDestroy removes the static subscriptions. Every tutorial reaction is
 * gated on TutorialController.Step being End, and the gear-up hint stays hidden while
 * isManualGearUp, set by OnGearUp, is true.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;

[RequireComponent(typeof(Car))]
public class CarUIBinding : MonoBehaviour
{
	void Awake()
	{
		// RacingController delegates
		RacingController.delegateOnStartActionDone += OnStartActionDone;
		RacingController.delegateOnReady += OnReady;
		RacingController.delegateOnSubmitResult += OnSubmitResult;
		
		// RacingUIController delegates
		RacingUIController.delegateOnTipLightUpdate += OnTipLightUpdate;
		RacingUIController.delegateOnGearUp += OnGearUp;
		
		Car car = this.GetComponent<Car>();
		car.delegateOnGearUp += (SpeedHelper info) => { RacingUIController.GearUp(info); };
		car.delegateEngineSpeedUpdated += (SpeedHelper a) => { RacingUIController.UpdateSpeed(a); };
		car.delegateTipLightUpdated += (int a) => 
		{
			// Tip-light changes reach the UI only when the current race setting has IsShowTipLight
			// on.
			if (RacingController.IsShowTipLight)
			{
				RacingUIController.UpdateTipLight(a);
			}
		};
		car.delegatePositionUpdated += (float a) => 
		{
			RacingUIController.UpdateMineRunMeters(a);
		};
		car.delegateArrived += (float time) =>
		{
			RacingUIController.StopUpdateTime(time);
		};
		car.delegateOnBoot += (SpeedHelper info) => { RacingUIController.Boot(info); };
		car.delegateOnNitroUsed += () => { RacingUIController.UseNitro(); };
	}
	void OnDestroy()
	{
		// RacingController delegates
		RacingController.delegateOnStartActionDone -= OnStartActionDone;
		RacingController.delegateOnReady -= OnReady;
		RacingController.delegateOnSubmitResult -= OnSubmitResult;
		
		// RacingUIController delegates
		RacingUIController.delegateOnTipLightUpdate -= OnTipLightUpdate;
		RacingUIController.delegateOnGearUp -= OnGearUp;
	}
	
	// RacingController  delegates
	void OnStartActionDone()
	{
		if (TutorialController.Step == TutorialController.TutorialStep.End)
		{
			ShowTutorialBootStrap();
		}
	}
	void OnReady()
	{
		if (TutorialController.Step == TutorialController.TutorialStep.End)
		{
			HideTutorialBootStrap();
		}
	}
	
	// RacingUIController delegates
	void OnTipLightUpdate(int lightIndex)
	{
		if (TutorialController.Step == TutorialController.TutorialStep.End)
		{
			// Light index 4 during Racing opens the gear-up hint; ShowTutorialGearUp still skips
			// it when isManualGearUp is set.
			if (lightIndex == 4 && RacingObserver.Instance.status == RacingStatus.Racing)
			{
				ShowTutorialGearUp();
			}
		}
	}
	
	private bool isManualGearUp = false;
	void OnGearUp(SpeedHelper info)
	{
		// Recomputed on every gear change: true once the current gear reaches MaxGear, e.g. gear 5
		// of MaxGear 5, and false again on any lower gear.
		isManualGearUp = (info.GetCurrentGear() >= info.MaxGear);
		if (TutorialController.Step == TutorialController.TutorialStep.End)
		{
			HideTutorialGearUp();
		}
	}
	void OnSubmitResult(RacingResult result, RacingResultDelegate resultDelegate)
	{
		if (TutorialController.Step == TutorialController.TutorialStep.End)
		{
			// Both tutorial overlays are unloaded when the result is submitted, whether or not
			// they were shown.
			TutorialController.UnloadBootStrap();
			TutorialController.UnloadGearUp();
		}
	}
	
	void ShowTutorialBootStrap()
	{
		// The hint is placed relative to a point fitted by Camera2D, so its vertical position
		// follows the fitted layout while X stays fixed.
		Vector3 screenPos = Camera2D.Instance.FitPosition(new Vector3(0, -240, 0));
		float posX = 352.2301f;
		float posY = screenPos.y + 170.0f;

		TutorialBootStrap tutorial = TutorialController.LoadBootStrap();
		TutorialBootStrapSetting setting = new TutorialBootStrapSetting();
		setting.m_strapType = new Vector2(posX, posY);
		tutorial.Setup(setting);
		tutorial.Show();
	}
	void HideTutorialBootStrap()
	{
		TutorialBootStrap tutorial = TutorialController.LoadBootStrap();
		tutorial.Hide();
	}
	void ShowTutorialGearUp()
	{
		if (isManualGearUp) return;
		
		Vector3 screenPos = Camera2D.Instance.FitPosition(new Vector3(0, -240, 0));
		float posX = 215.9092f;
		float posY = screenPos.y + 33.87436f;

		TutorialGearUp tutorial = TutorialController.LoadGearUp();
		TutorialGearUpSetting setting = new TutorialGearUpSetting();
		setting.position = new Vector2(posX, posY);
		tutorial.Setup(setting);
		tutorial.Show();
	}
	void HideTutorialGearUp()
	{
		TutorialGearUp tutorial = TutorialController.LoadGearUp();
		tutorial.Hide();
	}
}
