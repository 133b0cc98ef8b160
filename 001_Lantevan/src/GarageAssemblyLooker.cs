/*
 * Moves the garage camera between fixed viewpoints around the car when a part is selected for
 * upgrade. A selection event picks a local camera position and a look-at point. MoveCamera stores
 * the start and end of the move in fields and starts a 0-to-1 iTween value tween on a child
 * object. On each frame of that tween, OnMoveUpdate swings the camera in an arc around its
 * parent's origin and turns it toward a blended look-at point. That look-at point, targetInfo,
 * carries over between moves.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class GarageAssemblyLooker : MonoBehaviour
{

    private GameObject aniTarget;
    /// <summary>
    /// Look-at points picked by the MoveTo methods: 0 body, 1 engine, 2 turbo, 3 intake, 4 nitro, 5
    /// gear box, 6 tires, 7 bumper. Transform.LookAt reads them as world-space points.
    /// </summary>
    private Vector3[] cameraTargets = new Vector3[]
    {
        new Vector3(-0.139f, 0.53f, 0.79f),
        new Vector3(0.76f, 0.79f, 1.43f),
        new Vector3(-0.03f, 0.57f, 1.51f),
        new Vector3(-0.48f, 0.72f, -2.2f),
        new Vector3(0.41f, 0.72f, -2.2f),
        new Vector3(-0.35f, 0.74f, 2),
        new Vector3(1.15f, 0.39f, 1.22f),
        new Vector3(0.0f, 0.36f, 0.67f)
    };
    /// <summary>
    /// Current look-at point. Each move blends from it to the part's point, and OnPageChanged
    /// resets it when the Upgrade page opens.
    /// </summary>
    private Vector3 targetInfo = Vector3.zero;
    private static Vector3 viewTargetInfo = Vector3.zero;
    /// <summary>
    /// Written by MoveCamera and read on every frame by OnMoveUpdate. Horizontal unit directions,
    /// heights and horizontal radii are kept apart so the camera follows an arc, not a straight
    /// line.
    /// </summary>
    private Vector3 targetDir;
    private Vector3 destDir;
    private float startY;
    private float destY;
    private float targetDirMagnitude;
    private float destDirMagnitude;
    private Vector3 startTargetInfo;
    private Vector3 destTargetInfo;
    private const float moveSpeed = 1.5f;

    /// <summary>
    /// Stores the control's FrontPoint in a static field, so every instance of this class shares
    /// it.
    /// </summary>
    public static void UpdateTargetInfo(CarAssemblyControl control)
    {
        viewTargetInfo = control.FrontPoint;
    }

    /// <summary>
    /// OnDestroy removes these static subscriptions again. The tween lives on the child object, so
    /// Stop cancels only this looker's camera moves.
    /// </summary>
    private void Awake()
    {
        GarageController.delegateOnAssemblySelected += OnAssemblySelected;
        GaragePageController.delegateOnPageChange += OnPageChanged;
        aniTarget = new GameObject("AssemblyLooker");
        aniTarget.transform.parent = transform;
    }

    private void OnDestroy()
    {
        GarageController.delegateOnAssemblySelected -= OnAssemblySelected;
        GaragePageController.delegateOnPageChange -= OnPageChanged;
    }

    private void OnPageChanged(GaragePageController.PageType lastPage, GaragePageController.PageType currentPage)
    {
        switch (currentPage)
        {
            case GaragePageController.PageType.Upgrade:
                {
                    GetComponent<GarageLooker>().MakeFovTo(60);
                    // Aims at the point where the camera's forward ray meets the world plane y =
                    // 0. For example, with the camera at height 2 and forward.y of -0.5, it steps
                    // 4 units along forward and lands at height 0.
                    targetInfo = transform.position - transform.forward * transform.position.y / transform.forward.y;
                    break;
                }
            default:
                break;
        }
    }

    private void OnAssemblySelected(CarAssembly assembly)
    {
        switch (assembly)
        {
            case CarAssembly.Body:
                // Above assembly level 1, selecting the body frames the bumper instead.
                if (GarageController.CurrentAssemblyLevel > 1)
                {
                    MoveToBumper();
                }
                else
                {
                    MoveToBody();
                }
                break;
            case CarAssembly.Turbo:
                MoveToTurbo();
                break;
            case CarAssembly.Tires:
                MoveToTires();
                break;
            case CarAssembly.Engine:
                MoveToEngine();
                break;
            case CarAssembly.Intake:
                MoveToIntake();
                break;
            case CarAssembly.Nitro:
                MoveToNitro();
                break;
            case CarAssembly.GearBox:
                MoveToGearBox();
                break;
            default:
                break;
        }
    }

    public void Stop()
    {
        iTween.Stop(aniTarget);
    }

    /// <summary>
    /// Stops any running move first, so a new selection replaces it. Tween time is the distance
    /// between the two points with heights zeroed, divided by 6: from (3, 2, 4) to (0, 1, 5) the
    /// flattened points are about 3.16 apart, so the move takes about 0.53 s.
    /// </summary>
    private void MoveCamera(Vector3 from, Vector3 to, Vector3 fromTarget, Vector3 toTarget)
    {

        Stop();
        startY = from.y;
        destY = to.y;
        from.y = 0;
        to.y = 0;
        targetDirMagnitude = Vector3.Magnitude(from);
        destDirMagnitude = Vector3.Magnitude(to);
        targetDir = from.normalized;
        destDir = to.normalized;
        startTargetInfo = fromTarget;
        destTargetInfo = toTarget;
        float diff = Vector3.Distance(to, from);
        iTween.ValueTo(aniTarget, iTween.Hash(
            "from", 0,
            "to", 1,
            "time", diff / 6,
            "onupdatetarget", gameObject,
            "onupdate", "OnMoveUpdate",
            "easetype", iTween.EaseType.easeInOutCubic));
    }

    private void OnMoveUpdate(float delta)
    {

        //calculate the start position
        Vector3 axis = Vector3.Cross(targetDir, destDir);
        // The cross product of parallel or zero directions is zero. Rotating about up instead
        // keeps even a half turn between opposite directions horizontal.
        if (axis == Vector3.zero)
        {
            axis = Vector3.up;
        }
        float rot = Vector3.Angle(targetDir, destDir);
        Vector3 nowDir = Quaternion.AngleAxis(rot * delta, axis) * targetDir;
        // Radius and height are blended separately from the angle. At delta 0.5 the camera is
        // halfway round the arc, at the mean radius and the mean height.
        float distance = Mathf.Lerp(targetDirMagnitude, destDirMagnitude, delta);
        float y = Mathf.Lerp(startY, destY, delta);
        Vector3 localPosition = nowDir * distance;
        localPosition.y = y;
        transform.localPosition = localPosition;
        targetInfo = Vector3.Lerp(startTargetInfo, destTargetInfo, delta);
        transform.LookAt(targetInfo);
    }

    /// <summary>
    /// Each MoveTo pairs a fixed local camera position with one cameraTargets entry. It starts from
    /// the camera's present local position and look-at point.
    /// </summary>
    private void MoveToBumper()
    {
        Vector3 target = new Vector3(-3.462078f, 2.43f, 2.3f);
        MoveCamera(transform.localPosition, target, targetInfo, cameraTargets[7]);
    }

    public void MoveToBody()
    {
        Vector3 target = new Vector3(1.6f, 1.3f, 3.7f);
        MoveCamera(transform.localPosition, target, targetInfo, cameraTargets[0]);
    }

    public void MoveToTires()
    {
        Vector3 target = new Vector3(2.36f, 0.32f, 2.09f);
        MoveCamera(transform.localPosition, target, targetInfo, cameraTargets[6]);
    }

    private void MoveToTurbo()
    {
        Vector3 target = new Vector3(-1.02f, 1.23f, 3.88f);
        MoveCamera(transform.localPosition, target, targetInfo, cameraTargets[2]);
    }

    public void MoveToIntake()
    {
        Vector3 target = new Vector3(-0.81f, 0.96f, -3.69f);
        MoveCamera(transform.localPosition, target, targetInfo, cameraTargets[3]);
    }

    public void MoveToEngine()
    {
        Vector3 target = new Vector3(2.22f, 1.69f, 3.12f);
        MoveCamera(transform.localPosition, target, targetInfo, cameraTargets[1]);
    }

    private void MoveToNitro()
    {
        Vector3 target = new Vector3(1.397168f, 0.9660243f, -3.741076f);
        MoveCamera(transform.localPosition, target, targetInfo, cameraTargets[4]);
    }

    private void MoveToGearBox()
    {
        Vector3 target = new Vector3(-1.4f, 1.31f, 3.75232f);
        MoveCamera(transform.localPosition, target, targetInfo, cameraTargets[5]);
    }
}
