/*
 * Scrolls a UILandscapeList horizontally by touch with free momentum. Touch down stops any motion;
 * touch move shifts every item by the finger's x delta and keeps a running speed that averages in
 * each delta; touch up either springs the row back (BackMove) when it sits past an edge or does
 * not overflow, or lets it glide (AutoMove). Update runs only the BackMove and AutoMove steps,
 * each of which switches to Stop when an edge is reached.
 */
using UnityEngine;

[RequireComponent(typeof(UILandscapeList))]
public class UILandscapeListDefalutController : BaseMonoBehaviour {

	private float speed;

	private enum Status{
		Stop,
		UnderControl,
		AutoMove,
		BackMove,
	}
	private Status status = Status.Stop;

	private UILandscapeList m_List;

	public UILandscapeList list
	{
		get {
			if (m_List == null)
			{
				m_List = GetComponent<UILandscapeList>();
			}
			return m_List;
		}
	}

	public UIContainer container{
		get {
			return list.container;
		}
	}

	public event System.Action<TouchWrapper> delegateOnMoveStart;

	private void Awake(){
		InitDownEvent();
		InitMoveEvent();
		InitUpEvent();
	}

	private void InitDownEvent(){
		touchableObject.SetDownEvent(()=>{
			speed = 0;
			status = Status.Stop;
			return false;
		});
	}

	private bool blocked;
	public bool blockedBack{

		get {
			return blocked;
		}

		set {
			blocked = value;
		}
	}
	
	private void InitMoveEvent(){
		touchableObject.SetMoveEvent((TouchWrapper touch)=>{
			if(status == Status.Stop)
			{
				Vector2 currentPosition = touch.CurPosition;
				// A drag counts as started only after more than 5 units of horizontal travel from
				// the touch start.
				if(Mathf.Abs(currentPosition.x - touch.StartPosition.x) > 5)
				{
					status = Status.UnderControl;
					
					if (delegateOnMoveStart != null)
					{
						delegateOnMoveStart(touch);
					}
				}
			}
			// With blockedBack set, a move that would pass an edge moves the row exactly onto it
			// instead, e.g. leftOffset -3 with delta +10 moves by +3 so the first item meets the
			// left edge.
			if(blockedBack)
			{
				if(list.leftOffset + touch.DeltaPosition.x > 0){
					list.MoveChildren( - list.leftOffset);
					// Speed is a running average: each event halves the old value and adds half
					// the new amount.
					speed = (speed + (- list.leftOffset))/ 2f;
				}else if(list.rightOffset + touch.DeltaPosition.x < 0){
					if(list.overFlow)
					{
						list.MoveChildren( - list.rightOffset);
						speed = (speed + (- list.rightOffset))/ 2f;
					}
					else {
						list.MoveChildren(0);
						speed /= 2;
					}
				}else{
					list.MoveChildren(touch.DeltaPosition.x);
					speed = (speed + touch.DeltaPosition.x)/ 2f;
				}
			}else{
				list.MoveChildren(touch.DeltaPosition.x);
				speed = (speed + touch.DeltaPosition.x)/ 2f;
			}
		});
	}

	private void InitUpEvent(){
		touchableObject.SetUpEvent(()=>{
			float over = list.leftOffset;
			bool overFlow = list.overFlow;
			// A row that does not overflow, or whose first item is right of the left edge, is
			// pulled back at 5 times the offset, e.g. leftOffset 20 gives speed -100 per second.
			if(!overFlow || over > 0){
				speed = - over * 5;
				status = Status.BackMove;
				return;
			}else{
				if((over = list.rightOffset)<0){
					speed = - over*5;
					status = Status.BackMove;
				}else{
					// The averaged per-event delta is scaled by 40 into the per-second glide speed
					// used by OnAutoMove.
					speed = speed * 40;
					status = Status.AutoMove;
				}
			}
		});
	}

	private void OnBackMove()
	{
		list.MoveChildren(speed * Time.deltaTime);
		float over;
		// Moves first, then snaps exactly onto the edge once it is reached or crossed and stops; a
		// speed of exactly 0 stays in BackMove until the next touch.
		if(speed < 0)
		{
			if((over = list.leftOffset) <= 0 )
			{
				list.MoveChildren(-over);
				status = Status.Stop;
			}
		}else if(speed > 0){
			if((over = list.rightOffset) >= 0)
			{
				list.MoveChildren(-over);
				status = Status.Stop;
			}
			// Moving right can also bring the first item to the left edge, as for a row narrower
			// than the clip; either edge ends the spring.
			if((over = list.leftOffset) >= 0)
			{
				list.MoveChildren(-over);
				status = Status.Stop;
			}
		}
	}

	private void OnAutoMove()
	{
		// Deceleration is 300 units per second squared, clamped so speed never changes sign, e.g.
		// 600 reaches 0 after 2 seconds.
		float speedDec = Time.deltaTime * 300f;
		list.MoveChildren(speed * Time.deltaTime);
		if (speed > 0)
		{
			speed = (speed - speedDec) < 0 ? 0 : speed - speedDec;
		}
		else if(speed < 0){
			speed = (speed + speedDec) > 0 ? 0 : speed + speedDec;
		}
		if(container.itemCount > 0)
		{
			float leftOver = list.leftOffset;
			float rightOver = list.rightOffset;
			// Leaving the bounds during a glide snaps the row onto the edge at once and stops
			// instead of springing.
			if (leftOver >= 0 || !list.overFlow)
			{
				list.MoveChildren(- leftOver);
				status = Status.Stop;
			}
			else if(rightOver < 0)
			{
				list.MoveChildren(- rightOver);
				status = Status.Stop;
			}
		}
		if(speed == 0){
			status = Status.Stop;
			return;
		}
	}
	
	private void Update(){
		switch(status){
			case Status.AutoMove: OnAutoMove();break;
			case Status.BackMove: OnBackMove();break;
		}
	}
}
