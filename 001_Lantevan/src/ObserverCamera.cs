/*
 * Coordinates the race camera's modes by reacting to loader and race events. OnReset parents it
 * above the player car, OnGo starts CameraTravelOnRacing, and LateUpdate estimates the time left
 * to the finish; at or below CameraTravelOnEnd.magicSlomoStart it switches to CameraTravelOnEnd.
 * It also manages motion blur, which sits at 0.4 after Go, pulses during nitro, and is turned off
 * on a low frame rate or when the end travel starts. LateUpdate stays idle until both BindTarget
 * and OnLoadFinished have supplied the car.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(RacingObserver), typeof(CameraTravelBeforeRacing))]
public class ObserverCamera : SingletonMonoBehaviour<ObserverCamera>
{
    private Car                         myCar;
    private CameraTravelBeforeRacing    cameraTravelBeforeRacing;
    private CameraJitter                cameraJitter;
    private CameraTravelOnRacing        cameraTravelOnRacing;
    private CameraTravelOnEnd           cameraTravelEnd;
    private float                       fov = 90;
    private MotionBlur                  motionBlur;

    public float            olddeg;
    public bool             reset;
    private float           destZ;
    private GameObject      virtualCamera;
    private GameObject      virtualCamera2;
    private Transform       targetTransform;
    private Transform       opponentTransform;

    private Vector3         posPump = Vector3.zero;

    void Awake()
    {
        // CameraTravelOnEnd starts disabled so its LateUpdate stays idle until Active. The static
        // event subscriptions below are removed again in OnDestroy, so they don't keep calling a
        // destroyed camera.
        cameraJitter                = GetComponent<CameraJitter>();
        cameraTravelBeforeRacing    = GetComponent<CameraTravelBeforeRacing>();
        cameraTravelOnRacing        = GetComponent<CameraTravelOnRacing>();
        cameraTravelEnd             = GetComponent<CameraTravelOnEnd>();
        cameraTravelEnd.enabled     = false;
        motionBlur                  = GetComponent<MotionBlur>();

        RacingLoader.delegateOnLoadFinished              += OnLoadFinished;
        RacingController.delegateOnReset                 += OnReset;
        RacingController.delegateOnReady                 += OnReady;
        RacingController.delegateOnEnd                   += OnRacingEnd;
        RacingController.delegateOnGo                    += OnGo;
        RacingController.delegateOnNitroStart            += StartNitroBlurForDuration;

        FitCameraViewportRect();

        BlackFade.FadeColor                             =  Color.black;
        motionBlur.enabled                              = true;
        motionBlur.blurAmount                           = 0;
    }

    void OnDestroy()
    {
        RacingLoader.delegateOnLoadFinished              -= OnLoadFinished;
        RacingController.delegateOnReset                 -= OnReset;
        RacingController.delegateOnReady                 -= OnReady;
        RacingController.delegateOnEnd                   -= OnRacingEnd;
        RacingController.delegateOnGo                    -= OnGo;
        RacingController.delegateOnNitroStart            -= StartNitroBlurForDuration;

    }

    void Start()
    {
        BlackFade.FadeOut(1, 0);
        // Blur is dropped when the measured frame rate is under 24; OnReady repeats this test
        // against PerformanceUtil.fpsValue.
        PerformanceUtil.StartCheck(5, (float fps) =>
        {
            Debug.LogError(fps);
            if(fps < 24)
            {
                motionBlur.enabled = false;
            }
        });
    }

    private void FitCameraViewportRect()
    {
            // The viewport height, anchored at the bottom, loses 45 units of the 2D span between y
            // = -240 and +240: a span of 480 gives 1 - 45/480 ≈ 0.906.
            float limitZ2 = Camera2D.Instance.FitPosition(new Vector3(0, 240, 0)).y;
            float limitZ1 = Camera2D.Instance.FitPosition(new Vector3(0,-240, 0)).y;

            float adjust = (limitZ2 - limitZ1);
            float offset = 1f - (45.0f/adjust);
            Rect tmp = camera.rect;
            tmp.x      = 0;
            tmp.width  = 1;
            tmp.height = offset;
            tmp.y      = 0;
            camera.rect = tmp;
    }

    private void OnLoadFinished(RacingLoader.Context context)
    {
        myCar = context.myCar;
    }

    ///////////////////////////////////////////////////////////////////////////
    // 游戏结束
    private void OnRacingEnd(RacingResult result)
    {
        transform.parent            = null;
        StartCoroutine(_OnRacingEnd());
    }

    private IEnumerator _OnRacingEnd()
    {
        // WaitForSeconds counts scaled time. The AudioListener child is detached first so it stays
        // active when this object is deactivated.
        yield return new WaitForSeconds(1.5f);
        transform.Find("AudioListener").parent = null;
        gameObject.SetActive(false);
    }

    private void OnReady()
    {
        cameraJitter.StopJitter();
        if(PerformanceUtil.fpsValue < 24)
        {
            motionBlur.enabled = false;
        }
    }

    private void OnGo()
    {
        cameraTravelOnRacing.Go();
        motionBlur.blurAmount = 0.4f;
    }

    #region 游戏开始
    /// <summary>
    /// Needs targetTransform bound; VirtualCamera keeps this camera's x and y at z 0 under the car.
    /// </summary>
    void OnTravelEnd()
    {
        fov             = 90;
        virtualCamera   = new GameObject("VirtualCamera");
        virtualCamera.transform.position    = new Vector3(transform.position.x, transform.position.y, 0);
        virtualCamera.transform.parent      = targetTransform.transform;

        cameraJitter.StartJitter();

        if(RacingController.Profile1 != null)
        {
            RacingController.Ready();
        }
    }
    #endregion

    #region NOS效果
    public void StartNitroBlurForDuration(float dt)
    {
        StartCoroutine(RoutineStartNitroBlurForDuration(dt));
    }

    /// <summary>
    /// Blur changes at 0.8/dt per second, rising to the 0.8 cap and then falling until dt seconds
    /// pass, and it ends at the 0.4 baseline. With dt 2 it climbs from 0.4 to 0.8 in 1 s and falls
    /// back over the next 1 s.
    /// </summary>
    private IEnumerator RoutineStartNitroBlurForDuration(float dt)
    {
        float duration  = 0.8f / dt;
        float startTime = Time.time;
        int   direction = 1;
        while(Time.time - startTime < dt)
        {
            motionBlur.blurAmount += direction * duration * Time.deltaTime;
            if (motionBlur.blurAmount >= 0.8f)
            {
                motionBlur.blurAmount = 0.8f;
                direction = -1;
            }
            yield return null;
        }
        motionBlur.blurAmount = 0.4f;
    }
    #endregion

    public void BindTarget(Transform target)
    {
        targetTransform                 = target;
        // Transform.Find returns null if the car has no MainBody/Body, and reading gameObject then
        // throws.
        virtualCamera2                  = targetTransform.transform.Find("MainBody/Body").gameObject;
        cameraTravelOnRacing.BindTarget(target);
    }

    public void BindOpponent(Transform value)
    {
        // With no opponent, this class falls back to the player car, while CameraTravelOnRacing
        // keeps whatever opponent it already had.
        if(value == null)
        {
            opponentTransform = targetTransform;
        }
        else
        {
            opponentTransform = value;
            cameraTravelOnRacing.BindOpp(value);
        }
    }

    void OnReset()
    {
        transform.parent            = targetTransform;
        transform.localPosition     = new Vector3(0, 4, 0);
        transform.LookAt(targetTransform);
        // Dividing by aspect narrows the vertical field of view on wider screens: an aspect of
        // 1.75 gives 20.
        camera.fov                  = 35 / camera.aspect;
        olddeg                      = 0;
        reset                       = false;
        cameraJitter.Reset();
        // Restores normal speed in case the end camera's slow motion left it reduced.
        Time.timeScale              = 1;
    }

    void LateUpdate()
    {
        if(targetTransform == null || myCar == null)
        {
            return;
        }

        float axisBase      = RacingController.RaceDistance - targetTransform.position.z;
        float uniformSpeed  = myCar.speedHelper.GetSpeed();
        float acceleration  = myCar.speedHelper.Acceleration;
        // Solves distance = v·t + a·t²/2 for the time left to the finish. For example, v 10, a 2
        // and 5.6 units give (-10 + √122.4) / 2 ≈ 0.53 s, which is under the default
        // magicSlomoStart of 0.65 and triggers the end camera.
        float tempT         = (-uniformSpeed  + Mathf.Sqrt(uniformSpeed*uniformSpeed + 2 * acceleration * axisBase))/acceleration;

        // Active enables cameraTravelEnd, so this hand-over happens only once.
        if(cameraTravelEnd.enabled == false && tempT <= CameraTravelOnEnd.magicSlomoStart)
        {
            cameraTravelOnRacing.enabled    = false;
            motionBlur.enabled              = false;
            cameraTravelEnd.Active(targetTransform, myCar.speedHelper.GetSpeed());
            RacingController.StartCameraEndTravel();
        }
    }

    /// <summary>
    /// Detaches the camera to a fixed world pose looking mostly along -x, and sets reset.
    /// </summary>
    public void ResetCamera()
    {
        reset                       = true;
        camera.enabled              = true;
        camera.fov                  = 45;
        transform.parent            = null;
        transform.position          = new Vector3(6.215f, 4.156f, 2.356f);
        transform.LookAt(new Vector3(0, 4.656f, 2.356f));
    }
}
