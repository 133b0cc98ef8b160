/*
 * Shows the items guide dialog, with a voice line, when the daily rank view switches to the Props
 * page and TutorialController.CheckPropTutorial passes.
 */
using UnityEngine;

public class TutorialRankRaceBinding : MonoBehaviour {
	void Awake () {
		DailyRankController.delegateOnPageChange += OnPageChange;
	}

	void OnDestroy () {
		DailyRankController.delegateOnPageChange -= OnPageChange;
	}

	void OnPageChange (DailyRankController.PageType prevType, DailyRankController.PageType currentType) {
		if (currentType == DailyRankController.PageType.Props) {
			if (TutorialController.CheckPropTutorial()) {
				ShowPropDialog();
				// Back navigation stays off until the dialog's OK marks the Prop tutorial done.
				BackController.isEnable = false;
			}
		}
	}

	private void ShowPropDialog () {
		TutorialGuideDialog dialog = TutorialController.LoadGuideDialog();
		dialog.Setup(new TutorialGuideDialogSetting {
			okAction = () => {
				TutorialController.MarkDone(TutorialController.TriggerTutorial.Prop);
				BackController.isEnable = true;
			},
			message = StringConfig.GetString("tutorialItems")
		});
		dialog.Show(true);
		AudioController.PlayNpc(18);
	}
}
