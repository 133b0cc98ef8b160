/*
 * Drives an AI car through the Car's events. Before the race it presses and releases the
 * accelerator at random. On Ready and at launch it sets the rpm to the shift point. During the
 * race it requests a shift whenever the rpm rises through a threshold just below each gear's best
 * shift point.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(Car))]
public class CarCPU : MonoBehaviour {

    private int currentGear;

    private Car m_Car;
    private EngineSoundPlayer m_EngineSounder;
    private float currentEngineSpeed;

    private int m_AIFactor;

    void Awake()
    {
        m_Car = GetComponent<Car>();

        RacingLoader.delegateOnLoadFinished += OnLoadFinished;
        m_Car.delegateBeforeSpeedCaculate += BeforeUpdate;
        m_Car.delegateOnPreBoot += OnPreBoot;

        m_EngineSounder = gameObject.AddComponent<EngineSoundPlayer>();

        RacingController.delegateOnStartActionDone += OnStartActionDone;
        RacingController.delegateOnGo += OnGo;
        RacingController.delegateOnReady += OnReady;
    }

    void OnDestroy()
    {
        RacingLoader.delegateOnLoadFinished -= OnLoadFinished;
        RacingController.delegateOnStartActionDone -= OnStartActionDone;
        RacingController.delegateOnGo -= OnGo;
        RacingController.delegateOnReady -= OnReady;
    }

    void Start()
    {
        currentGear = 0;
        // RacingController.AIRacingSetting must be set before Start. Each point of its percent
        // lowers the shift threshold by 100 rpm.
        m_AIFactor = RacingController.AIRacingSetting.AISpeedupPercent;
    }

    void OnPreBoot(SpeedHelper speedHelper)
    {
        m_Car.speedHelper.RpmIntake = m_Car.speedHelper._shiftPoint;
    }

    void OnReady()
    {
        m_EngineSounder.Stop();
        StopAllCoroutines();

        m_Car.speedHelper.RpmIntake = m_Car.speedHelper._shiftPoint;
    }

    void OnStartActionDone()
    {
        StartCoroutine(RoutinePressAccleartor());
    }

    /// <summary>
    /// Runs until OnReady stops it. Each cycle presses for 0.2 to 0.5 s, then releases for a whole
    /// 1 to 4 seconds, because the int overload of Random.Range excludes its maximum.
    /// </summary>
    IEnumerator RoutinePressAccleartor()
    {
        while (true)
        {
            m_Car.PressAcc();
            yield return new WaitForSeconds(Random.Range(0.2f, 0.5f));
            m_Car.ReleaseAcc();
            yield return new WaitForSeconds(Random.Range(1, 5));
        }
    }

    void OnGo()
    {
    }

    void OnLoadFinished(RacingLoader.Context context)
    {
        m_Car.speedHelper.RpmIntake = 1000; // Boost
    }
        


    /// <summary>
    /// Called from Car.Update after the movement step. It is skipped in playback and outside the
    /// Racing state.
    /// </summary>
    private void BeforeUpdate()
    {
        if (m_Car.isReplay) {
            return;
        }

        if (RacingObserver.Instance.status != RacingStatus.Racing) {
            return;
        }
            
        currentGear = m_Car.speedHelper.GetCurrentGear();

        // Example: a best shift point of 6500 with factor 3 gives 6500 - 50 - 300 = 6150. The
        // result is never lower than 1000.
        int tipLightBottom = m_Car.carProfile.GetBestShiftPointByGear(currentGear) - 50 - m_AIFactor * 100;
        if (tipLightBottom < 1000) {
            tipLightBottom = 1000;
        }

        // A shift is requested on the frame when the rpm reaches the threshold from at or below it
        // on the previous call, or whenever the rpm sits at the rev limit.
        if (
            m_Car.speedHelper.RpmIntake >= tipLightBottom && currentEngineSpeed <= tipLightBottom
            || m_Car.speedHelper.RpmIntake == m_Car.speedHelper.RpmLimit
            ) {
            m_Car.GearUp();
        }

        currentEngineSpeed = m_Car.speedHelper.RpmIntake;
    }


}
