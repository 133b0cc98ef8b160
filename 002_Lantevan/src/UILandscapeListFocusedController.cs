/*
 * Scrolls a UILandscapeList by touch and settles with one item centered at local x 0. Touch move
 * drags the row and averages the x deltas into m_Speed; touch up either flings (Moving) or calls
 * Focused, which picks the item nearest 0, reports its index through delegateOnItemFocused and
 * starts a Rebound that slides the row until that item reaches 0. Update runs the Moving and
 * Rebound steps, and delegateOnMoveing fires on each drag event and each Moving or Rebound frame.
 */
using UnityEngine;

[RequireComponent(typeof(UILandscapeList), typeof(TouchableObject))]
public class UILandscapeListFocusedController : BaseMonoBehaviour {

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

	private float m_Speed;

	public event System.Action<int> delegateOnItemFocused;

	public event System.Action<TouchWrapper> delegateOnMoveStart;

	public event System.Action delegateOnMoveing;

	/// <summary>
	/// Speed floor in units per second: a fling slower than this is not kept, and a rebound is
	/// raised to at least this.
	/// </summary>
	private float m_MaxStopVelocity = 200f;

	public enum Status
	{
		Focused,
		Moving,
		Rebound,
		UnderControl,
	}
	private Status status = Status.Focused;

	private bool moving;
	private float reboundDistance;

	private void Awake(){
		InitDownEvent();
		InitMoveEvent();
		InitUpEvent();
	}

	private void InitDownEvent(){
		touchableObject.SetDownEvent(()=>{
			m_Speed = 0;
			status = Status.UnderControl;
			moving = false;
			return false;
		});
	}
	
	private void InitMoveEvent(){
		touchableObject.SetMoveEvent((TouchWrapper touch)=>{
			if(!moving)
			{
				Vector2 currentPosition = touch.CurPosition;
				if(Mathf.Abs(currentPosition.x - touch.StartPosition.x) > 5)
				{
					if (delegateOnMoveStart != null)
					{
						delegateOnMoveStart(touch);
					}
					moving = true;
				}
			}
			
			list.MoveChildren(touch.DeltaPosition.x);
			m_Speed = (m_Speed + touch.DeltaPosition.x)/ 2f;
			
			if (delegateOnMoveing != null)
			{
				delegateOnMoveing();
			}
		});
	}

	private void InitUpEvent(){
		touchableObject.SetUpEvent(()=>{
			// The averaged per-event delta becomes a per-second speed by scaling with 30.
			m_Speed *= 30;
			// headOffset > 0 means the first item is right of center and tailOffset < 0 that the
			// last item is left of it; both rebound instead of flinging.
			if(headOffset>0){
				m_Speed = - headOffset *10;
				Focused();
			}else if(tailOffset<0)
			{
				m_Speed = - tailOffset * 10;
				Focused();
			}else if(Mathf.Abs(m_Speed)<m_MaxStopVelocity){
				Focused();
			}else{
				status = Status.Moving;
			}
		});
	}

	private float headOffset
	{
		get
		{
			return container[0].transform.localPosition.x;
		}
	}

	private float tailOffset
	{
		get
		{
			return container[container.itemCount - 1].transform.localPosition.x;
		}
	}

	private void Focused()
	{
		int closetIndex = list.ClosestItemIndexToXInLocal(0);
		UIContainerItem closetItem = list.container[closetIndex];
		reboundDistance = 0 - closetItem.transform.localPosition.x;
		status = Status.Rebound;
		// Rebound speed is raised to at least the floor toward the target, e.g. reboundDistance 50
		// with speed 30 becomes 200, while a faster speed in that direction is kept.
		if(reboundDistance > 0 && m_Speed < m_MaxStopVelocity)
		{
			m_Speed = m_MaxStopVelocity;
		}else if(reboundDistance < 0 && m_Speed > -m_MaxStopVelocity){
			m_Speed = -m_MaxStopVelocity;
		}
		if(delegateOnItemFocused != null)
		{
			delegateOnItemFocused(closetIndex);
		}
	}

	public void LocateTo(int index)
	{
		if(index < 0)
		{
			index = 0;
		}
		// Moves instantly so item index sits at local x 0; a negative index is treated as 0, and
		// no event or status change follows.
		float curDeltaX = 0 - container[index].transform.localPosition.x;
		list.MoveChildren(curDeltaX);
	}

	private void OnReboundUpdate()
	{
		// Finishes when this frame's step would overshoot, seen as the remaining distance changing
		// sign, e.g. distance 10 with step 12 gives (10 - 12) * 10 < 0, so the row moves exactly
		// 10 and is Focused.
		if (((reboundDistance - (Time.deltaTime * m_Speed))* reboundDistance) < 0)
		{
			list.MoveChildren(reboundDistance);
			status = Status.Focused;
		}else{
			list.MoveChildren(Time.deltaTime * m_Speed);
			reboundDistance -= Time.deltaTime * m_Speed;
		}
		
		if (delegateOnMoveing != null)
		{
			delegateOnMoveing();
		}
	}

	private void OnMovingUpdate()
	{
		// Friction of 200 units per second squared opposes the motion; the fling hands over to
		// Focused once slower than the floor or when either end crosses center.
		float reDecSpeed = -200 * Mathf.Sign(m_Speed);
		list.MoveChildren(m_Speed * Time.deltaTime);
		m_Speed += reDecSpeed * Time.deltaTime;
		if((Mathf.Abs(m_Speed) < m_MaxStopVelocity) || container[0].transform.localPosition.x > 0 || 
		 container[container.itemCount - 1].transform.localPosition.x < 0){
			Focused();
		}
		
		if (delegateOnMoveing != null)
		{
			delegateOnMoveing();
		}
	}
	
	private void Update(){
		switch(status){
			case Status.Moving: OnMovingUpdate();break;
			case Status.Rebound: OnReboundUpdate();break;
		}
	}
}
