/*
 * A shift button: pressing shrinks its mesh, plays the shift sound and calls every handler added
 * through the event, and releasing restores full scale.
 */
using UnityEngine;
using System;

public class GearUpCTRL : BaseMonoBehaviour {
	
	Action onGearUp;
	public event Action delegateOnGearUp{
		add{
			onGearUp += value;
		}remove{
			onGearUp -= value;
		}
	}
	void Awake(){
		RectMesh rm = GetComponent<RectMesh>();
		touchableObject.SetDownEvent(()=>{
			rm.scale = new Vector2(0.9f,0.9f);
			GearUp();
		});
		touchableObject.SetUpEvent(()=>{
			rm.scale = new Vector2(1f,1f);
		});
	}
	
	public void GearUp(){
		AudioController.Play("shift");
		if(onGearUp != null)
			onGearUp();
	}
}
