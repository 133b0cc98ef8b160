/*
 * Racing HUD view that turns player input into car actions and shows car state sent through
 * RacingUIController's events. Awake hooks the touch handlers and subscribes to loader, controller
 * and UI events, and each input handler first checks RacingObserver's status. Once RacingLoader
 * supplies the car, speed, gear, tip light and boot events drive the tachometer, gear number and
 * performance display.
 */
using UnityEngine;

public class RacingUIView : MonoBehaviour {
	public TextureRegion[] gearNumberImages;
	public BootStrapView bootStrapView;
	public GearUpCTRL gearUpView;
	[SerializeField] NitroView nitroView;
	[SerializeField] TachometerView tachoView;
	[SerializeField] RacingTopBarView racingTopBarView;
	[SerializeField] PerformaceView performanceView;
	[SerializeField] Sprite gearNumberSprite;
	[SerializeField] RacingStartCountView startCountView;
	[SerializeField] TouchableObject touchableObject;
	[SerializeField] RecUI recUI;

	Car mCar;
	bool tenthGearLighted;

	void Awake(){
		touchableObject.SetDownEvent(() => {return true;});
		// The full-screen touch layer takes touches only in race-back mode; its down handler
		// always returns true.
		touchableObject.IsTouchEnable = RacingController.isRaceBack;
		// These are two separate checks, not else-if: if RacingController.Ready moves the status
		// to Ready during the call, the same press also presses the accelerator.
		bootStrapView.delegateOnDown += () => {
			if(RacingObserver.Instance.status == RacingStatus.NotReady){
				RacingController.Ready();
			}
			if(RacingObserver.Instance.status == RacingStatus.Ready){
				mCar.PressAcc();
			}
		};
		bootStrapView.delegateOnUp += () => {
			if(RacingObserver.Instance.status == RacingStatus.Ready){
				mCar.ReleaseAcc();
			}
		};

		gearUpView.delegateOnGearUp += () => {
			if(RacingObserver.Instance.status == RacingStatus.Racing){
				mCar.GearUp();
			}
		};
		// Nitro fires only while racing with nitro available; the time and count are read after
		// UseNitro, so the view and the controller both get the values after use.
		nitroView.touchableObject.SetClickEvent(() => {
			if(RacingObserver.Instance.status == RacingStatus.Racing){
				if(mCar.speedHelper.IsNitroAvailable){
					mCar.UseNitro();
					nitroView.StartUse(mCar.speedHelper.NitroLeftTime, mCar.speedHelper.RemainNitroNum);
					RacingController.UseNitro(mCar.speedHelper.NitroLeftTime, mCar.speedHelper.RemainNitroNum);
				}
			}
		});
		tachoView.powerPointerView.theMaxSpeed = RacingController.Profile1.car_battle_data.shirt_point;
		RacingLoader.delegateOnLoadFinished += OnLoadingFinished;
		RacingController.delegateOnReset += OnReset;
		RacingController.delegateOnEnd += OnEnd;
		RacingController.delegateOnReady += OnReady;

		RacingUIController.delegateOnUIAble += OnUIAble;
		RacingUIController.delegateOnGearUp += OnGearUp;
		RacingUIController.delegateOnSpeedUpdate += OnSpeedUpdate;
		RacingUIController.delegateOnTipLightUpdate += OnTipLightUpdate;
		RacingUIController.delegateOnBoot += OnBoot;

		transform.localPosition = Vector3.zero;
		RacingUIController.delegateOnUIEnableWithoutGear += OnUIEnableWithoutGear;
		RacingUIController.delegateOnUIEnableWithoutNitro += OnUIEnableWithoutNitro;
	}

	/// <summary>
	/// Every handler added in Awake is removed here, because the events are static and would
	/// otherwise keep calling into this destroyed view.
	/// </summary>
	void OnDestroy(){
		RacingLoader.delegateOnLoadFinished -= OnLoadingFinished;
		RacingController.delegateOnReset -= OnReset;
		RacingController.delegateOnEnd -= OnEnd;
		RacingController.delegateOnReady -= OnReady;

		RacingUIController.delegateOnUIAble -= OnUIAble;
		RacingUIController.delegateOnGearUp -= OnGearUp;
		RacingUIController.delegateOnSpeedUpdate -= OnSpeedUpdate;
		RacingUIController.delegateOnTipLightUpdate -= OnTipLightUpdate;
		RacingUIController.delegateOnBoot -= OnBoot;
		RacingUIController.delegateOnUIEnableWithoutGear -= OnUIEnableWithoutGear;
		RacingUIController.delegateOnUIEnableWithoutNitro -= OnUIEnableWithoutNitro;
	}

	/// <summary>
	/// mCar is first set here, and the input handlers and OnBoot dereference it.
	/// </summary>
	void OnLoadingFinished(RacingLoader.Context context){
		mCar = context.myCar;
		racingTopBarView.mineMeters = RacingController.RaceDistance;

		if(RacingController.Profile2 != null)
			racingTopBarView.oppMeters = RacingController.RaceDistance;

		gearNumber = 0;
		// Nitro is offered only when the race allows it and the car has nitro available; the
		// tachometer gets the same test below.
		nitroView.SetEnable(RacingController.mEnableNitro && mCar.speedHelper.IsNitroAvailable);

		if(RacingController.isRaceBack){
			bootStrapView.gameObject.SetActive(false);
			recUI.Show();
		}else{
			recUI.Hide();
		}
		tachoView.canUseNitro = RacingController.mEnableNitro && mCar.speedHelper.IsNitroAvailable;
		OnReset();
		BackController.isEnable = true;
		BackController.isEnable = true;
	}


	void OnReady(){
		startCountView.StartCount();
	}

	void OnEnd(RacingResult result){
		gameObject.SetActive(false);
	}

	void OnSpeedUpdate(SpeedHelper speedHelper){
		float accHigh = 0;
		if(!speedHelper.IsIntake && RacingObserver.Instance.status == RacingStatus.Racing){
			// While racing and not in intake, the needle jitters by a random offset in [-100, 100]
			// added to RpmIntake.
			accHigh = Random.value * 200 - 100;
		}
		tachoView.powerPointerView.engineSpeed = speedHelper.RpmIntake + accHigh;
		// Speed goes from m/s to km/h (x3.6), then to mph (/1.609), and is truncated: 20 becomes
		// 72 km/h, then 44.7, shown as 44.
		tachoView.speedString = (int)(speedHelper.GetSpeed() * 3.6f / 1.609f);
		tachoView.slip = speedHelper.IsMiss;
	}

	void OnTipLightUpdate(int gear){
		tachoView.shiftTipLight = gear;
		// The gear light locks only after the top gear was reached and the tip light level is 4 or
		// more.
		if(tenthGearLighted && gear >= 4){
			tachoView.hasTenthGear = true;
		}
	}

	void OnGearUp(SpeedHelper speedHelper){
		if(TutorialController.Step == TutorialController.TutorialStep.Racing){
			performanceView.Performance = GearPerformance.Perfect;
		}else{
			performanceView.Performance = speedHelper.Performance;
		}
		// The gear index is shown one higher, so gear 0 shows the image at index 1.
		gearNumber = speedHelper.GetCurrentGear() + 1;
		tenthGearLighted = speedHelper.GetCurrentGear() >= speedHelper.MaxGear;
	}

	void OnBoot(SpeedHelper speedHelper){
		gearNumber = 1;
		bootStrapView.Disappear();
		performanceView.Performance = mCar.speedHelper.Performance;
		AudioController.Play("bootstrap");
	}

	void OnUIAble(bool able){
		if(able){
			enableUI();
		}else{
			disableUI();
		}
	}

	/// <summary>
	/// Write-only; the value indexes gearNumberImages directly, so the array needs an entry for 0
	/// at load, 1 at boot and every gear index plus one.
	/// </summary>
	public int gearNumber{
		set{
			gearNumberSprite.SetImageRegion(gearNumberImages[value]);
		}
	}

	void OnReset(){
		tachoView.Reset();
		racingTopBarView.Reset();
		performanceView.Reset();
		startCountView.Reset();
	}

	/// <summary>
	/// Blocks boot, gear and nitro touches and disables the tachometer component; the top bar is
	/// left as it is.
	/// </summary>
	public void disableUI(){
		bootStrapView.touchableObject.IsTouchEnable = false;
		gearUpView.touchableObject.IsTouchEnable = false;
		nitroView.touchableObject.IsTouchEnable = false;
		tachoView.enabled = false;
	}

	public void enableUI(){
		bootStrapView.touchableObject.IsTouchEnable = true;
		gearUpView.touchableObject.IsTouchEnable = true;
		nitroView.touchableObject.IsTouchEnable = true;
		tachoView.enabled = true;
		racingTopBarView.enabled = true;
	}

	/// <summary>
	/// Same as enableUI, except the gear-up button's touch state is left unchanged.
	/// </summary>
	private void OnUIEnableWithoutGear(){
		bootStrapView.touchableObject.IsTouchEnable = true;
		nitroView.touchableObject.IsTouchEnable = true;
		tachoView.enabled = true;
		racingTopBarView.enabled = true;
	}

	private void OnUIEnableWithoutNitro(){
		bootStrapView.touchableObject.IsTouchEnable = true;
		gearUpView.touchableObject.IsTouchEnable = true;
		tachoView.enabled = true;
		racingTopBarView.enabled = true;
	}
}
