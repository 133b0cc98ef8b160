/*
 * Blinking start-of-tutorial icon, placed by its setting at z -170. When an exit callback is given
 * it can be tapped to run that callback; otherwise touch is off. Show pulses its alpha 0↔1 in a
 * ping-pong loop until Hide stops the tween.
 */
using UnityEngine;
using System;

/// <summary>
/// 教学开始图标
/// </summary>
public class TutorialBootStrap : BaseMonoBehaviour {

	public void Setup(TutorialBootStrapSetting setting){
		transform.localPosition = new Vector3(setting.m_strapType.x,setting.m_strapType.y,-170);
		sprite.meshWrapper.alpha = 0;
		// Touch is enabled only when an exit callback exists, so the icon without one is
		// display-only.
		if(setting.m_onExitTutorial != null){
			touchableObject.IsTouchEnable = true;
			SetTouchEvent(setting.m_onExitTutorial);
		}else{
			touchableObject.IsTouchEnable = false;
		}
	}
	
	void SetTouchEvent(System.Action cEvent){
		var clickEvent = cEvent;
		touchableObject.SetDownEvent(()=>{return true;});
		touchableObject.SetClickEvent(()=>{
			if(clickEvent != null) clickEvent();
		});
	}
	
	public void Show(){
		sprite.meshWrapper.alpha = 0;
		gameObject.SetActive(true);
		
		// Stops any running pulse first, so calling Show twice does not stack two ping-pong
		// tweens.
		iTween.Stop(gameObject);
		// Each leg takes 0.5 s and ignores time scale, so one full blink lasts 1 s.
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to",1,
			"onupdate","OnAnimUpdate",
			"looptype",iTween.LoopType.pingPong,
			"islocal",true,
			"time",0.5f,
			"ignoretimescale",true
		));
	}
	
	void OnAnimUpdate(float v){
		sprite.meshWrapper.alpha = v;
	}
	
	public void Hide(){
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}
}
