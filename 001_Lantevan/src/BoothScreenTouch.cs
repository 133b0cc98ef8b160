/*
 * Turns touch drags on the booth screen into two motions: a horizontal spin of the display board,
 * and an orbit of the main camera around a point 0.2 above the board. Both motions keep going
 * after release and slow down over time. Each touch handler does nothing while
 * BoothController.changingCar is false. A tap with no real movement shows the booth UI, while a
 * touch that begins with the UI visible hides it. A car change event resets all motion.
 */
using System;
using UnityEngine;

public class BoothScreenTouch : BaseMonoBehaviour
{
    public Transform displayBoard;
    private float rotateSpeed = 0.0f;
    private float targetSpeed = 0.0f;
    private Vector2 cameraVelocity;
    private bool isReleased = false;
    private bool hasMoved = false;

    private void Awake()
    {
        // Starting a touch clears the spin. If the UI was visible, hiding it marks the touch as
        // moved, so the release does not show the UI again.
        this.touchableObject.SetDownEvent((Action)(() =>
        {
            if (!BoothController.changingCar)
                return;
            this.rotateSpeed = 0.0f;
            this.targetSpeed = 0.0f;
            this.isReleased = false;
            this.hasMoved = false;
            if (BoothController.UIVisible)
            {
                BoothController.SetUIVisible(false);
                this.hasMoved = true;
            }
        }));
        this.touchableObject.SetMoveEvent((Action<TouchWrapper>)(touch =>
        {
            if (!BoothController.changingCar)
                return;
            // Movement beyond 10 units from the start point counts as a drag, not a tap.
            if (!this.hasMoved && (double)Vector2.Distance(touch.StartPosition, touch.CurPosition) > 10.0)
                this.hasMoved = true;
            // Target speed averages its old value with the new drag speed. For example, from 0, a
            // drag of dx = 5 over dt = 0.02 gives (0 - 250) / 2 = -125.
            this.targetSpeed = (this.targetSpeed - touch.DeltaPosition.x / Time.deltaTime) / 2f;
            this.cameraVelocity = new Vector2(touch.DeltaPosition.x / 2f, touch.DeltaPosition.y * 2f);
            // Only the upward camera speed is capped, at 100. Negative y is left as it is.
            if ((double)this.cameraVelocity.y <= 100.0)
                return;
            this.cameraVelocity.y = 100f;
        }));
        this.touchableObject.SetUpEvent((Action<TouchWrapper>)(touch =>
        {
            if (!BoothController.changingCar)
                return;
            // On release, the spin target is clamped to ±100 and the decay in Update begins.
            this.targetSpeed = this.LimitV(this.targetSpeed);
            this.isReleased = true;
            // A tap (no drag) with the UI hidden shows the UI.
            if (this.hasMoved || BoothController.UIVisible)
                return;
            BoothController.SetUIVisible(true);
        }));
        BoothController.delegateOnCarChanged += new Action<int>(this.OnCarChanged);
    }

    private void OnDestroy()
    {
        BoothController.delegateOnCarChanged -= new Action<int>(this.OnCarChanged);
    }

    private void OnCarChanged(int carId)
    {
        this.cameraVelocity = Vector2.zero;
        this.rotateSpeed = 0.0f;
        this.targetSpeed = 0.0f;
    }

    /// <summary>
    /// Moves the value toward zero by 1 per second and clamps at zero, so the sign never flips. For
    /// example, 0.5 with dt = 0.02 becomes 0.48.
    /// </summary>
    private void UpdateV(ref float value)
    {
        if ((double)value > 0.0)
        {
            value -= 1f * Time.deltaTime;
            if ((double)value >= 0.0)
                return;
            value = 0.0f;
        }
        else
        {
            if ((double)value >= 0.0)
                return;
            value += 1f * Time.deltaTime;
            if ((double)value <= 0.0)
                return;
            value = 0.0f;
        }
    }

    /// <summary>
    /// Keeps the dot product of the camera's forward vector with world up between cos(1.9634955)
    /// and cos(π/2) = 0. While it is out of range, the camera is stepped with the current vertical
    /// speed. Once corrected, that speed is reversed and halved, for example 40 becomes -20.
    /// </summary>
    private void LimitInY(Vector3 axis)
    {
        bool flag = false;
        float num = Vector3.Dot(Camera.main.transform.forward, Vector3.up);
        while ((double)num > (double)Mathf.Cos(Mathf.PI / 2f))
        {
            Camera.main.transform.RotateAround(this.displayBoard.position + new Vector3(0.0f, 0.2f, 0.0f), axis, -this.cameraVelocity.y * 2f * Time.deltaTime);
            num = Vector3.Dot(Camera.main.transform.forward, Vector3.up);
            flag = true;
        }
        while ((double)num < (double)Mathf.Cos(1.9634955f))
        {
            Camera.main.transform.RotateAround(this.displayBoard.position + new Vector3(0.0f, 0.2f, 0.0f), axis, -this.cameraVelocity.y * 2f * Time.deltaTime);
            num = Vector3.Dot(Camera.main.transform.forward, Vector3.up);
            flag = true;
        }
        if (!flag)
            return;
        this.cameraVelocity.y = (float)(-(double)this.cameraVelocity.y / 2.0);
    }

    /// <summary>
    /// Keeps the dot product of forward with world right between cos(2.094395) and cos(1.047198).
    /// While it is out of range, the camera is stepped 10 degrees per second around world up. After
    /// a correction, the horizontal speed is reversed and halved.
    /// </summary>
    private void LimitInX()
    {
        bool flag = false;
        float dot = Vector3.Dot(Camera.main.transform.forward, Vector3.right);
        while ((double)dot < (double)Mathf.Cos(2.094395f))
        {
            Camera.main.transform.RotateAround(this.displayBoard.position + new Vector3(0.0f, 0.2f, 0.0f), Vector3.up, -10f * Time.deltaTime);
            dot = Vector3.Dot(Camera.main.transform.forward, Vector3.right);
            flag = true;
        }
        while ((double)dot > (double)Mathf.Cos(1.047198f))
        {
            Camera.main.transform.RotateAround(this.displayBoard.position + new Vector3(0.0f, 0.2f, 0.0f), Vector3.up, 10f * Time.deltaTime);
            dot = Vector3.Dot(Camera.main.transform.forward, Vector3.right);
            flag = true;
        }
        if (!flag)
            return;
        this.cameraVelocity.x = (float)(-(double)this.cameraVelocity.x / 2.0);
    }

    private void Update()
    {
        if (this.cameraVelocity != Vector2.zero)
        {
            this.UpdateV(ref this.cameraVelocity.x);
            this.UpdateV(ref this.cameraVelocity.y);
            // The pitch axis is horizontal and perpendicular to the view, so vertical motion tilts
            // the camera over the board.
            Vector3 normalized = Vector3.Cross(Camera.main.transform.forward, Vector3.up);
            Camera.main.transform.RotateAround(this.displayBoard.position + new Vector3(0.0f, 0.2f, 0.0f), normalized, this.cameraVelocity.y * Time.deltaTime);
            this.LimitInY(normalized);
            Camera.main.transform.RotateAround(this.displayBoard.position + new Vector3(0.0f, 0.2f, 0.0f), Vector3.up, this.cameraVelocity.x * Time.deltaTime);
            this.LimitInX();
        }
        if (0.0 == (double)this.rotateSpeed && 0.0 == (double)this.targetSpeed)
            return;
        if (this.isReleased)
        {
            // Once the whole-number part of the target reaches zero, the release ends and the
            // target is cleared.
            if ((int)this.targetSpeed == 0)
            {
                this.isReleased = false;
                this.targetSpeed = 0.0f;
                return;
            }
            // Num is the sign of the target's whole-number part. The target then moves toward zero
            // by 20 per second. For example, 50 with dt = 0.05 becomes 49.
            int num = (int)this.targetSpeed / Mathf.Abs((int)this.targetSpeed);
            this.targetSpeed -= num * 20 * Time.deltaTime;
            // If this step carries the target past zero, the release decay stops and the small
            // overshoot is kept.
            if ((double)this.targetSpeed * num < 0.0)
            {
                this.isReleased = false;
                return;
            }
        }
        // Rotation speed eases toward one eighth of the target. The board then turns about the y
        // axis by rotateSpeed / 30 degrees per second.
        this.rotateSpeed = iTween.FloatUpdate(this.rotateSpeed, this.targetSpeed / 8f, 5f);
        this.displayBoard.RotateAround(new Vector3(0.0f, 1f, 0.0f), this.rotateSpeed / 30f * Time.deltaTime);
    }

    /// <summary>
    /// Clamps the value to the range -100 to 100.
    /// </summary>
    private float LimitV(float value)
    {
        if ((double)value > 100.0)
            value = 100f;
        else if ((double)value < -100.0)
            value = -100f;
        return value;
    }
}
