/*
 * Static relay between race logic and the racing HUD. Callers pass a SpeedHelper, gear light
 * level, distance or time to its static methods, and each method raises the matching static event
 * for whatever views have subscribed, such as RacingUIView. Enabling and disabling both go through
 * one bool event, with separate events for enabling without gear or without nitro.
 */
using UnityEngine;
using System;

public class RacingUIController{

	public static event Action<SpeedHelper> delegateOnGearUp;
	public static event Action<SpeedHelper> delegateOnSpeedUpdate;
	public static event Action<SpeedHelper> delegateOnBoot;
	public static event Action<int> delegateOnTipLightUpdate;
	public static event Action<float> delegateOnMineRunMetersUpdate;
	public static event Action<float> delegateOnOppRunMetersUpdate;
	public static event Action<float> delegateOnStopTime;
	public static event Action<bool> delegateOnUIAble;
	public static event Action delegateOnNitroUsed;
	public static event Action delegateOnUIEnableWithoutGear;
	public static event Action delegateOnUIEnableWithoutNitro;

	/// <summary>
	/// Runs once before the class is first used, and from then on the UI is enabled whenever
	/// RacingController raises its start-action-done event.
	/// </summary>
	static RacingUIController(){
		RacingController.delegateOnStartActionDone += enableUI;
	}

	public static void GearUp(SpeedHelper speedHelper){
		if(delegateOnGearUp != null){
			delegateOnGearUp(speedHelper);
		}
	}

	public static void Boot(SpeedHelper speedHelper){
		if(delegateOnBoot != null){
			delegateOnBoot(speedHelper);
		}
	}

	public static void UpdateSpeed(SpeedHelper speedHelper){
		if(delegateOnSpeedUpdate != null){
			delegateOnSpeedUpdate(speedHelper);
		}
	}

	public static void UpdateTipLight(int tipLight){
		if(delegateOnTipLightUpdate != null){
			delegateOnTipLightUpdate(tipLight);
		}
	}

	public static void UpdateMineRunMeters(float time){
		delegateOnMineRunMetersUpdate(time);
	}

	public static void UpdateOppRunMeters(float time){
		delegateOnOppRunMetersUpdate(time);
	}

	public static void StopUpdateTime(float time){
		delegateOnStopTime(time);
	}

	/// <summary>
	/// Also reached through the RacingController subscription above; it sends true, while disableUI
	/// sends false through the same event.
	/// </summary>
	public static void enableUI(){
		if(delegateOnUIAble != null){
			delegateOnUIAble(true);
		}
	}

	public static void enableUIWithoutGear(){
		if(delegateOnUIEnableWithoutGear != null){
			delegateOnUIEnableWithoutGear();
		}
	}

	public static void enableUIWithoutNitro(){
		if(delegateOnUIEnableWithoutNitro != null){
			delegateOnUIEnableWithoutNitro();
		}
	}

	public static void disableUI(){
		if(delegateOnUIAble != null){
			delegateOnUIAble(false);
		}
	}

	public static void UseNitro(){
		if(delegateOnNitroUsed != null){
			delegateOnNitroUsed();
		}
	}
}
