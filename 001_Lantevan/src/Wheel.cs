/*
 * Turns the wheel about its x axis by speed divided by circumference, as turns × 360 degrees.
 */
using UnityEngine;

public class Wheel : MonoBehaviour
{
    private float _wheelRadius;

    public Wheel()
    {
    }

    public void Init(float radius)
    {
        this._wheelRadius = radius;
    }

    public void Rotate(float speed)
    {
        float num = speed / (this._wheelRadius * 2f * 3.1415927f);
        base.transform.Rotate(360f * num, 0f, 0f);
    }
}
