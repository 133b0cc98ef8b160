/*
 * Shows a modal start-of-tutorial dialog that fades in, then loops a short boot animation until
 * the player presses OK. Show resets the visuals and fades the shared alpha from 0 to 1. The
 * fade's oncomplete starts AniBoot, which runs a coroutine revealing the signs and then
 * ShowPerformance. The performance bar's final tween calls AniBoot again, so the sequence repeats
 * until Hide stops the coroutine. The OK button fades in once during the first pass. Pressing it
 * runs the callback given to Setup and then hides the dialog.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 开机动画提示
/// </summary>

public class TutorialBootDialog : MonoBehaviour {
	
	/// <summary>
	/// Parent object whose tweens Show and Hide stop with iTween.Stop.
	/// </summary>
	[SerializeField]
	GameObject
		animationBoot;
	[SerializeField]
	Sprite
		animationBootBarBack;
	[SerializeField]
	RGBARectangle
		rRectBack;
	[SerializeField]
	CommonButton
		okbtn;
	[SerializeField]
	NativeTextSprite
		labelOK;
	
	/// <summary>
	/// Performance bar and its cursor: the bar's scale and the cursor's position and alpha are
	/// tweened in ShowPerformance.
	/// </summary>
	[SerializeField]
	Sprite
		animationPerformice,
		animationPerformiceBar,
		animationPerformiceCursor;
	/// <summary>
	/// Indexed 0 to 3 by RoutineAniBoot, so it must hold at least four entries or the coroutine
	/// throws.
	/// </summary>
	[SerializeField]
	Sprite[]
		animationSigns;
	[SerializeField]
	Sprite
		sale,
		garage;
	
	[SerializeField]
	NativeTextSprite
		labelTitle,labelTips;

	/// <summary>
	/// Starts the dialog inactive at z -180, so it stays hidden until Show is called. The title and
	/// tips text are filled in once here rather than on every Show.
	/// </summary>
	void Awake () {
		// Registers a press handler on the backdrop that always returns true.
		rRectBack.touchableObject.SetDownEvent(()=>{return true;});
		transform.localPosition = new Vector3(0,0,-180f);
		gameObject.SetActive(false);
		labelTitle.text = StringConfig.GetString("tutorialStartTipsTitle");
		// The tips string is laid out within a width of 225.
		labelTips.SetTextWithLimitWidth(StringConfig.GetString("tutorialStartTipsContent"),225f);
	}
	
	public void Setup(TutorialBootDialogSetting setting){
		SetOkEvent(setting.m_onTutorialAccept);
	}
	
	/// <summary>
	/// A null okEvent is allowed. The button then just hides the dialog.
	/// </summary>
	void SetOkEvent(System.Action okEvent){
		okbtn.touchableObject.SetClickEvent(()=>{
			if(okEvent != null) okEvent();
			Hide();
		});
	}
	
	/// <summary>
	/// Reads activeInHierarchy, so this is also true while a parent is inactive, even if the dialog
	/// itself is active.
	/// </summary>
	public bool isHide{get{return gameObject.activeInHierarchy == false;}}
	
	/// <summary>
	/// Fade driver for Show. The backdrop is scaled by 0.8, so at v = 1 it reaches 0.8 opacity
	/// while the other parts reach full opacity.
	/// </summary>
	void OnAlphaUpdate(float v){
		rRectBack.meshWrapper.alpha = v*0.8f;
		animationBootBarBack.meshWrapper.alpha = v;
		animationPerformiceBar.meshWrapper.alpha = v;
		garage.meshWrapper.alpha = v;
		labelTitle.textMesh.alpha = v;
		labelTips.textMesh.alpha = v;
	}
	
	/// <summary>
	/// Called at the start of every Show. It puts everything at alpha 0, hides the animated parts,
	/// and hides the OK button with touch off so that it fades in again.
	/// </summary>
	void Init(){
		OnAlphaUpdate(0);
		animationPerformice.gameObject.SetActive(false);
		animationPerformiceCursor.gameObject.SetActive(false);
		for(int i=0; i<animationSigns.Length; ++i){
			animationSigns[i].gameObject.SetActive(false);
		}
		// 0.85 is the resting scale; RoutineAniBoot shrinks the garage to 0.7 on each cycle.
		garage.transform.localScale = new Vector3(0.85f, 0.85f, 1f);
		sale.gameObject.SetActive(false);
		okbtn.gameObject.SetActive(false);
		okbtn.touchableObject.IsTouchEnable = false;
	}
	
	/// <summary>
	/// Like Init, but leaves the alpha values and the OK button alone. Each loop of the animation
	/// can then restart without hiding an OK button that is already visible.
	/// </summary>
	void Reset(){
		animationPerformice.gameObject.SetActive(false);
		animationPerformiceCursor.gameObject.SetActive(false);
		for(int i=0; i<animationSigns.Length; ++i){
			animationSigns[i].gameObject.SetActive(false);
		}
		garage.transform.localScale = new Vector3(0.85f, 0.85f, 1f);
		sale.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The fade ignores time scale, so it still plays while the game's time scale is 0.
	/// </summary>
	public void Show(){
		Init();
		
		gameObject.SetActive(true);
		
		iTween.Stop(animationBoot);
		iTween.ValueTo(gameObject, iTween.Hash("from",0, "to",1, "time",0.5f, 
		"onupdate","OnAlphaUpdate", 
		"oncomplete","OnShowComplete",
		"ignoretimescale",true));
	}
	
	void OnShowComplete(){
		AniBoot();
	}
	
	/// <summary>
	/// Entry point of each animation cycle: after the show fade, and again after every
	/// performance-bar collapse.
	/// </summary>
	void AniBoot(){
		Reset();
		StartCoroutine(RoutineAniBoot());
	}
	
	/// <summary>
	/// Timeline of one pass: at 0.25 s the garage shrinks and the sale sprite appears. The four
	/// signs follow 0.1 s apart, ending at 0.65 s, then the bar starts. The OK button is requested
	/// 1 s after that.
	/// </summary>
	IEnumerator RoutineAniBoot(){
		yield return new WaitForSeconds(0.25f);
		garage.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
		sale.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		animationSigns[0].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		animationSigns[1].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		animationSigns[2].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		animationSigns[3].gameObject.SetActive(true);
		
		// The bar's collapse finishes 1.5 s after this call and restarts AniBoot. That happens
		// after this coroutine has already ended at the 1 s ShowOKBtn step.
		ShowPerformance();
		
		yield return new WaitForSeconds(1);
		ShowOKBtn();
	}
	
	void ShowPerformance(){
		animationPerformice.gameObject.SetActive(true);
		animationPerformiceCursor.gameObject.SetActive(true);
		// The vertical scale starts at 0 and grows to 0.65 over 0.5 s. After a 1 s delay it
		// shrinks back to 0 over 0.5 s.
		animationPerformice.transform.localScale = new Vector3(0.65f, 0, 1);
		animationPerformiceCursor.meshWrapper.alpha = 0;
		animationPerformiceCursor.transform.localPosition = new Vector3(-28.5f, 99, -1);
		iTween.ScaleTo(animationPerformice.gameObject, iTween.Hash("scale",new Vector3(0.65f, 0.65f, 1), "time", 0.5f, "islocal", true, "easetype",iTween.EaseType.easeOutExpo));
		// Its oncomplete goes to this dialog's gameObject, not the bar, which is how
		// OnAniminationComplete closes the loop.
		iTween.ScaleTo(animationPerformice.gameObject, iTween.Hash("scale",new Vector3(0.65f, 0, 1),  "time",0.5f,"islocal", true, "delay",1f, "oncomplete", "OnAniminationComplete", "oncompletetarget", gameObject, "easetype",iTween.EaseType.easeOutExpo));
		
		// The cursor slides from x -28.5 to -95.5, then after the 1 s delay on to -162.5, keeping
		// y 99 and z -1.
		iTween.MoveTo(animationPerformiceCursor.gameObject, iTween.Hash("position",new Vector3(-95.5f, 99, -1), "time", 0.5f, "islocal", true, "easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(animationPerformiceCursor.gameObject, iTween.Hash("position",new Vector3(-162.5f, 99, -1), "time", 0.5f, "islocal", true, "easetype",iTween.EaseType.easeInOutBack, "delay",1f ));
		
		// Cursor alpha fades 0→1 with the bar's growth, then 1→0 in step with its collapse.
		iTween.ValueTo(gameObject, iTween.Hash("from",0, "to", 1, "time",0.5f, "easetype",iTween.EaseType.easeOutExpo, "onupdate","OnAniLabel"));
		iTween.ValueTo(gameObject, iTween.Hash("from",1, "to", 0, "time",0.5f, "easetype",iTween.EaseType.linear, "onupdate","OnAniLabel", "delay",1f));
	}
	
	void OnAniminationComplete(){
		AniBoot();
	}
	
	void OnAniLabel(float v){
		animationPerformiceCursor.meshWrapper.alpha = v;
	}
	
	void ShowOKBtn(){
		// Called on every loop pass; after the first pass the button is active, so the fade-in
		// runs only once per Show.
		if(okbtn.gameObject.activeSelf) return;
		
		okbtn.gameObject.SetActive(true);
		okbtn.sprite.meshWrapper.alpha = 0f;
		labelOK.textMesh.alpha = 0f;
		// Touch is enabled only in the oncomplete of this fade, so the button cannot be pressed
		// while it is still fading in.
		iTween.ValueTo(gameObject, iTween.Hash("from",0, "to", 1, "time",0.5f, "easetype",iTween.EaseType.easeOutExpo, "onupdate","OnAniOKBtn", "oncomplete","OnAniOKBtnComplete"));
	}
	
	void OnAniOKBtnComplete(){
		okbtn.touchableObject.IsTouchEnable = true;
	}
	
	void OnAniOKBtn(float v){
		okbtn.sprite.meshWrapper.alpha = v;
		labelOK.textMesh.alpha = v;
	}
	
	/// <summary>
	/// Stops the boot coroutine so that no further cycles, and no OK fade-in, are scheduled after
	/// hiding.
	/// </summary>
	public void Hide(){
		StopAllCoroutines();
		iTween.Stop(animationBoot);
		gameObject.SetActive(false);
	}
}
