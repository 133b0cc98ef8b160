/*
 * Pans and pinch-zooms a world map sprite from touch input and keeps it within clamped bounds.
 * Touch callbacks registered in Awake drive one-finger dragging through Drag and record each
 * move's movement. On release, that movement seeds an inertial slide that Update advances every
 * frame through Slide, and ReboundInit restarts the motion when an edge is hit. Update also
 * watches the touch count: two or more fingers switch to pinch mode (ScalingInit once, then
 * Scaling and ScalingMove), and a finger left over after a pinch cannot drag until every finger
 * lifts.
 */
using System;
using UnityEngine;

public class WorldMapTouch : BaseMonoBehaviour
{
    /// <summary>
    /// Screen position where the drag first hit an edge; the map stays pinned on that axis until
    /// the finger comes back past this point.
    /// </summary>
    private float downPositionX;
    private float downPositionY;

    /// <summary>
    /// Scales slide deceleration; SlideInit divides it by the current zoom, so a larger value ends
    /// a slide sooner.
    /// </summary>
    public float boundaryWidth;

    /// <summary>
    /// Cap on release speed, in units per second, applied by SlideInit.
    /// </summary>
    public float maxVelocity;

    /// <summary>
    /// Starting velocity per axis of the current slide or rebound, after capping.
    /// </summary>
    private float direction_x;

    private float direction_y;
    private float downTime;

    /// <summary>
    /// Slide writes the velocity reached at the current moment here, and ReboundInit starts a
    /// rebound from it.
    /// </summary>
    private float x_velocity_initial;
    private float y_velocity_initial;

    /// <summary>
    /// Deceleration per axis, the starting velocity divided by the duration, so both axes reach
    /// zero together.
    /// </summary>
    private float x_velocity_current;
    private float y_velocity_current;

    private float currentSpeed;

    /// <summary>
    /// Length in seconds of the current slide or rebound; Slide stops once the elapsed time passes
    /// it.
    /// </summary>
    private float deceletateDuration;

    private bool hasSlide = false;

    /// <summary>
    /// Set by Slide each frame; each is false when this frame's step would carry the map past that
    /// edge.
    /// </summary>
    private bool hasMoveXNeg;
    private bool hasMoveXPos;
    private bool hasMoveYPos;
    private bool hasMoveYNeg;

    private float changeInX;

    /// <summary>
    /// Distance covered since the slide began; lastX/lastY keep the previous frame's value, so
    /// deltaX/deltaY are the per-frame step.
    /// </summary>
    private float forecastedX;
    private float forecastedY;

    private float deltaX;
    private float deltaY;

    private float lastX;
    private float lastY;

    private float firstTouchX;
    private float firstTouchY;

    private float secondTouchX;
    private float secondTouchY;

    /// <summary>
    /// Positions from the previous two move events; deltaPosition is their difference and becomes
    /// the release velocity in SlideInit.
    /// </summary>
    private Vector2 lastPosition;
    private Vector2 currentPosition;
    private Vector2 deltaPosition;

    private float slideScale;
    /// <summary>
    /// Rebound counterparts of boundaryWidth and maxVelocity, used by ReboundInit.
    /// </summary>
    public float reboundBoundaryWidth;
    public float reboundMaxVelocity;
    private bool hasReboundX;
    private bool hasReboundY;
    private float reboundScale;
    /// <summary>
    /// Zoom limits; Awake overwrites both whatever the inspector holds.
    /// </summary>
    public float minRate;
    public float maxRateBoundary;
    /// <summary>
    /// Scale when the pinch started or was last re-based; Scaling multiplies it by the
    /// finger-spread ratio.
    /// </summary>
    private float currentRate = 1f;

    /// <summary>
    /// Set when a pinch drops to one finger; blocks drag and slide setup until all fingers are up.
    /// </summary>
    private bool isTwoTouchesPreviously = false;

    private bool hasRunScalingInit = false;

    private float xDistance;
    private float yDistance;

    private float currentDistance;
    private float rate;

    /// <summary>
    /// Pinch midpoint in screen space, and the same point in the map's unscaled local frame, both
    /// captured by ScalingInit.
    /// </summary>
    private float anchorScreenX;
    private float anchorScreenY;

    private float anchorLocalX;
    private float anchorLocalY;

    private float actualAnchorX;
    private float actualAnchorY;

	/// <summary>
	/// Negative edge margins, refitted in Awake. The allowed x range is from -horizontalBoundary -
	/// width/2 to width/2 + horizontalBoundary; with -427 and a world width of 2000 that is -573 to
	/// 573.
	/// </summary>
	private float horizontalBoundary = -427;

    private float verticalBoundary = -240;

    void Awake()
    {
        // The margins go through Camera2D.FitPosition before any clamp uses them.
        var pos = new Vector3(this.horizontalBoundary, this.verticalBoundary, 0f);
        pos = Camera2D.Instance.FitPosition(pos);
        this.horizontalBoundary = pos.x;
        this.verticalBoundary = pos.y;

        // At minimum scale the sprite is as tall as the camera view plus 50. Orthographic size 320
        // and a sprite 1380 tall give 690/1380 = 0.5, and the maximum is three times that. The map
        // starts at the minimum.
        var scaleMin = ((Camera2D.Instance.camera.orthographicSize * 2 + 50) / this.sprite.rectangle.size.y);
        this.minRate = scaleMin;
        this.maxRateBoundary = scaleMin * 3;
        this.transform.localScale = new Vector3(scaleMin, scaleMin, 1);

        this.touchableObject.SetDownEvent(TouchDown);
        this.touchableObject.SetMoveEvent(TouchMove);
        this.touchableObject.SetUpEvent(TouchUp);
        LateUpdateMoveRange = rectangle.worldRect.width;
        LateUpdateMoveRangeY = rectangle.worldRect.height;
    }


    private bool _hasRunTouch;

    /// <summary>
    /// _hasRunTouch stays set until the finger moves far enough to count as a drag. Outside pinch
    /// mode, a press stops any slide or rebound and seeds both positions with the same point, so
    /// deltaPosition starts at zero.
    /// </summary>
    void TouchDown(TouchWrapper position){
        _hasRunTouch = true;
        WorldMapController.UnSelectEvent();

        if (!hasResume && !isTwoTouchesPreviously) {
            hasSlide = false;
            hasReboundX = false;
            hasReboundY = false;
            lastX = 0;
            lastY = 0;
            currentPosition = position.CurPosition;
            lastPosition = position.CurPosition;
            deltaPosition = lastPosition - currentPosition;
        }
    }

    void TouchMove(TouchWrapper movePosition)
    {
        // Raises delegateOnMoveStart once per press, when the finger first strays more than 5
        // units from its start on either axis.
        if (_hasRunTouch) {
            if (Mathf.Abs (movePosition.CurPosition.x - movePosition.StartPosition.x) > 5 || Mathf.Abs (movePosition.CurPosition.y - movePosition.StartPosition.y) > 5)
            {
                if (null != delegateOnMoveStart) {
                    delegateOnMoveStart (movePosition);
                }
                _hasRunTouch = false;
            }
        }

        // Dragging also waits for WorldMapController.ResumeFinish. Shifting the position pair
        // makes deltaPosition this event's movement, which TouchUp turns into slide velocity.
        if (!hasResume && !isTwoTouchesPreviously && WorldMapController.ResumeFinish) {
            Drag (movePosition);
            currentPosition = lastPosition;
            lastPosition = movePosition.CurPosition;
            deltaPosition = lastPosition - currentPosition;
        }
    }

    void TouchUp(TouchWrapper upPosition)
    {
        _hasRunTouch = false;
        // A release after a plain drag clears the edge pinning and launches a slide from the last
        // movement; a release during or after a pinch does neither.
        if (!hasResume && !isTwoTouchesPreviously) {
            DragInit();
            SlideInit (deltaPosition);
            hasSlide = true;
        }
    }

    private bool hasResume = false;

    private bool hasChangeWidthDirectionWhenTouchDown = true;

    private bool hasChangeWidthDirectionWhenMove = true;

    private bool hasChangeHeightDirectionWhenTouchDown = true;

    private bool hasChangeHeightDirectionWhenMove = true;

    /// <summary>
    /// Clears the edge pinning so the next drag starts unpinned and records a fresh pinning point.
    /// </summary>
    public void DragInit()
    {
        hasChangeWidthDirectionWhenTouchDown = true;
        hasChangeWidthDirectionWhenMove = true;

        hasChangeHeightDirectionWhenTouchDown = true;
        hasChangeHeightDirectionWhenMove = true;

        needRecordTouchDownX = true;
        needRecordTouchDownY = true;
    }

    /// <summary>
    /// Moves the map by the touch's frame delta on each axis unless that axis is pinned at an edge.
    /// Each axis has one flag per edge. Hitting the max x edge clears
    /// hasChangeWidthDirectionWhenTouchDown and records the finger's x. The map then holds still
    /// until the finger comes back to or left of that x, and deltas apply again. The other three
    /// edges work the same way, each with its own flag and direction.
    /// </summary>
    public void Drag(TouchWrapper newTouchPosition)
    {
        float newPositionX = 0;
        float newPositionY = 0;

        if (hasChangeWidthDirectionWhenTouchDown && hasChangeWidthDirectionWhenMove)
        {
            newPositionX = this.position2D.x + newTouchPosition.DeltaPosition.x;
        } 

        if (!hasChangeWidthDirectionWhenTouchDown && hasChangeWidthDirectionWhenMove)
        {
            if (newTouchPosition.CurPosition.x > downPositionX)
            {
                newPositionX = this.position2D.x;
            } else
            {
                newPositionX = this.position2D.x + newTouchPosition.DeltaPosition.x;
                hasChangeWidthDirectionWhenTouchDown = true;
                needRecordTouchDownX = true;
            }
        }
           
        if (hasChangeWidthDirectionWhenTouchDown && !hasChangeWidthDirectionWhenMove)
        {
            if (newTouchPosition.CurPosition.x < downPositionX)
            {
                newPositionX = this.position2D.x;
            } else
            {
                newPositionX = this.position2D.x + newTouchPosition.DeltaPosition.x;
                hasChangeWidthDirectionWhenMove = true;
                needRecordTouchDownX = true;
            }
        }

        if (hasChangeHeightDirectionWhenTouchDown && hasChangeHeightDirectionWhenMove)
        {
            newPositionY = this.position2D.y + newTouchPosition.DeltaPosition.y;
        }

		if (!hasChangeHeightDirectionWhenTouchDown && hasChangeHeightDirectionWhenMove)
        {
            if (newTouchPosition.CurPosition.y < downPositionY)
            {
				newPositionY = this.position2D.y;
            } else
            {
                newPositionY = this.position2D.y + newTouchPosition.DeltaPosition.y;
                hasChangeHeightDirectionWhenTouchDown = true;
                needRecordTouchDownY = true;
            }
        }

        if (hasChangeHeightDirectionWhenTouchDown && !hasChangeHeightDirectionWhenMove)
        {
            if (newTouchPosition.CurPosition.y > downPositionY)
            {
                newPositionY = this.position2D.y;
            } else
            {
                newPositionY = this.position2D.y + newTouchPosition.DeltaPosition.y;
                hasChangeHeightDirectionWhenMove = true;
                needRecordTouchDownY = true;
            }
        }

		// Clamp to the edges. needRecordTouchDownX/Y let only the first clamp since the last
		// resume or DragInit record the finger, so pushing further past the edge does not move the
		// release point.
		Rect rect = rectangle.worldRect;
		if (newPositionX > rect.width / 2 - - horizontalBoundary)
		{
			newPositionX = rect.width / 2 - - horizontalBoundary;
			hasChangeWidthDirectionWhenTouchDown = false;
			if (needRecordTouchDownX)
			{
				downPositionX = newTouchPosition.CurPosition.x;
				needRecordTouchDownX = false;
			}
		}

		if (newPositionX < - horizontalBoundary - rect.width / 2)
		{
			newPositionX = - horizontalBoundary - rect.width / 2;
			hasChangeWidthDirectionWhenMove = false;
			if (needRecordTouchDownX)
			{
				downPositionX = newTouchPosition.CurPosition.x;
				needRecordTouchDownX = false;
			}
		}

		if (newPositionY > rect.height / 2 - - verticalBoundary)
		{
			newPositionY = rect.height / 2 - - verticalBoundary;
			hasChangeHeightDirectionWhenMove = false;
			if (needRecordTouchDownY)
			{
				downPositionY = newTouchPosition.CurPosition.y;
				needRecordTouchDownY = false;
			}
		}

		if (newPositionY < - verticalBoundary - rect.height / 2)
		{
			newPositionY = - verticalBoundary - rect.height / 2;
			hasChangeHeightDirectionWhenTouchDown = false;
			if (needRecordTouchDownY)
			{
				downPositionY = newTouchPosition.CurPosition.y;
				needRecordTouchDownY = false;
			}
		}
		 
        this.position2D = new Vector2(newPositionX, newPositionY);
    }

    /// <summary>
    /// Turns the last movement into a velocity (movement / deltaTime) and caps its length at
    /// maxVelocity while keeping its direction. Example: 10 units in a 0.02 s frame gives 500,
    /// capped to 400 if maxVelocity is 400. With boundaryWidth 2000 at scale 1, the slide lasts
    /// 400/2000 = 0.2 s, with deceleration 2000.
    /// </summary>
    public void SlideInit(Vector2 _deltaPosition)
    {
        downTime = UnityEngine.Time.time;
        slideScale = this.transform.localScale.x;
        direction_x = _deltaPosition.x / UnityEngine.Time.deltaTime;
        direction_y = _deltaPosition.y / UnityEngine.Time.deltaTime;
        currentSpeed = Mathf.Sqrt(direction_x * direction_x + direction_y * direction_y);

        if (currentSpeed > maxVelocity)
        {
            direction_x = (maxVelocity * direction_x) / currentSpeed;
            direction_y = (maxVelocity * direction_y) / currentSpeed;
            currentSpeed = maxVelocity;
        }
        
        deceletateDuration = Mathf.Abs(currentSpeed / (boundaryWidth / slideScale));

		x_velocity_current = direction_x / deceletateDuration;
		y_velocity_current = direction_y / deceletateDuration;
    }

	/// <summary>
	/// Restarts motion from the velocity Slide last computed, reversed on each axis flagged for
	/// rebound and capped at reboundMaxVelocity, with a duration from reboundBoundaryWidth.
	/// Resetting downTime restarts the time base on both axes.
	/// </summary>
	public void ReboundInit()
	{
		downTime = UnityEngine.Time.time;
		reboundScale = this.transform.localScale.x;
		if (hasReboundX)
		{
			direction_x = -x_velocity_initial;
		} else
		{
			direction_x = x_velocity_initial;
		}
		if (hasReboundY)
		{
			direction_y = -y_velocity_initial;
		} else
		{
			direction_y = y_velocity_initial;
		}
		currentSpeed = Mathf.Sqrt(direction_x * direction_x + direction_y * direction_y);

		if (currentSpeed > reboundMaxVelocity)
		{
			direction_x = (reboundMaxVelocity * direction_x) / currentSpeed;
			direction_y = (reboundMaxVelocity * direction_y) / currentSpeed;
			currentSpeed = reboundMaxVelocity;
		}

		deceletateDuration = Mathf.Abs(currentSpeed / (reboundBoundaryWidth / reboundScale));

		x_velocity_current = direction_x / deceletateDuration;
		y_velocity_current = direction_y / deceletateDuration;
	}

    /// <summary>
    /// Elapsed time t since downTime gives v = v0 - a·t and distance s = (v0² - v²)/(2a); v0 400, a
    /// 2000 and t 0.1 give v = 200 and s = 30. The change in s since the last frame is the step,
    /// and MoveTowards limits each frame's move to |v|·deltaTime.
    /// </summary>
    public void Slide()
    {
        float tempX = 0;
        float tempY = 0;
        changeInX = UnityEngine.Time.time - downTime;
		x_velocity_initial = direction_x - x_velocity_current * changeInX;
		forecastedX = (direction_x * direction_x - x_velocity_initial * x_velocity_initial) / (2 * x_velocity_current);
		y_velocity_initial = direction_y - y_velocity_current * changeInX;
		forecastedY = (direction_y * direction_y - y_velocity_initial * y_velocity_initial) / (2 * y_velocity_current);
        deltaX = forecastedX - lastX;
        deltaY = forecastedY - lastY;
        lastX = forecastedX;
        lastY = forecastedY;

        Rect rect = rectangle.worldRect;
		hasMoveXNeg = !(this.position2D.x + deltaX < - horizontalBoundary - rect.width / 2);
		hasMoveXPos = !(this.position2D.x + deltaX > rect.width / 2 - - horizontalBoundary);
		hasMoveYPos = !(this.position2D.y + deltaY > rect.height / 2 - - verticalBoundary);
		hasMoveYNeg = !(this.position2D.y + deltaY < - verticalBoundary - rect.height / 2);

		if (changeInX <= deceletateDuration)
        {
			if (hasMoveXNeg && hasMoveXPos)
            {
                tempX = position2D.x + deltaX;
				hasReboundX = false;
            } 
            
			// Crossing an edge: target the edge, reset lastX so the rebound's distance counts from
			// zero, and restart motion reversed on this axis.
			if (!hasMoveXNeg && hasMoveXPos)
            {
				tempX = - horizontalBoundary - rect.width / 2;
				hasReboundX = true;
                lastX = 0;
                ReboundInit();
            }

			if (hasMoveXNeg && !hasMoveXPos)
            {
				tempX = rect.width / 2 - - horizontalBoundary;
				hasReboundX = true;
                lastX = 0;
                ReboundInit();
            }

			if (hasMoveYPos && hasMoveYNeg)
			{
                tempY = position2D.y + deltaY;
				hasReboundY = false;
			}

			if (!hasMoveYPos && hasMoveYNeg)
			{
                tempY = rect.height / 2 - - verticalBoundary;
				hasReboundY = true;
                lastY = 0;
                ReboundInit();
			}

			if (hasMoveYPos && !hasMoveYNeg)
			{
				tempY = - verticalBoundary - rect.height / 2;
				hasReboundY = true;
                lastY = 0;
                ReboundInit();
			}
			
            position2D = new Vector2(Mathf.MoveTowards(this.position2D.x, tempX, Mathf.Abs(x_velocity_initial) * Time.deltaTime), Mathf.MoveTowards(this.position2D.y, tempY, Mathf.Abs(y_velocity_initial) * Time.deltaTime));
        } else
        {
            // Past the duration, the slide ends and its state is reset for the next release.
            hasSlide = false;
			hasReboundX = false;
			hasReboundY = false;
            lastX = 0;
            lastY = 0;
        }

    }

    /// <summary>
    /// Snapshots the pinch: finger spread per axis, the midpoint as zoom anchor, the current scale,
    /// and where the midpoint falls in the map's unscaled frame. Scaling calls this again at a zoom
    /// limit, so further pinching is measured from that limit.
    /// </summary>
    public void ScalingInit()
    {
        firstTouchX = Mathf.Abs(TouchWrapper.GetTouchPositionByIndex(1).x - TouchWrapper.GetTouchPositionByIndex(0).x);
        firstTouchY = Mathf.Abs(TouchWrapper.GetTouchPositionByIndex(1).y - TouchWrapper.GetTouchPositionByIndex(0).y);

		anchorScreenX = (TouchWrapper.GetTouchPositionByIndex (1).x + TouchWrapper.GetTouchPositionByIndex (0).x) / 2;
		anchorScreenY = (TouchWrapper.GetTouchPositionByIndex (1).y + TouchWrapper.GetTouchPositionByIndex (0).y) / 2;

		currentRate = this.transform.localScale.x;

		anchorLocalX = (anchorScreenX - this.position2D.x) / this.transform.localScale.x;
		anchorLocalY = (anchorScreenY - this.position2D.y) / this.transform.localScale.y;
    }

    /// <summary>
    /// Shifts the map so the anchored local point lands back under the pinch midpoint at the new
    /// scale, then clamps. Example: local x 100 at scale 2 and position 0 sits at 200; with the
    /// midpoint at 150 the map moves by -50.
    /// </summary>
    public void ScalingMove()
    {
        float tempPositionX = 0;
        float tempPositionY = 0;

        Rect rect = rectangle.worldRect;

		actualAnchorX = this.anchorLocalX * this.transform.localScale.x + this.position2D.x;
		actualAnchorY = this.anchorLocalY * this.transform.localScale.y + this.position2D.y;

		tempPositionX = this.position2D.x + (anchorScreenX - this.actualAnchorX);
		tempPositionY = this.position2D.y + (anchorScreenY - this.actualAnchorY);

		if (tempPositionX > rect.width / 2 - - horizontalBoundary)
		{
			tempPositionX = rect.width / 2 - - horizontalBoundary;
		}

		if (tempPositionX < - horizontalBoundary - rect.width / 2)
		{
			tempPositionX = - horizontalBoundary - rect.width / 2;
		}

		if (tempPositionY > rect.height / 2 - - verticalBoundary)
		{
			tempPositionY = rect.height / 2 - - verticalBoundary;
		}

		if (tempPositionY < - verticalBoundary - rect.height / 2)
		{
			tempPositionY = - verticalBoundary - rect.height / 2;
		}

		this.position2D = new Vector2(tempPositionX, tempPositionY);
    }

    /// <summary>
    /// Zoom ratio is the current spread over the starting spread, on whichever axis was wider at
    /// the start. A 200-unit start and 300 now give 1.5, so a pinch begun at scale 1.2 reaches 1.8
    /// before clamping to minRate..maxRateBoundary.
    /// </summary>
    public void Scaling()
    {
        secondTouchX = Mathf.Abs(TouchWrapper.GetTouchPositionByIndex(1).x - TouchWrapper.GetTouchPositionByIndex(0).x);
        secondTouchY = Mathf.Abs(TouchWrapper.GetTouchPositionByIndex(1).y - TouchWrapper.GetTouchPositionByIndex(0).y);

        if (firstTouchX > firstTouchY)
        {
            xDistance = firstTouchX;
            yDistance = secondTouchX;
            rate = yDistance / xDistance;
        } else
        {
            xDistance = firstTouchY;
            yDistance = secondTouchY;
            rate = yDistance / xDistance;
        }

        currentDistance = currentRate * rate;
        if (currentDistance < minRate)
        {
            currentDistance = minRate;
            ScalingInit();
        }
        if (currentDistance > maxRateBoundary)
        {
            currentDistance = maxRateBoundary;
            ScalingInit();
        }

        this.transform.localScale = new Vector3(currentDistance, currentDistance, 1);
        ScalingMove();
    }

	/// <summary>
	/// Two or more fingers enter pinch mode and snapshot it once. One finger right after a pinch
	/// sets isTwoTouchesPreviously, so it cannot drag. No fingers clears every pinch flag. Pinch
	/// mode scales only while WorldMapController.ScaleFinish is true; otherwise an active slide
	/// advances.
	/// </summary>
	void Update()
	{
		if (TouchWrapper.TouchCount >= 2)
		{
			hasResume = true;
			if (!hasRunScalingInit)
			{
                ScalingInit();
				hasRunScalingInit = true;
			}
		} else {
			if (TouchWrapper.TouchCount == 1) {
				if (hasResume) {
					hasResume = false;
					isTwoTouchesPreviously = true;
				}	
				hasRunScalingInit = false;
			} else {
				hasResume = false;
				isTwoTouchesPreviously = false;
				hasRunScalingInit = false;
			}
		}

		if (hasResume)
		{
			if (WorldMapController.ScaleFinish)
			{
                Scaling ();
			}
		} else if (hasSlide)
		{
			Slide ();
        }
	}
		
    private float LateUpdateMoveRange;
    private float LateUpdateMoveRangeY;

    private bool needRecordTouchDownX = true;

	private bool needRecordTouchDownY = true;


    /// <summary>
    /// Static, so each listener hears every map instance; raised at most once per press.
    /// </summary>
    public static event Action<TouchWrapper> delegateOnMoveStart;
}
