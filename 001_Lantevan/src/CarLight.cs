/*
 * Keeps a light sprite facing the main camera and scales it by the angle between the camera
 * direction and the parent's forward axis.
 */
using UnityEngine;

public class CarLight : MonoBehaviour
{
    private Camera cam; //Cam
    private float currentAngle; //角度
    private float factor = 1.0f; //按角度缩放的系数
    private Vector3 originlScale = Vector3.zero;

    void Start()
    {
        cam = Camera.main;
        factor = 1;
        //轻光的源缩放
        originlScale = transform.localScale;
    }

    void Update()
    {
        //根据角度判断是否显示光
        CalculateScale();
        //自转与摄像机正对方向
        transform.LookAt(cam.transform, Vector3.up);
        //根据角度 最大倍率1.5倍 缩放完成
        transform.localScale = 1.5f * factor * originlScale;
    }

    /// <summary>
    /// 计算角度缩放比例
    /// </summary>
    void CalculateScale()
    {
        currentAngle = Vector3.Angle(cam.transform.position - transform.position, transform.parent.forward);
        if (currentAngle > 155)
        {
            factor = 0;
            return;
        }
        else
        {
            // Size falls linearly with the angle: 0 degrees gives 1.5 times the original scale, 60
            // gives 1.125, and past 155 the light shrinks to nothing.
            factor = (240 - currentAngle) / 240;
        }
    }
}
