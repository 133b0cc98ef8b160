/*
 * Drives one racing car. RacingController events reset, start and end it. Each frame, Update
 * advances a SpeedHelper simulation in fixed 0.01 s steps, moves the transform along local z and
 * turns the wheels. Player or CarCPU input (PressAcc, ReleaseAcc, GearUp, UseNitro) goes to the
 * SpeedHelper, and shifts and nitro uses can be recorded into a CarReplay or played back by
 * polling it inside the stepping loop. Init must run before any race event, because speedHelper,
 * the wheel list and m_CarAssemblyControl are used without checks. When the car passes
 * RacingController.RaceDistance, an interpolated arrival time is stored and published.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Car : MonoBehaviour
{
    /// <summary>
    /// Created in Init from the profile and tools. It holds the gear, rpm and speed state that the
    /// other methods read and change.
    /// </summary>
    public SpeedHelper speedHelper;

    /// <summary>
    /// One Wheel component per assembly wheel object, built in Init and turned by Run.
    /// </summary>
    private List<Wheel> m_WheelList = new List<Wheel>();

    /// <summary>
    /// Becomes true on the first crossing of RaceDistance. It then blocks GearUp and repeat arrival
    /// handling until ResetCar.
    /// </summary>
    private bool m_IsArrived = false;
    private CarProfile m_CarProfile;
    public const float kCarStartPosZ = 1.83f;
    public const float kCarArrivePosZ = -1.57f;

    private CarAssemblyControl m_CarAssemblyControl;

    /// <summary>
    /// True while recording: the boot rpm, shifts, nitro uses and final results are written to
    /// m_Replay.
    /// </summary>
    private bool m_IsNeedReplay = false;
    private CarReplay m_Replay;

    private bool m_IsReplay = false;

    /// <summary>
    /// Fired in OnGo before SpeedHelper.BootStrap, so listeners can still change the launch rpm.
    /// </summary>
    public event System.Action<SpeedHelper> delegateOnPreBoot = null;
    public event System.Action<SpeedHelper> delegateOnBoot = null;
    public event System.Action<SpeedHelper> delegateOnGearUp = null;
    public event System.Action<SpeedHelper> delegateEngineSpeedUpdated = null;
    public event System.Action<int> delegateTipLightUpdated = null;
    public event System.Action<float> delegatePositionUpdated = null;
    public event System.Action<float> delegateArrived = null;
    public event System.Action delegateBeforeSpeedCaculate = null;
    public event System.Action delegateOnNitroUsed = null;


    private RacingPerformanceData m_PerformanceData = new RacingPerformanceData();
    private bool m_IsStarted = false;
    /// <summary>
    /// Set by GearUp and consumed at the end of a started Update, so a requested shift always lands
    /// after that frame's movement step.
    /// </summary>
    private bool m_GearUpImmediatelyNextTime = false;
    private ToolsInfo toolsInfo;

    /// <summary>
    /// The last value sent through delegateTipLightUpdated. It starts at -1, so the first computed
    /// value is sent unless it is itself -1, and ResetCar keeps it.
    /// </summary>
    private int m_CurrentTipLightNum = -1;

    void Awake()
    {
        RacingController.delegateOnReset += ResetCar;
        RacingController.delegateOnReplay += OnReplay;
        RacingController.delegateOnGo += OnGo;
        RacingController.delegateOnEnd += OnEnd;
    }

    void OnDestroy()
    {
        RacingController.delegateOnReset -= ResetCar;
        RacingController.delegateOnReplay -= OnReplay;
        RacingController.delegateOnGo -= OnGo;
        RacingController.delegateOnEnd -= OnEnd;
    }

    /// <summary>
    /// Builds a new SpeedHelper, then adds a Wheel component to the child named Wheel under each
    /// assembly wheel object, sized by the helper's wheel radius. The stored toolsInfo is later
    /// read when recording is switched on.
    /// </summary>
    public void Init(CarProfile profile, CarAssemblyControl ca, ToolsInfo toolsInfo)
    {
        this.m_CarProfile = profile;
        this.m_CarAssemblyControl = ca;

        speedHelper = new SpeedHelper(profile, toolsInfo);
        speedHelper.Init();

        m_WheelList.Clear();


        foreach (GameObject wheel in m_CarAssemblyControl.WheelObjects)
        {
            Wheel w = wheel.transform.Find("Wheel").gameObject.AddComponent<Wheel>();
            w.Init(speedHelper.WheelRadius);
            m_WheelList.Add(w);
        }

        this.toolsInfo = toolsInfo;
    }

	/// <summary>
	/// Spawns the back smoke effect at the wheel object at index 3, placed at height 0.2 and
	/// parented to that wheel.
	/// </summary>
	private void PlaySmoke() {
		for (int i = 3; i < 4; i++) {
			GameObject wheel = m_CarAssemblyControl.WheelObjects [i];

			Vector3 smokePos = wheel.transform.position;
			smokePos.y = 0.2f;

			EffectManager.PlayEffectAndAutoDestroy(EffectManager.EffectType.Racing_Smoke_Back, smokePos, wheel.transform);
		}
	}

    /// <summary>
    /// In playback without recording, the recorded launch rpm is restored first. Pre-boot listeners
    /// may still change it before BootStrap applies it. When recording, the rpm after BootStrap is
    /// what is saved.
    /// </summary>
    private void OnGo()
    {
        if (!m_IsNeedReplay && isReplay)
        {
            speedHelper.RpmIntake = m_Replay.bootSpeed;
        }

        if (delegateOnPreBoot != null)
        {
            delegateOnPreBoot(speedHelper);
        }
            
        speedHelper.BootStrap();
        m_IsStarted = true;

        performanceData.bootSpeed = speedHelper.GetSpeed();

        PlaySmoke();

        if (m_IsNeedReplay)
        {
            m_Replay.bootSpeed = speedHelper.RpmIntake;
        }

        if (delegateOnBoot != null)
        {
            delegateOnBoot(speedHelper);
        }
    }

    /// <summary>
    /// The car is hidden and its engine sound stopped two seconds after the end; ResetCar makes it
    /// active again.
    /// </summary>
    private void OnEnd(RacingResult result)
    {
        StartCoroutine(_OnEnd());
    }

    private IEnumerator _OnEnd()
    {
        yield return new WaitForSeconds(2f);
        gameObject.SetActive(false);
        if (m_CarAssemblyControl.EngineSound != null)
        {
            m_CarAssemblyControl.EngineSound.Stop();
        }
    }

    /// <summary>
    /// Recording is switched off first. isReplay then rewinds m_Replay, which must already have
    /// been assigned through carReplay.
    /// </summary>
    private void OnReplay()
    {
        isNeeedRecord = false;
        isReplay = true;

    }


    public CarProfile carProfile {

        get {
            return m_CarProfile;
        }
    }

    public bool isCarArrived {

        get {
            return m_IsArrived;
        }

    }
        
    /// <summary>
    /// Moves along local z and turns every wheel by the same amount. Both the physics step and the
    /// pre-race roll-in use it.
    /// </summary>
    public void Run(float distance) {
        transform.Translate(new Vector3(0, 0, distance));

        for (int i = 0; i < m_WheelList.Count; i++) {
            m_WheelList[i].Rotate(distance);
        }
    }

    /// <summary>
    /// Reactivates the car, sets z back to 0 while keeping x and y, and clears the input, shift,
    /// record and playback flags, the performance data and the carried step time. m_Replay itself
    /// is kept.
    /// </summary>
    public void ResetCar()
    {
        gameObject.SetActive(true);
        m_ReleaseAcceleratorCalled = false;
        m_PressAcceleratorCalled = false;
        m_IsArrived = false;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        m_IsReplay = false;
        m_IsNeedReplay = false;
        m_GearUpImmediatelyNextTime = false;
        m_IsStarted = false;
        m_PerformanceData.Reset();
        notEnoughTimeDistance = 0.0f;
    }

    /// <summary>
    /// Does nothing when no nitro is available. Otherwise it fires the nitro, plays the animation
    /// for the remaining time and, when recording, stores a nitro operator at the current race
    /// time.
    /// </summary>
    public void UseNitro()
    {
        if (!speedHelper.IsNitroAvailable) {
            return;
        }

        speedHelper.UseNitro();

        if (delegateOnNitroUsed != null)
        {
            delegateOnNitroUsed();
        }

        m_CarAssemblyControl.Nitro.StartAnimination(speedHelper.NitroLeftTime);

        if (isNeeedRecord && m_Replay != null) {
            m_Replay.AddNitroOperator(RacingObserver.RacingTime);
        }
    }

    /// <summary>
    /// Turning recording on creates m_Replay if needed, clears its operators and refills the car
    /// data from carProfile and toolsInfo, so Init must have run. Turning it off leaves m_Replay as
    /// it is.
    /// </summary>
    public bool isNeeedRecord {
        get {
            return m_IsNeedReplay;
        }
        set {
            m_IsNeedReplay = value;

            if (value) {
                if (m_Replay == null) {
                    m_Replay = new CarReplay();
                }

                m_Replay.ClearOperator();
                m_Replay.SetDataFromProfile(carProfile, toolsInfo);
            }
        }
    }

    public CarReplay carReplay {
        get {
            return m_Replay;
        }

        set {
            m_Replay = value;
        }
    }

    /// <summary>
    /// Setting true rewinds the replay to its first operator, so m_Replay must be non-null by then.
    /// </summary>
    public bool isReplay {
        get {
            return m_IsReplay;
        }

        set {
            m_IsReplay = value;

            if (value) {
                m_Replay.Reset();
            }
        }
    }

    public RacingPerformanceData performanceData {
        get {
            return m_PerformanceData;
        }
    }

    /// <summary>
    /// The finish time goes into performance data and, when recording, into the replay in
    /// milliseconds (12.345 s gives 12345), with the shift grades narrowed to bytes. m_IsArrived is
    /// set only after delegateArrived has run.
    /// </summary>
    void Arrived(float arriveTime)
    {
        m_PerformanceData.Clutch = arriveTime;
        performanceData.topSpeed = (int)(speedHelper.GetSpeed() * 2.2374146f);
        if (m_IsNeedReplay)
        {
			m_Replay.finalData.WholeTime = (int)(arriveTime * 1000.0f);
            m_Replay.finalData.PerfectShiftCount = (byte)performanceData.perfectCount;
            m_Replay.finalData.GreatShiftCount = (byte)performanceData.greatCount;
            m_Replay.finalData.GoodShiftCount = (byte)performanceData.goodCount;
			m_Replay.finalData.BadShiftCount = (byte)performanceData.missCount;
            m_Replay.finalData.FinishedSpeed = performanceData.topSpeed;
			m_Replay.finalData.TimeTo60 = performanceData._30MIRT;
			m_Replay.finalData.TimeTo100 = performanceData._60MIRT;
        }
        if (delegateArrived != null)
        {
            delegateArrived(arriveTime);
        }

        m_IsArrived = true;

        if (m_CarAssemblyControl.EngineSound != null) {
            m_CarAssemblyControl.EngineSound.RemoveDelegate();
        }
    }

    public EngineSoundPlayer engineSoundPlayer {
        get {
            return m_CarAssemblyControl.EngineSound;
        }
    }

	/// <summary>
	/// Advances by distance, the frame's elapsed seconds, in fixed 0.01 s steps, so speed changes
	/// the same way at any frame rate. notEnoughTimeDistance is the unmoved rest of the last
	/// computed step. Example with no carry: 0.025 s gives two full steps, then a third speed
	/// update moved for only 0.005 s, leaving a 0.005 carry. A next frame of 0.017 s uses that
	/// carry, one full step and a 0.002 part, leaving 0.008.
	/// </summary>
	private void Calulate(float distance, System.Action<float> onTimeArrived = null) {

		if (distance == 0) {
			return;
		}

		float FIXED_TIME = 0.01f;

		// The whole frame fits inside the carried step, so the car moves at the current speed and
		// the carry shrinks, with no speed update.
		if (distance < notEnoughTimeDistance) {
			Run(speedHelper.GetSpeed() * distance);
            notEnoughTimeDistance = notEnoughTimeDistance - distance;

			CheckIsArrived (distance);
            return;
        }

        if (notEnoughTimeDistance > 0) {
            Run(speedHelper.GetSpeed() * notEnoughTimeDistance);
			CheckIsArrived(notEnoughTimeDistance);
        }
            

		// distance - leftTime is the frame time already consumed; it turns step positions into
		// race times below.
		float leftTime = distance - notEnoughTimeDistance;

		// The strict comparison sends an exact 0.01 remainder to the partial branch, which then
		// moves a full step and leaves a zero carry.
		while (leftTime > FIXED_TIME) {

			if (onTimeArrived != null) {
				// Replay operators are checked against the race time at the start of each step,
				// before its speed update.
				onTimeArrived (RacingObserver.RacingTime + distance - leftTime);
			}

			speedHelper.CalculateNextSpeed(FIXED_TIME);

			Run(speedHelper.GetSpeed() * FIXED_TIME);

		    leftTime -= FIXED_TIME;

            // Each milestone time is set once, at the first step whose speed exceeds its
            // threshold. Because of the else-if, both cannot be set in the same step.
            if (m_PerformanceData._30MIRT <= 0 && speedHelper.GetSpeed() > 26.816666f)
            {
                m_PerformanceData._30MIRT = RacingObserver.RacingTime + distance - leftTime;
            } else if (m_PerformanceData._60MIRT <= 0 && speedHelper.GetSpeed() > 44.694443f)
            {
                m_PerformanceData._60MIRT = RacingObserver.RacingTime + distance - leftTime;
            }
            
			CheckIsArrived (distance - leftTime);
		}

		if (leftTime > 0) {

			if (onTimeArrived != null) {
				onTimeArrived (RacingObserver.RacingTime + distance - leftTime);
			}

            speedHelper.CalculateNextSpeed(FIXED_TIME);

			Run(speedHelper.GetSpeed() * leftTime);
            // A whole step's speed was computed but only leftTime of it was moved; the rest is
            // carried to the next frame.
            notEnoughTimeDistance = FIXED_TIME - leftTime;
            CheckIsArrived (distance);
		}
	}

    private float notEnoughTimeDistance = 0.0f;

	/// <summary>
	/// currentTime is the time consumed so far in this frame. On the first position past
	/// RaceDistance, the overshoot is converted back into time at the current speed: 0.2 units past
	/// at speed 40 takes 0.005 s off RacingTime + currentTime. It returns true only on that
	/// crossing.
	/// </summary>
	private bool CheckIsArrived(float currentTime) {
		if (!m_IsArrived) {
			if (transform.position.z >= RacingController.RaceDistance) {
				float distanceLeft = transform.position.z - RacingController.RaceDistance;
				float timeLeft = distanceLeft / speedHelper.GetSpeed ();
				Arrived (RacingObserver.RacingTime + currentTime - timeLeft);
				return true;
			}
		}
		return false;
	}



    /// <summary>
    /// Does nothing when there is no listener. Before the start, the light comes from the launch
    /// rpm against the shift point and startTipRange. During the race, it comes from the rpm, the
    /// rev limit, this gear's best shift point and whether a shift is allowed. The event fires only
    /// when the count changes.
    /// </summary>
    private void UpdateTipLight() {
        if (delegateTipLightUpdated == null) {
            return;
        }

        if (RacingObserver.Instance.status == RacingStatus.Ready) {
            int boost = speedHelper.RpmIntake;
            int maxEngineSpeed = speedHelper._shiftPoint;
            int transmission = CarCalculateUtil.CalculateStartTipLight(boost, maxEngineSpeed, carProfile.car_battle_data.startTipRange);
            if (m_CurrentTipLightNum != transmission) {
                m_CurrentTipLightNum = transmission;
                delegateTipLightUpdated(transmission);
            }
        }
        else {
            int tipLightBottom = speedHelper.RpmIntake;
            int tipLightTop = carProfile.GetBestShiftPointByGear(speedHelper.GetCurrentGear());
            int boost = speedHelper.RpmLimit;
			// The part index is the car's gear count less two, which is MaxGear - 1.
			int transmission = CarCalculateUtil.CalculateTipLight (tipLightBottom, boost, tipLightTop, speedHelper.GetPart (speedHelper.MaxGear - 1), speedHelper.isCurrentCanGearUp);
            if (m_CurrentTipLightNum != transmission) {
                m_CurrentTipLightNum = transmission;
                delegateTipLightUpdated(transmission);
            }
        }
    }

    /// <summary>
    /// Each frame runs in this order: plate matrices, the movement step with replay polling, the
    /// position event, the before-speed hook, the pre-race accelerator updates, the tip light, the
    /// engine speed event, and then any deferred shift.
    /// </summary>
    void Update()
    {
    	Matrix4x4 m1, m2;
		// The rotation grows 4.5 degrees per unit of z, so at z = 10 the matrices turn 45 degrees
		// about x and -45 about y.
		float distanceRotateDegree = transform.position.z * 1.5f * 3.0f;

		m1 = Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(distanceRotateDegree, 0, 0), Vector3.one);   
		m2 = Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, -distanceRotateDegree, 0), Vector3.one);

		m_CarAssemblyControl.PlateMaterial.SetMatrix("_matrixA", m1);   
		m_CarAssemblyControl.PlateMaterial.SetMatrix("_matrixB", m2);
		m_CarAssemblyControl.PlateMaterial.SetMatrix("_matrixA", m1);   
		m_CarAssemblyControl.PlateMaterial.SetMatrix("_matrixB", m2);

    	if (m_IsStarted) {
			if (isReplay) {
                // In playback, each step asks the replay for an operator due at that step's time
                // and applies the shift or nitro inside the step.
                Calulate(Time.deltaTime, (float playTime) => {
                    int replyResult = m_Replay.CheckOperator(playTime);

                    if (replyResult == CarReplay.kCarOperatorTypeShift)
                    {
                        GearUpImmediately();
                    }else if (replyResult == CarReplay.kCarOperatorTypeNitro)
                    {
                        UseNitro();
                    }

                });
			} else {
				Calulate(Time.deltaTime, null);
			}

            if (delegatePositionUpdated != null) {
                delegatePositionUpdated.Invoke(transform.position.z);
            }
		}

        if (delegateBeforeSpeedCaculate != null) {
            delegateBeforeSpeedCaculate();
        }

		// The per-frame accelerator updates run only in the Ready and NotReady states, so held
		// input stops changing rpm through them once the race starts.
		if (RacingObserver.Instance.status == RacingStatus.Ready || RacingObserver.Instance.status == RacingStatus.NotReady) {
			if (m_PressAcceleratorCalled) {
				speedHelper.PressAcceleratorUpdate();
			}

			if (m_ReleaseAcceleratorCalled) {
				speedHelper.ReleaseAcceleratorUpdate();
			}
		}

        UpdateTipLight();

        if (delegateEngineSpeedUpdated != null) {
            delegateEngineSpeedUpdated(speedHelper);
        }
            
		if (m_IsStarted) {
			if (m_GearUpImmediatelyNextTime) {
                GearUpImmediately();

				m_GearUpImmediatelyNextTime = false;
			}
		}
    }

    public void GearUp() {
        if (m_IsArrived) {
            return;
        }

        m_GearUpImmediatelyNextTime = true;
    }

    /// <summary>
    /// Ignored at or above MaxGear. When recording, the shift is stored at RacingTime plus this
    /// frame's deltaTime. The grade that SpeedHelper reports is then tallied, with Early and Late
    /// both counted as misses.
    /// </summary>
    private void GearUpImmediately() {
        bool isMaxGear = speedHelper.GetCurrentGear() >= speedHelper.MaxGear;
        if (isMaxGear) {
            return;
        }

        if (isNeeedRecord && m_Replay != null) {
            m_Replay.AddShiftOperator(RacingObserver.RacingTime + Time.deltaTime);
        }

        speedHelper.GearUp();

		if (delegateOnGearUp != null) {
			delegateOnGearUp(speedHelper);
		}
            
        switch (speedHelper.Performance) {
            case GearPerformance.Perfect:
                m_PerformanceData.perfectCount++;
                break;
            case GearPerformance.Great:
                m_PerformanceData.greatCount++;
                break;
            case GearPerformance.Good:
                m_PerformanceData.goodCount++;
                break;	
            case GearPerformance.Early:
				m_PerformanceData.missCount += 1;
                break;  
            case GearPerformance.Late:
				m_PerformanceData.missCount += 1;
                break;                                          
        }
    }

    private bool m_ReleaseAcceleratorCalled = false;
    private bool m_PressAcceleratorCalled = false;

    /// <summary>
    /// The press and release flags are kept exclusive, so Update runs only one of the two
    /// accelerator updates.
    /// </summary>
    public void PressAcc() {
        m_PressAcceleratorCalled = true;
        m_ReleaseAcceleratorCalled = false;
        speedHelper.PressAccelerator();
    }

    public void ReleaseAcc() {
        m_PressAcceleratorCalled = false;
        m_ReleaseAcceleratorCalled = true;
        speedHelper.ReleaseAcclerator();
    }

    /// <summary>
    /// Places the car at x = kCarStartPosZ with y and z at 0, then registers it as the player's car
    /// and the camera's main target.
    /// </summary>
    public void RegisteAsMine()
    {
        transform.position = new Vector3(Car.kCarStartPosZ, 0, 0);
        RacingObserver.Instance.ObserveMyCar(this);
        ObserverCamera.Instance.BindTarget(transform);
    }

    /// <summary>
    /// Same as RegisteAsMine, but for the opponent, placed at x = kCarArrivePosZ.
    /// </summary>
    public void RegisteAsOpp()
    {
        transform.position = new Vector3(Car.kCarArrivePosZ, 0, 0);
        RacingObserver.Instance.ObserveOppCar(this);
        ObserverCamera.Instance.BindOpponent(transform);
    }
}
