/*
 * Shows a one-time tutorial dialog once an elimination match finishes loading, picking the
 * submitted-round or missed-round message from the tutorial checks. The handler is subscribed to
 * the match controller's static load-done event in Awake and removed in OnDestroy. While a dialog
 * is open the back control is disabled; its OK action unloads tutorial objects, marks that
 * tutorial done and re-enables back. Both dialogs add the same highlight box and arrow.
 */
using System;
using UnityEngine;

public class TutorialEliminationBinding : MonoBehaviour
{
	private void Awake()
	{
		EliminationMatchController.delegateOnLoadDone += new Action(OnLoadDone);
	}

	private void OnDestroy()
	{
		// Removing with a new delegate still works because delegate equality compares target and
		// method; without it the static event would keep calling into a destroyed component.
		EliminationMatchController.delegateOnLoadDone -= new Action(OnLoadDone);
	}

	private void OnLoadDone()
	{
		// The submitted case wins when both checks pass; when neither passes nothing is shown and
		// back stays enabled.
		if (TutorialController.CheckEliminationRaceSubmittedTutorial())
		{
			ShowSubmittedDialog();
			BackController.isEnable = false;
		}
		else if (TutorialController.CheckEliminationRaceMissedTutorial())
		{
			ShowMissedDialog();
			BackController.isEnable = false;
		}
	}

	private void ShowSubmittedDialog()
	{
		TutorialGuideDialog tutorialGuideDialog = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting setting = new TutorialGuideDialogSetting
		{
			okAction = delegate
			{
				TutorialController.UnloadAll();
				TutorialController.MarkDone(TutorialController.TriggerTutorial.EliminationRaceSubmitted);
				BackController.isEnable = true;
			},
			message = StringConfig.GetString("tutorialNextRound"),
			dialogScale = new Vector3(0.8f, 0.8f, 1f),
			maskAlpha = 0.39215687f,
			showTimeCount = true,
			countTimeFrom = EliminationMatchController.beginTime
		};
		tutorialGuideDialog.Setup(setting);
		tutorialGuideDialog.Show(showOkButton: true);
		ShowHighLightAndArrow();
	}

	private void ShowMissedDialog()
	{
		TutorialGuideDialog tutorialGuideDialog = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting setting = new TutorialGuideDialogSetting
		{
			okAction = delegate
			{
				TutorialController.UnloadAll();
				TutorialController.MarkDone(TutorialController.TriggerTutorial.EliminationRaceMissed);
				BackController.isEnable = true;
			},
			message = StringConfig.GetString("tutorialMissRound"),
			dialogScale = new Vector3(0.8f, 0.8f, 1f),
			maskAlpha = 0.39215687f
		};
		tutorialGuideDialog.Setup(setting);
		tutorialGuideDialog.Show(showOkButton: true);
		ShowHighLightAndArrow();
	}

	private void ShowHighLightAndArrow()
	{
		Camera2D instance = SingletonMonoBehaviour<Camera2D>.Instance;
		// Only the fitted y is used; x stays fixed at -312.5 for both highlight and arrow.
		Vector3 vector = instance.FitPosition(new Vector3(0f, -240f, 0f));
		float x = -312.5f;
		float y = vector.y;
		TutorialHighLight tutorialHighLight = TutorialController.LoadHighLight();
		TutorialHighLightSetting setting = new TutorialHighLightSetting
		{
			position = new Vector2(x, 47f + y),
			size = new Vector2(220f, 90f),
			intensity = 1f
		};
		tutorialHighLight.Setup(setting);
		// With fitted y = 0, the highlight centre sits at 47 and the 90-high box spans 2 to 92, so
		// the arrow at 170 sits above its top edge.
		tutorialHighLight.transform.localPosition = new Vector3(x, 47f + y, -180f);
		TutorialArrow tutorialArrow = TutorialController.LoadArrow();
		TutorialArrowSetting setting2 = new TutorialArrowSetting
		{
			arrowPos = new Vector2(x, 170f + y),
			arrowAngle = new Vector3(0f, 0f, 270f),
			StartPosition = new Vector3(0f, 0f, 0f),
			EndPosition = new Vector3(0f, -30f, 0f)
		};
		tutorialArrow.Setup(setting2);
		tutorialArrow.Show();
		tutorialArrow.transform.localPosition = new Vector3(x, 170f + y, -180f);
	}
}
