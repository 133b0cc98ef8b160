/*
 * Drives the booth part of the tutorial through static callbacks from BoothController and
 * DeliverController. It shows a guide dialog, masks, highlights, arrows and tips according to
 * TutorialController.Step. OnLoadDone opens the flow and locks the booth UI during the entry, buy
 * and deliver steps. Accepting the buy dialog advances the step and shows the choose-car mask and
 * tip. Changing the car clears them, and ordering a car advances again. The deliver tip appears
 * once tab 0 finishes its animation. A completed delivery equips the car and moves to the garage.
 */
using UnityEngine;

/// <summary>
/// 新手教学 流程
/// 几个提示框绑定到车行的逻辑虚
/// </summary>

public class TutorialBoothBinding : MonoBehaviour {
	
	void Awake () {
		// These are static delegates, so every subscription here is removed in OnDestroy.
		DeliverController.delegateOnDeliverDone += OnDeliverDone;
		
		BoothController.delegateOnLoadDone += OnLoadDone;
		BoothController.delegateOnCarChanged += OnCarChanged;
		BoothController.delegateOnCarOrdered += OnCarOrdered;
		BoothController.delegateOnUIVisible += OnUIVisiable;
		BoothController.delegateOnTutorialCommonDialogVisible += OnTutorialCommonDialogVisible;
		BoothController.delegateOnAniDoneForTutorial += OnAniDoneForTutorial;
	}
	
	void OnDestroy(){
		DeliverController.delegateOnDeliverDone -= OnDeliverDone;
		BoothController.delegateOnLoadDone -= OnLoadDone;
		BoothController.delegateOnCarChanged -= OnCarChanged;
		BoothController.delegateOnCarOrdered -= OnCarOrdered;
		BoothController.delegateOnUIVisible -= OnUIVisiable;
		BoothController.delegateOnTutorialCommonDialogVisible -= OnTutorialCommonDialogVisible;
		BoothController.delegateOnAniDoneForTutorial -= OnAniDoneForTutorial;
	}
	
	/// <summary>
	/// Runs on every booth load. The step decides which tutorial overlay, if any, is rebuilt, so a
	/// reload during the deliver step brings back the plain mask.
	/// </summary>
	void OnLoadDone(){
		if(TutorialController.Step == TutorialController.TutorialStep.BoothEntry){
			ShowBuyCarDialog();
		}else if(TutorialController.Step == TutorialController.TutorialStep.BoothDeliverCar){
			ShowMask();
		}
		
		//Hide
		if(TutorialController.Step == TutorialController.TutorialStep.BoothEntry || 
			TutorialController.Step == TutorialController.TutorialStep.BoothBuyCar || 
			TutorialController.Step == TutorialController.TutorialStep.BoothDeliverCar) {
			BoothBottomList boothBottomList = GetComponentInChildren<BoothBottomList>();
			// Starts at 1, so only tab 0 stays touchable; all other tabs are disabled.
			for(int i=1; i<boothBottomList.tabCount; ++i){
				boothBottomList.GetTab(i).touchesEnabled = false;
			}
			TopBar topBar = GetComponentInChildren<TopBar>();
			topBar.isTouchable = false;
			topBar.isNotAllowJTChange = true;
			BoothController.isSwipeNotAllowed = true;
			BackController.isEnable = false;
		}
		
		// The dealer-shop flag is cleared before the dialog is shown, so this dialog appears on
		// only one load after the tutorial has ended.
		if(TutorialController.Step == TutorialController.TutorialStep.End && TutorialController.isDealerShopTutorialShowing){
			TutorialController.isDealerShopTutorialShowing = false;
			ShowBuyNewTierDialog();
			BackController.isEnable = false;
		}
	}
	
	void ShowBuyCarDialog(){
		var guideDialog = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting tutSetting = new TutorialGuideDialogSetting();
		// OK advances the step before the mask is shown, so OnCarChanged and OnCarOrdered, which
		// check BoothBuyCar, react once the player is choosing.
		tutSetting.okAction = ()=>{
			TutorialController.NextStep();
			ShowBuyCarMask();
		};
		tutSetting.npcName = "BBD";
		tutSetting.titleTip = "BUY A CAR";
		tutSetting.message = StringConfig.GetString("tutorialChooseCar");
		guideDialog.Setup(tutSetting);
		guideDialog.Show(true);
		
		AudioController.PlayNpc(4);
	}
	
	void ShowBuyCarMask(){
		var mask = TutorialController.LoadMask();
		// Alpha 200/255 is about 0.78, darker than the 100/255 used by the other booth masks.
		mask.MaskRectangle.meshWrapper.Color = new Color(0, 0, 0, 200f/255f);
		
		Vector3 v = Camera2D.Instance.FitPosition(new Vector3(0, -240f, -150f));
		// Offsets the fitted bottom by 581. For example, if FitPosition leaves y at -240, the mask
		// ends at y 341.
		v.y += 240f+341f;
		mask.transform.localPosition = v;
		
		ShowChooseCarTip();
	}
	
	void ShowChooseCarTip(){
		var commonDialog = TutorialController.LoadCommonDialog();
		var commonDialogSetting = new TutorialCommonDialogSetting();
		commonDialogSetting.position = new Vector2(0,-110);
		commonDialogSetting.bgPivot = new Vector2(-105,-40.5f);
		commonDialogSetting.localAngleEuler = new Vector3(0,0,0);
		commonDialogSetting.content = StringConfig.GetString("tutorialChooseCar1");
		commonDialogSetting.withCorner = true;
		commonDialogSetting.withShare = false;
		commonDialogSetting.isArrowLeft = true;
		commonDialogSetting.parentPosition = new Vector2(0,242);
		commonDialog.Setup(commonDialogSetting);
		commonDialog.Show();
		
		Vector3 v = Camera2D.Instance.FitPosition(new Vector3(0, -240f, 0f));
		var arrow = TutorialController.LoadArrow();
		// The arrow sits 122 above the fitted screen bottom at x -185. It is rotated 270° and
		// bounces 30 in y between its start and end offsets.
		TutorialArrowSetting arrowSetting = new TutorialArrowSetting();arrowSetting.arrowPos = new Vector2(-185,v.y+122f);
		arrowSetting.arrowAngle = new Vector3(0,0,270);
		arrowSetting.EndPosition = new Vector3(0,30f,0);
		arrowSetting.StartPosition = new Vector3(0,0,0);
		
		arrow.Setup(arrowSetting);
		
		arrow.Show();
	}
	
	/// <summary>
	/// Any car change during the buy step removes the choose-car guidance. The step does not
	/// advance until OnCarOrdered.
	/// </summary>
	void OnCarChanged(int carIdx){
		if(TutorialController.Step == TutorialController.TutorialStep.BoothBuyCar){
			HideCommonDialog();
			HideArrow();
			
			TutorialController.UnloadMask();
		}
	}
	
	/// <summary>
	/// Ordering advances the step and replaces the dark buy mask with the plain 100/255 mask that
	/// has no highlighted area.
	/// </summary>
	void OnCarOrdered(int carIdx){
		if(TutorialController.Step == TutorialController.TutorialStep.BoothBuyCar){
			TutorialController.NextStep();
			ShowMask();
		}
	}
	
	void ShowDeliverCarTip(){
		var commonDialog = TutorialController.LoadCommonDialog();
		var commonDialogSetting = new TutorialCommonDialogSetting();
		commonDialogSetting.position = new Vector2(100,-60);
		commonDialogSetting.bgPivot = new Vector2(0,0f);
		commonDialogSetting.localAngleEuler = new Vector3(0,0,90f);
		commonDialogSetting.content = StringConfig.GetString("tutorialDeliverCar");
		commonDialogSetting.withCorner = false;
		commonDialogSetting.withShare = true;
		commonDialog.Setup(commonDialogSetting);
		commonDialog.Show();
		
		var mask = TutorialController.LoadMask();
		// The y value works out to -101 (-161 + 60), and the rect is 167 by 55.
		mask.HighLightedRect = new Rect(241.5f, -161f+60f, 167, 55);
		mask.MaskRectangle.meshWrapper.Color = new Color(0, 0, 0, 100f/255f);
		
		var highLight = TutorialController.LoadHighLight();
		TutorialHighLightSetting tutorialHighLightSetting = new TutorialHighLightSetting();
		tutorialHighLightSetting.position = new Vector2(325f, -27f);
		tutorialHighLightSetting.size = new Vector2(169f, 160);
		// Like the arrow and dialog, the highlight is configured here, and
		// OnTutorialCommonDialogVisible shows or hides all four together.
		tutorialHighLightSetting.intensity = 1f;//s
		highLight.Setup(tutorialHighLightSetting);
		
		var arrow = TutorialController.LoadArrow();
		TutorialArrowSetting arrowSetting = new TutorialArrowSetting();arrowSetting.arrowPos = new Vector2(323.5f, -135f);
		arrowSetting.arrowAngle = new Vector3(0,0,90);
		arrowSetting.EndPosition = new Vector3(0,-30f,0);
		arrowSetting.StartPosition = new Vector3(0,0,0);
		
		arrow.Setup(arrowSetting);
		
		arrow.Show();
	}
	
	void HideCommonDialog(){
		var commonDialog = TutorialController.LoadCommonDialog();
		commonDialog.Hide();
	}
	
	void HideArrow(){
		var arrow = TutorialController.LoadArrow();
		arrow.Hide();
	}
	
	/// <summary>
	/// Handled in any of the three booth steps, not only the deliver step. The garage load happens
	/// only inside the EquipCar callback, after the car has been equipped.
	/// </summary>
	void OnDeliverDone(DeliverController.Deliver d){
		var mycar = d;
		
		if(TutorialController.Step == TutorialController.TutorialStep.BoothDeliverCar ||
		  	TutorialController.Step == TutorialController.TutorialStep.BoothEntry ||
			TutorialController.Step == TutorialController.TutorialStep.BoothBuyCar){
		
			UserProfile.EquipCar(mycar.Profile,()=>{
				GarageController.MyCarProfile = mycar.Profile;
		
				TutorialController.UnloadGuideDialog();
				TutorialController.UnloadCommonDialog();
				TutorialController.UnloadMask();
				TutorialController.LoadToGarage();	
			});
			
			
		}
		
	}
	
	void OnUIVisiable(bool isUIVisible){
	}
	
	/// <summary>
	/// Only the deliver step responds. The dialog, mask, highlight and arrow are shown or hidden
	/// together, following BoothController's visibility signal.
	/// </summary>
	void OnTutorialCommonDialogVisible(bool isVisible){
		if(TutorialController.Step == TutorialController.TutorialStep.BoothDeliverCar){
			var commonDialog = TutorialController.LoadCommonDialog();
			var mask = TutorialController.LoadMask();
			var highLight = TutorialController.LoadHighLight();
			var arrow = TutorialController.LoadArrow();
			
			if(isVisible){
				commonDialog.Show();
				mask.Show();
				highLight.Show();
				arrow.Show();
			}else{
				commonDialog.Hide();
				mask.Hide();
				highLight.Hide();
				arrow.Hide();
			}
		}
	}
	
	void ShowBuyNewTierDialog(){
		var guideDialog = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting tutSetting = new TutorialGuideDialogSetting();
		// The only effect of accepting is to re-enable back, which OnLoadDone disabled before
		// showing this dialog.
		tutSetting.okAction = ()=>{
			BackController.isEnable = true;
			BackController.isEnable = true;
		};
		tutSetting.npcName = "BBD";
		tutSetting.titleTip = "BUY A CAR";
		tutSetting.message = StringConfig.GetString("tutorialChooseTopCar");
		guideDialog.Setup(tutSetting);
		guideDialog.Show(true);
		AudioController.PlayNpc(15);
	}
	
	void ShowMask(){
		var mask = TutorialController.LoadMask();
		mask.MaskRectangle.meshWrapper.Color = new Color(0, 0, 0, 100f/255f);
		mask.transform.localPosition = new Vector3(0, 0, -150f);
		
		// A zero-size rect leaves no highlighted opening in the mask.
		mask.HighLightedRect = new Rect(0, 0, 0,0);
	}
	
	/// <summary>
	/// Fires per tab; the deliver tip is built only when tab 0 finishes during the deliver step.
	/// </summary>
	void OnAniDoneForTutorial(int tabIdx){
		if(TutorialController.Step == TutorialController.TutorialStep.BoothDeliverCar && tabIdx == 0){
			ShowDeliverCarTip();
		}
	}
}
