/*
 * Shortens this light streak along its local z as the main camera moves off the parent's forward
 * axis: full length when the camera is straight ahead, none at 135 degrees or more.
 */
using UnityEngine;

public class CarLightLine : MonoBehaviour
{
    void Update()
    {
        if (Camera.main == null) return;
        float angle = Vector3.Angle(Camera.main.transform.position - transform.position, transform.parent.forward);
        if (angle > 135)
        {
            transform.localScale = new Vector3(1, 1, 0);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1 - (angle) / 135);
        }
    }
}
