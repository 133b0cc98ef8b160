/*
 * Runs a state machine in LateUpdate once Go is called. Waitting attaches the camera under the
 * player car and switches to Boot if the car is more than 1 unit ahead in z. Boot pushes the
 * camera forward until it passes the car, and Attached then blends among three local presets using
 * lerpT, taken from the opponent's z lead. Gear-up events pulse the field of view through Beat,
 * with beatMask holding Attached off the fov meanwhile. Closeup tweens to a fixed pose and freezes
 * the state machine.
 */
using UnityEngine;

public class CameraTravelOnRacing : MonoBehaviour
{
    public enum Status
    {
        Waitting,
        Boot,
        Attached,
        Closeup,
    }

    private Transform           targetTransform;
    private Transform           oppTransform;
    private Status              status = Status.Waitting;
    private bool                isGo;
    private float               bootSpeed;

    private Vector3             configTargetPosition = new Vector3(1.23f, 1.36f, 0.36f);
    private Quaternion          configTargetRotation = Quaternion.Euler(new Vector3(17.47f, 248.2f, 356));
    private float               configTargetFov      = 92;

    // 跟随
    private Vector3             originalPosition  = new Vector3(3.83f,  1.9f,  0.8f);
    private Quaternion          originalRotation = Quaternion.Euler(17.7f,  -117.8f, -4);
    private float               originalFOV      = 48;

    /// <summary>
    /// This blend target is used when lerpT is positive, meaning the opponent is ahead in z; prev
    /// is used when it is negative.
    /// </summary>
    private Vector3             nextPosition      = new Vector3(3.7f,  1.65f,  -4.4f);
    private Quaternion          nextRotation     = Quaternion.Euler(16.6f,  -59f  ,  -4);
    private float               nextFOV          = 48;

    private Vector3             prevPosition      = new Vector3(2.9f,  1.48f,  1.38f);
    private Quaternion          prevRotation     = Quaternion.Euler(16f,  -129f,  -2.68f);
    private float               prevFOV          = 48;
    /// <summary>
    /// This z gap gives a full blend: an opponent 2.5 ahead yields lerpT 0.5.
    /// </summary>
    private float               combineDistanceZ = 5;
    /// <summary>
    /// Passed as the iTween time, so larger values follow more slowly. Attached resets it to 5, and
    /// LateUpdate lowers it to 3 at one unit per second.
    /// </summary>
    private float               cameraMoveSpeed  = 5;

    private float               adaptStep;
    private float               lerpT;
    private bool    			beatMask;
    private float               lastCameraZ;

    void Awake()
    {
        RacingUIController.delegateOnGearUp += OnGearUp;
    }

    void OnDestroy()
    {
        RacingUIController.delegateOnGearUp -= OnGearUp;
    }

    void OnGearUp(SpeedHelper speedHelper)
    {
        // ObserverCamera sets enabled to false when it switches to the end camera, so later
        // gear-ups no longer pulse.
        if(enabled)
        {
            Beat();
        }
    }

    public void BindTarget(Transform target)
    {
        targetTransform = target;
    }

    public void BindOpp(Transform target)
    {
        oppTransform = target;
    }

    /// <summary>
    /// LateUpdate does nothing until isGo is set. Resetting status and bootSpeed makes the next
    /// frame start the Waitting-to-Boot sequence afresh.
    /// </summary>
    public void Go()
    {
        isGo            = true;
        bootSpeed       = 0;
        status          = Status.Waitting;
    }

    public void Stop()
    {
    }

    private void Boot()
    {
        status  = Status.Boot;
        lastCameraZ = transform.position.z;
    }

    /// <summary>
    /// Dips the field of view to 45 over 0.2 s, then returns it over 0.3 s to the value read at
    /// call time. beatMask stops Attached from overwriting fov until OnBeatComplete, and Closeup is
    /// skipped so its own fov tween is not disturbed.
    /// </summary>
    public void Beat()
    {
        if(status == Status.Closeup)
        {
            return;
        }
        beatMask = true;

        float duration = 0.2f / 1f;
        iTween.ValueTo(gameObject, iTween.Hash("from", camera.fov, "to", 45, "time", duration, "onupdate", "OnBeatUpdate", "easetype", iTween.EaseType.linear));
        iTween.ValueTo(gameObject, iTween.Hash("from", 45, "to", camera.fov, "time", 0.3f / 1f, "delay", duration, "onupdate", "OnBeatUpdate", "oncomplete", "OnBeatComplete", "easetype", iTween.EaseType.linear));
    }

    private void OnBeatUpdate(float v)
    {
        camera.fov = v;
    }

    private void OnBeatComplete()
    {
        beatMask = false;
    }

    /// <summary>
    /// BindTarget and BindOpp must come first, since CalculatetLerpT reads both transforms. Seeding
    /// lerpT from the current gap means stepping starts from the real blend.
    /// </summary>
    private void Attached()
    {
        status                  = Status.Attached;
        transform.parent        = targetTransform;
        lerpT                   = CalculatetLerpT();
        cameraMoveSpeed         = 5;
    }

    /// <summary>
    /// Setting Closeup makes LateUpdate and Beat do nothing further, leaving the 0.5 s local move,
    /// rotate and fov tweens in charge.
    /// </summary>
    public void Closeup(Transform target)
    {
        status                  = Status.Closeup;
        transform.parent        =  targetTransform;

        float time = 0.5f;
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", configTargetPosition, "time", time));
        iTween.RotateTo(gameObject, iTween.Hash("islocal", true, "rotation", configTargetRotation, "time", time));
        iTween.ValueTo(gameObject, iTween.Hash("from", camera.fov, "to", configTargetFov, "time", time, "onupdate", "OnFovUpdate"));
    }

    private void OnFovUpdate(float v)
    {
        camera.fov = v;
    }

    public Status CurrentStatus
    {
        get
        {
            return status;
        }
    }

    private Vector3 CalculateDestPosition(float lerpT)
    {
        if(lerpT >= 0)
        {
            return Vector3.Lerp(originalPosition, nextPosition, lerpT);
        }
        else
        {
            return Vector3.Lerp(originalPosition, prevPosition, -lerpT);
        }
    }

    private Quaternion CalculateDestRotation(float lerpT)
    {
        if(lerpT >= 0)
        {
            return Quaternion.Slerp(originalRotation, nextRotation, lerpT);
        }
        else
        {
            return Quaternion.Slerp(originalRotation, prevRotation, -lerpT);
        }
    }

    /// <summary>
    /// Example: opponent local z 10, player 7 and adaptStep 0 give 3 / 5 = 0.6; a gap of 8 gives
    /// 1.6, which is clamped to 1.
    /// </summary>
    private float CalculatetLerpT()
    {
        Vector3 deltaPosition           = oppTransform.localPosition - targetTransform.localPosition;
        float   t                       = deltaPosition.z / combineDistanceZ;
        t                               += adaptStep;
        if(t > 1)
        {
            return 1;
        }
        else if(t < -1)
        {
            return -1;
        }
        else
        {
            return t;
        }
    }

    void LateUpdate()
    {
        if(!isGo)
        {
            return;
        }

        // This is the largest per-frame change of lerpT: moving from 0 toward 0.35, it goes 0.1,
        // 0.2, 0.3, then 0.35.
        const float dt                  = 0.1f;

        float distance                  = targetTransform.transform.position.z - transform.position.z;
        switch(status)
        {
            // Attached is applied on every pass, reparenting the camera and seeding lerpT. If the
            // target is more than 1 unit ahead in z, Boot replaces it so the camera first catches
            // up.
            case Status.Waitting:
                this.Attached();

                if(distance > 1)
                {
                    this.Boot();
                }
                iTween.LookUpdate(gameObject, iTween.Hash("looktarget", targetTransform.transform.position + new Vector3(0, 0, -1), "axis", "y", "time", 10f));
            break;
            case Status.Boot:
                float deltaTime = Time.deltaTime;
                // The speed grows by 2 * 1.5^distance per second, so a 4-unit gap adds about 10
                // per second, and the push fades as the gap closes.
                bootSpeed += Mathf.Pow(1.5f, distance) * deltaTime * 2;
                // The assignment inside the hash moves the camera directly; MoveUpdate is then
                // aimed at that same position.
                iTween.MoveUpdate(gameObject, iTween.Hash("islocal", true, "position", transform.localPosition = transform.localPosition + Vector3.forward * bootSpeed * deltaTime, "time", 100));
                if(distance < 6)
                {
                    iTween.LookUpdate(gameObject, iTween.Hash("looktarget", targetTransform.transform.position + new Vector3(0, 0, -1), "axis", "y", "time", 5f));
                }
                if(distance < -0.1f)
                {
                    this.Attached();
                }
                break;
            case Status.Attached:
                // lerpT 逐渐逼近目标 lerpT 不直接赋值是这样抖动会减小一些
                float objLerpT = CalculatetLerpT();
                if(objLerpT - lerpT > dt)
                {
                    lerpT += dt;
                }
                else if(objLerpT - lerpT < -dt)
                {
                    lerpT -= dt;
                }
                else
                {
                    lerpT = objLerpT;
                }

                if(cameraMoveSpeed > 3)
                {
                    cameraMoveSpeed -= Time.deltaTime;
                }
                iTween.MoveUpdate(gameObject, iTween.Hash("islocal", true, "position", CalculateDestPosition(lerpT), "time", cameraMoveSpeed));
                iTween.RotateUpdate(gameObject, iTween.Hash("islocal", true, "rotation", CalculateDestRotation(lerpT).eulerAngles, "time", cameraMoveSpeed));
                if(!beatMask)
                {
                    // Mathf.Lerp clamps t to 0..1, so a negative lerpT keeps originalFOV.
                    float fov = Mathf.Lerp(originalFOV, nextFOV, lerpT);
                    camera.fov = iTween.FloatUpdate(camera.fov, fov, 1);
                }

                // 模拟高速移动的震动效果
                Vector3 pos = transform.position;
                // The shake scales with camera speed: at 20 units/s and a 0.02 s frame, z and y
                // each get up to 0.004 extra.
                float speed = (pos.z - lastCameraZ) / Time.deltaTime;
                if(speed > 5)
                {
                    transform.position += new Vector3(0, 0, Random.value * speed * Time.deltaTime * 0.01f);
                    transform.position += new Vector3(0, Random.value * speed * Time.deltaTime * 0.01f, 0);
                }
                break;
            case Status.Closeup:
            break;
        }

        // This is recorded in every state, so the shake speed above always measures a single
        // frame's move.
        lastCameraZ = transform.position.z;
    }
}
