/*
 * A nitro button that drains its sprite's horizontal UV width from 1 to 0 over the given time with
 * touch disabled, then hides or refills depending on the loop count.
 */
using UnityEngine;

public class NitroView : BaseMonoBehaviour {

	public TextureRegion ImageNitro;
	int loopCount;

	void Awake(){
		touchableObject.SetDownEvent(()=>{
			transform.localScale = new Vector3(1.2f,1.2f,1f);
		});
		touchableObject.SetUpEvent(()=>{
			transform.localScale = new Vector3(1f,1f,1f);
		});
	}
	public void StartUse(float time,int loopTime = 1){
		if(!base.gameObject.activeSelf)
			return;
		loopCount = loopTime;
		touchableObject.IsTouchEnable = false;
		iTween.ValueTo(gameObject, iTween.Hash("from", 1,"to",0,"time",time,"onupdate","OnNitroUseUpdate","oncomplete","OnNitroFinished"));
	}

	void OnNitroUseUpdate(float percent){
		sprite.meshWrapper.uv = new Rect(0,0,percent,1);
	}
	void OnNitroFinished(){
		// Zero hides the button; a positive count refills the bar and re-enables touch; a negative
		// count leaves it drained and untouchable.
		if(loopCount == 0){
			SetEnable(false);
		}else if(loopCount > 0){
			OnNitroUseUpdate(1);
			touchableObject.IsTouchEnable = true;
		}
	}
	public void SetEnable(bool value){
		gameObject.SetActive(value);
	}
}
