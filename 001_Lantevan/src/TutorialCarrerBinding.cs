/*
 * Runs the career-screen part of the tutorial, driven by TrainingController's load callback and
 * TutorialController.Step. On load it picks one branch: the tank-then-race tips for CarrerGo, the
 * upgrade guide for UpgradeEntry, or the career-end dialog when CheckCareerEndTutorial allows it.
 * Each branch disables back. Within this class, only the career-end OK action turns back on again.
 * The race tip's mask action and the upgrade dialog's OK both advance the step.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 新手教学 流程
/// 几个提示框绑定到生涯的逻辑虚
/// </summary>
public class TutorialCarrerBinding : MonoBehaviour {
	
	void Awake () {
		// A static delegate; the matching unsubscription is in OnDestroy.
		TrainingController.delegateOnLoadDone += OnLoadDone;
	}
	
	void OnDestroy(){
		TrainingController.delegateOnLoadDone -= OnLoadDone;
	}
	
	void OnLoadDone(){
		if(TutorialController.Step == TutorialController.TutorialStep.CarrerGo){
			StartCoroutine(RoutineShowOilTip());
			BackController.isEnable = false;
		}else if(TutorialController.Step == TutorialController.TutorialStep.UpgradeEntry){
			ShowNeedToUpgradeDialog();
			BackController.isEnable = false;
		}else if(TutorialController.CheckCareerEndTutorial()){
			ShowCareerEndDialog();
			BackController.isEnable = false;
		}
	}
	
	IEnumerator RoutineShowOilTip(){
		// Anchors the tank tip to the fitted top edge. The highlight and arrow y values are
		// offsets below v.y, 17 and 22.5.
		Vector3 v = Camera2D.Instance.FitPosition(new Vector3(0f, 240f, 0f));
		
		var mask = TutorialController.LoadMask();
		mask.MaskRectangle.meshWrapper.Color = new Color(0, 0, 0, 100f/255f);
		
		// Uses the LoadCommonDialog1 and LoadHighLight1 loaders, while ShowGoRaceTip uses
		// LoadCommonDialog and LoadHighLight. The arrow comes from LoadArrow in both and is set up
		// again for the race button.
		var commonDialog = TutorialController.LoadCommonDialog1();
		var commonDialogSetting = new TutorialCommonDialogSetting();
		commonDialogSetting.position = new Vector2(53,160);
		commonDialogSetting.bgPivot = new Vector2(-100,40.5f);
		commonDialogSetting.localAngleEuler = new Vector3(0,0,180f);
		commonDialogSetting.content = StringConfig.GetString("tutorialTank");
		commonDialogSetting.withCorner = true;
		commonDialogSetting.withShare = true;
		commonDialogSetting.isArrowLeft = true;
		commonDialogSetting.parentPosition = new Vector2(0,-237.5f);
		commonDialog.Setup(commonDialogSetting);
		commonDialog.Show();
		
		var highLight = TutorialController.LoadHighLight1();
		TutorialHighLightSetting tutorialHighLightSetting = new TutorialHighLightSetting();
		tutorialHighLightSetting.position = new Vector2(3f, v.y - 17f);
		tutorialHighLightSetting.size = new Vector2(120,20);
		tutorialHighLightSetting.intensity = 1f;//s
		highLight.Setup(tutorialHighLightSetting);
		
		var arrow = TutorialController.LoadArrow();
		TutorialArrowSetting arrowSetting = new TutorialArrowSetting();arrowSetting.arrowPos = new Vector2(-103f, v.y - 22.5f);
		arrowSetting.arrowAngle = new Vector3(0,0,0);
		arrowSetting.EndPosition = new Vector3(-30f,0,0);
		arrowSetting.StartPosition = new Vector3(0,0,0);
		
		arrow.Setup(arrowSetting);
		arrow.Show();
		
		// The race tip follows after 2 s. Nothing here hides the tank tip in between.
		yield return new WaitForSeconds(2);
		
		ShowGoRaceTip();
	}
	
	void ShowGoRaceTip(){
		Vector3 v = Camera2D.Instance.FitPosition(new Vector3(0f, -240f, 0f));
		
		
		var mask = TutorialController.LoadMask();
		// The rect runs from x 212.5 to 387.5 and is centred on y v.y+42 with height 42.5. This
		// matches the highlight centred at (300, v.y+42).
		mask.HighLightedRect = new Rect(212.5f, v.y + 42f - 42.5f/2f, 175, 42.5f);
		mask.MaskRectangle.meshWrapper.Color = new Color(0, 0, 0, 100f/255f);
		// The mask's okAction clears every tutorial object before advancing the step.
		mask.okAction = ()=>{
			TutorialController.UnloadAll();
			TutorialController.NextStep();
		};
		
		var commonDialog = TutorialController.LoadCommonDialog();
		var commonDialogSetting = new TutorialCommonDialogSetting();
		commonDialogSetting.position = new Vector2(296f,-120f);
		commonDialogSetting.bgPivot = new Vector2(-60,-40.5f);
		commonDialogSetting.localAngleEuler = new Vector3(0,0,0);
		commonDialogSetting.content = StringConfig.GetString("tutorialClickRace");
		commonDialogSetting.withCorner = false;
		commonDialogSetting.withShare = false;
		commonDialogSetting.isArrowLeft = true;
		commonDialogSetting.parentPosition = new Vector2(0,236.5f);
		commonDialog.Setup(commonDialogSetting);
		commonDialog.Show();
		
		var highLight = TutorialController.LoadHighLight();
		TutorialHighLightSetting tutorialHighLightSetting = new TutorialHighLightSetting();
		tutorialHighLightSetting.position = new Vector2(300f, v.y + 42f);
		tutorialHighLightSetting.size = new Vector2(224,53f);
		tutorialHighLightSetting.intensity = 1f;//s		
		highLight.Setup(tutorialHighLightSetting);
		
		var arrow = TutorialController.LoadArrow();
		// The arrow sits at x 155, left of the highlighted button, and bounces 30 to the left.
		TutorialArrowSetting arrowSetting = new TutorialArrowSetting();arrowSetting.arrowPos = new Vector2(155f, v.y + 40f);
		arrowSetting.arrowAngle = new Vector3(0,0,0);
		arrowSetting.EndPosition = new Vector3(-30f,0,0);
		arrowSetting.StartPosition = new Vector3(0,0,0);
		
		arrow.Setup(arrowSetting);
		arrow.Show();
	}
	
	void ShowNeedToUpgradeDialog(){
		var guideDialog = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting tutSetting = new TutorialGuideDialogSetting();
		// Advances the step and then switches to the garage entry page for the current car.
		tutSetting.okAction = ()=>{
			TutorialController.NextStep();
			
			GaragePageController.LoadSetting setting = new GaragePageController.LoadSetting();
			
			setting.nextPage = GaragePageController.PageType.Entry;
			setting.carProfile = UserProfile.CurrentCar;
			SceneController.ToScene(SceneController.Type.Garage, setting, false);
		};
		tutSetting.npcName = "BBD";
		tutSetting.titleTip = "UPGRADE";
		tutSetting.message = StringConfig.GetString("tutorialToUpgrade");
		guideDialog.Setup(tutSetting);
		guideDialog.Show(true);
		
		AudioController.PlayNpc(10);
	}
	
	void ShowCareerEndDialog(){
		var guideDialog = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting tutSetting = new TutorialGuideDialogSetting();
		// Marks the CareerEnd trigger done and clears the overlays. Unlike the step-based
		// branches, it sets no NPC name or title.
		tutSetting.okAction = ()=>{
			TutorialController.UnloadAll();
			TutorialController.MarkDone(TutorialController.TriggerTutorial.CareerEnd);
			BackController.isEnable = true;
		};
		tutSetting.message = StringConfig.GetString("TextCareer120");
		guideDialog.Setup(tutSetting);
		guideDialog.Show(true);
	}
}
