/*
 * Runs the in-race tutorial by handling events from RacingController and RacingUIController, with
 * each handler branching on TutorialController.Step. The Racing step pauses the race and walks the
 * player through welcome, launch, shift and nitro prompts. The CarrerRacing step only shows the
 * launch and gear-up overlays. Handlers are attached in Awake and detached in OnDestroy. Two
 * fields carry state between events: a count of shift prompts, which decides when the nitro tip
 * starts, and a top-gear flag, which suppresses the gear-up overlay.
 */
using UnityEngine;
using System.Collections;

public class TutorialRacingBinding : MonoBehaviour {
	
	/// <summary>
	/// Counts tip-light-4 prompts. The first prompt shows the full shift tips and later ones the
	/// shorter tip; a gear-up after the second prompt starts the nitro tip. It is only ever
	/// incremented, so it spans the component's lifetime.
	/// </summary>
	private int shiftUpSkipAniTimes = 0;

	/// <summary>
	/// Refreshed on every gear-up from the helper; once true, ShowTutorialGearUp returns without
	/// showing anything.
	/// </summary>
	private bool isMaxGear = false;

	private void Awake () {
		// Subscriptions are made before the End-step check, so handlers stay attached after the
		// tutorial is over; each handler filters on the step itself.
		RacingController.delegateOnLoadDone += OnLoadDone;
		RacingController.delegateOnStartActionDone += OnStartActionDone;
		RacingController.delegateOnReady += OnReady;
		RacingController.delegateOnSubmitResult += OnSubmitResult;
		RacingController.delegateOnProcessResult += OnProcessResult;

		RacingUIController.delegateOnTipLightUpdate += OnTipLightUpdate;
		RacingUIController.delegateOnGearUp += OnGearUp;
		RacingUIController.delegateOnBoot += OnBoot;
		RacingUIController.delegateOnNitroUsed += OnNitroUsed;

		// Once the tutorial has ended, the guide prefabs are not spawned.
		if (TutorialController.Step == TutorialController.TutorialStep.End) return;

		var you = Instantiate(Resources.Load("Tutorial/You")) as GameObject;
		var opponent = Instantiate(Resources.Load("Tutorial/Opponent")) as GameObject;

		you.transform.localPosition = new Vector3(1.96f, 0.1f, -1.83f);
		opponent.transform.localPosition = new Vector3(-0.83f, 0.1f, -1.67f);
	}

	private void OnDestroy () {
		RacingController.delegateOnLoadDone -= OnLoadDone;
		RacingController.delegateOnStartActionDone -= OnStartActionDone;
		RacingController.delegateOnReady -= OnReady;
		RacingController.delegateOnSubmitResult -= OnSubmitResult;
		RacingController.delegateOnProcessResult -= OnProcessResult;

		RacingUIController.delegateOnTipLightUpdate -= OnTipLightUpdate;
		RacingUIController.delegateOnGearUp -= OnGearUp;
		RacingUIController.delegateOnBoot -= OnBoot;
		RacingUIController.delegateOnNitroUsed -= OnNitroUsed;
	}

	private void OnLoadDone () {
		// Racing step: the UI is disabled and the race paused until the welcome dialog's OK
		// resumes it; back navigation is switched off for the tutorial.
		if (TutorialController.Step == TutorialController.TutorialStep.Racing) {
			RacingUIController.disableUI();
			ShowWelcomeDialog();
			RacingObserver.Instance.Pause();

			BackController.isEnable = false;
		}
		// The career step only plays a voice line and does not pause the race.
		if (TutorialController.Step == TutorialController.TutorialStep.CarrerRacing) {
			PlayComeOn();

			BackController.isEnable = false;
		}


	}

	private void OnStartActionDone () {
		// The UI stays disabled while the car tip shows; RoutineShowYourCarTip re-enables it after
		// the launch tip appears, so the player cannot launch before being told how.
		if (TutorialController.Step == TutorialController.TutorialStep.Racing) {
			RacingUIController.disableUI();
			StartCoroutine(RoutineShowYourCarTip());
		}
		else if (TutorialController.Step == TutorialController.TutorialStep.CarrerRacing) {
			// The career step skips the tips and shows just the launch overlay.
			ShowTutorialBootStrap();
		}
	}

	void ShowWelcomeDialog () {
		TutorialGuideDialog dialog = TutorialController.LoadGuideDialog();
		dialog.Setup(new TutorialGuideDialogSetting {
			okAction = () => {
				// Undoes the pause that OnLoadDone sets right after showing this dialog.
				RacingObserver.Instance.Resume();
			},
			npcName = "BBD",
			titleTip = "WELCOME",
			message = StringConfig.GetString("tutorialWelcome")
		});
		dialog.Show(true);

		AudioController.PlayNpc(1);
	}

	/// <summary>
	/// Points an arrow at the player's car, then after 2 seconds swaps to the launch tip, and after
	/// a further 0.5 seconds hands control back.
	/// </summary>
	IEnumerator RoutineShowYourCarTip () {
		TutorialCommonDialog dialog = TutorialController.LoadCommonDialog();
		dialog.Setup(new TutorialCommonDialogSetting {
			content = StringConfig.GetString("tutorialYourCar"),
			position = new Vector2(40, 90),
			bgPivot = new Vector2(-110, -40.5f),
			localAngleEuler = Vector3.zero,
			isGarrow = true,
			isShowDonkeyContent = false
		});
		dialog.Show();

		TutorialArrow arrow = TutorialController.LoadArrow();
		arrow.Setup(new TutorialArrowSetting {
			arrowPos = new Vector2(-130, 95),
			arrowAngle = new Vector3(0, 0, 270),
			StartPosition = new Vector3(0, 0, 0),
			EndPosition = new Vector3(0, -30, 0)
		});
		arrow.Show();

		yield return new WaitForSeconds(2);
		ShowBootTip();
		yield return new WaitForSeconds(0.5f);
		RacingUIController.enableUI();
	}

	private void ShowBootTip () {
		TutorialCommonDialog dialog = TutorialController.LoadCommonDialog();
		dialog.Setup(new TutorialCommonDialogSetting {
			position = new Vector2(170, -70),
			bgPivot = new Vector2(0, 0),
			localAngleEuler = new Vector3(0, 0, 90),
			content = StringConfig.GetString("tutorialBoot"),
			isGarrow = false,
			isShowDonkeyContent = true,
			isShowArrow = true,
			arrowOffset = new Vector2(0, 250)
		});
		dialog.Show();

		// The arrow hidden here is fetched through TutorialController.LoadArrow, the same call
		// that produced the car arrow in RoutineShowYourCarTip.
		ShowTutorialBootStrap();
		HideArrow();
	}

	private void OnReady () {
		// Both steps react the same way: the launch overlay is removed and the keep-in-green tip
		// is shown.
		if (TutorialController.Step == TutorialController.TutorialStep.Racing) {
			HideTutorialBootStrap();
			ShowKeepGreenTip();
		}
		if (TutorialController.Step == TutorialController.TutorialStep.CarrerRacing) {
			HideTutorialBootStrap();
			ShowKeepGreenTip();
		}
	}

	private void ShowKeepGreenTip () {
		TutorialCommonDialog dialog = TutorialController.LoadCommonDialog();
		dialog.Setup(new TutorialCommonDialogSetting {
			position = new Vector2(170, -110),
			bgPivot = new Vector2(-57, -40.5f),
			localAngleEuler = new Vector3(0, 0, 0),
			content = StringConfig.GetString("tutorialKeepGreen"),
			isGarrow = true,
			isShowDonkeyContent = false,
			isShowArrow = true,
			arrowOffset = new Vector2(0, 235)
		});
		dialog.Show();

		Vector3 donkeyPosition;
		// The arrow's y is offset from this camera-fitted anchor: an anchor y of -240 gives -240 +
		// 67.5 = -172.5.
		donkeyPosition = Camera2D.Instance.FitPosition(new Vector3(0, -240, 0));

		TutorialArrow arrow = TutorialController.LoadArrow();
		arrow.Setup(new TutorialArrowSetting {
			arrowPos = new Vector2(162.5f, donkeyPosition.y + 67.5f),
			arrowAngle = new Vector3(0, 0, 180),
			StartPosition = new Vector3(30, 0, 0),
			EndPosition = new Vector3(0, 0, 0)
		});
		arrow.Show();
	}

	/// <summary>
	/// The hide helpers fetch each overlay through the same TutorialController loader used to show
	/// it, and hide it rather than unload it.
	/// </summary>
	private void HideCommonDialog () {
		TutorialCommonDialog dialog = TutorialController.LoadCommonDialog();
		dialog.Hide();
	}

	private void HideArrow () {
		TutorialArrow arrow = TutorialController.LoadArrow();
		arrow.Hide();
	}

	private void OnBoot (SpeedHelper helper) {
		// In the Racing step the launch values are overridden: intake RPM is pinned to the shift
		// point and speed to the boot speed, so the start does not depend on the player's timing.
		if (TutorialController.Step == TutorialController.TutorialStep.Racing) {
			RacingUIController.disableUI();
			HideCommonDialog();
			HideArrow();

			helper.RpmIntake = helper._shiftPoint;
			helper._curSpeed = helper.StreetBootSpeed;
		}

		// The career step only clears the prompts and leaves the launch values as they were.
		if (TutorialController.Step == TutorialController.TutorialStep.CarrerRacing) {
			HideCommonDialog();
			HideArrow();
		}
	}

	private void ShowGearUpTip () {
		// Loaded through LoadCommonDialog1 rather than LoadCommonDialog, so it can be on screen
		// together with the ShowShiftUpTip1 dialog; OnGearUp unloads it separately.
		TutorialCommonDialog dialog = TutorialController.LoadCommonDialog1();
		dialog.Setup(new TutorialCommonDialogSetting {
			position = new Vector2(25.5f, -121),
			bgPivot = new Vector2(0, 0),
			localAngleEuler = new Vector3(0, 0, 0),
			content = StringConfig.GetString("tutorialShiftGreen"),
			isGarrow = false,
			isShowDonkeyContent = false,
			isShowArrow = true,
			arrowOffset = new Vector2(0, 238.5f)
		});
		dialog.Show();
	}

	private void ShowShiftUpTip1 () {
		TutorialCommonDialog dialog = TutorialController.LoadCommonDialog();
		dialog.Setup(new TutorialCommonDialogSetting {
			position = new Vector2(295, -123.5f),
			bgPivot = new Vector2(-107.5f, -40.5f),
			localAngleEuler = new Vector3(0, 0, 0),
			content = StringConfig.GetString("tutorialClickShift"),
			isGarrow = true,
			isShowDonkeyContent = false,
			isShowArrow = true,
			arrowOffset = new Vector2(0, 238.5f)
		});
		dialog.Show();
	}

	/// <summary>
	/// Same placement as ShowShiftUpTip1 with different text; used for the second and later shift
	/// prompts.
	/// </summary>
	private void ShowShiftUpTip2 () {
		TutorialCommonDialog dialog = TutorialController.LoadCommonDialog();
		dialog.Setup(new TutorialCommonDialogSetting {
			position = new Vector2(295, -123.5f),
			bgPivot = new Vector2(-107.5f, -40.5f),
			localAngleEuler = new Vector3(0, 0, 0),
			content = StringConfig.GetString("tutorialShiftUp"),
			isGarrow = true,
			isShowDonkeyContent = false,
			isShowArrow = true,
			arrowOffset = new Vector2(0, 238.5f)
		});
		dialog.Show();
	}

	private void OnTipLightUpdate (int number) {
		if (TutorialController.Step == TutorialController.TutorialStep.Racing) {
			// Tip light 4 during racing is the shift moment: the race pauses and the UI returns
			// without the nitro control, so only shifting is offered.
			if (number == 4 && RacingObserver.Instance.status == RacingStatus.Racing) {
				RacingObserver.Instance.Pause();
				RacingUIController.enableUIWithoutNitro();

				// On the first prompt the counter is 0 and both the shift-green and click-shift
				// tips appear; every later prompt shows the shorter shift-up tip.
				if (shiftUpSkipAniTimes == 0) {
					ShowGearUpTip();
					ShowShiftUpTip1();
				} else {
					ShowShiftUpTip2();
				}

				ShowTutorialGearUp();
				shiftUpSkipAniTimes++;
			}
		}
		else if (TutorialController.Step == TutorialController.TutorialStep.CarrerRacing) {
			// The career step shows just the gear-up overlay without pausing; the counter still
			// advances, but only the Racing branch reads it.
			if (number == 4 && RacingObserver.Instance.status == RacingStatus.Racing) {
				ShowTutorialGearUp();
				shiftUpSkipAniTimes++;
			}
		}
		
	}

	private void OnGearUp (SpeedHelper helper) {
		// Computed before the step check, so in both steps the gear-up overlay stops once the top
		// gear is reached.
		isMaxGear = helper.GetCurrentGear() >= helper.MaxGear;

		if (TutorialController.Step == TutorialController.TutorialStep.Racing) {
			// Undoes the pause from OnTipLightUpdate and clears that prompt's tips and overlay.
			RacingObserver.Instance.Resume();

			RacingUIController.disableUI();
			HideCommonDialog();
			HideArrow();
			HideTutorialGearUp();

			TutorialController.UnloadCommonDialog1();
			// Trace: the first prompt leaves the counter at 1, so that gear-up does nothing more.
			// The second prompt makes it 2, and the gear-up that follows starts the nitro tip.
			// Later gear-ups see 3 or more and skip it.
			if (shiftUpSkipAniTimes == 2) {
				StartCoroutine(ShowNitroTip());
			}
		}
		else if (TutorialController.Step == TutorialController.TutorialStep.CarrerRacing) {
			HideTutorialGearUp();
		}
	}

	/// <summary>
	/// After one second the race pauses again and the UI returns without the gear control, leaving
	/// nitro as the action; OnNitroUsed resumes the race.
	/// </summary>
	IEnumerator ShowNitroTip () {
		yield return new WaitForSeconds(1);
		RacingObserver.Instance.Pause();
		RacingUIController.enableUIWithoutGear();

		TutorialCommonDialog dialog = TutorialController.LoadCommonDialog();
		dialog.Setup(new TutorialCommonDialogSetting {
			position = new Vector2(-265, -130),
			bgPivot = new Vector2(50, -40.5f),
			localAngleEuler = new Vector3(0, 0, 0),
			content = StringConfig.GetString("tutorialNitro"),
			isGarrow = false,
			isShowDonkeyContent = false,
			isShowArrow = true,
			arrowOffset = new Vector2(0, 238.5f)
		});
		dialog.Show();
		ShowTutorialNitro();
	}

	private void OnNitroUsed () {
		if (TutorialController.Step == TutorialController.TutorialStep.Racing) {
			RacingObserver.Instance.Resume();

			RacingUIController.disableUI();
			HideCommonDialog();
			HideArrow();
			HideTutorialNitro();
		}
	}

	/// <summary>
	/// Shows a progress dialog and starts the asset download. On completion the asset version is
	/// saved and the event logged before onDone runs. The dialog is returned so the caller can hide
	/// it later.
	/// </summary>
	private DownloadDialog ShowDownloadDialog (System.Action onDone) {
		var callback = onDone;
		var dialog = DialogManager.LoadDialog<DownloadDialog>();
		dialog.Show();

		DataAnalysis.LogStartAssetDownload();
		DynamicResources.StartDownload(
			(id, error) => {},
			(progress) => {
				// Fraction of the download done: for example 5 of a DownloadMb of 20 gives 0.25.
				// The 1.0f factor keeps the division in floating point.
				dialog.ProgressBar.progress = progress * 1.0f / DynamicResources.DownloadMb;
				dialog.ProgressBar.SetLoadingSize(progress, DynamicResources.DownloadMb);
			},
			() => {
				DynamicResources.SaveAssetVersion();
				DataAnalysis.LogCompleteAssetDownload();
				callback();
			}
		);

		return dialog;
	}

	/// <summary>
	/// Waits for the config to load, then for the strings, and only then runs onComplete.
	/// </summary>
	IEnumerator ReloadGameConfigAndStrings (System.Action onComplete) {
		yield return GameConfig.LoadConfig();
		yield return StringConfig.Load();
		onComplete();
	}

	IEnumerator RoutineShowRaceEndDialog () {
		// Clears every tutorial overlay, then waits six seconds before showing the congratulation
		// dialog.
		TutorialController.UnloadAll();

		yield return new WaitForSeconds(6);

		TutorialGuideDialog guideDialog = TutorialController.LoadGuideDialog();
		guideDialog.Setup(new TutorialGuideDialogSetting {
			okAction = OnShowRaceEndDialogExit,
			npcName = "BBD",
			titleTip = "CONGRATULATION",
			message = StringConfig.GetString("tutorialAwesome")
		});
		AudioController.PlayNpc(2);
		guideDialog.Show(false);

		yield return new WaitForSeconds(2.8f);
		// After 2.8 seconds the same dialog switches to the next message; its OK still calls
		// OnShowRaceEndDialogExit.
		guideDialog.ChangeMessageTo(StringConfig.GetString("tutorialBuyCar"), true);
		AudioController.PlayNpc(3);
		yield break;
	}
	
	private void OnProcessResult (RacingResult result, RacingResultDelegate resultDelegate) {
		if (TutorialController.Step == TutorialController.TutorialStep.Racing) {
			resultDelegate.onNext += () => {
			};
			// Only the Racing step reacts to the processed result, by starting the end-of-race
			// dialog sequence.
			StartCoroutine(RoutineShowRaceEndDialog());
		}
	}

	private void OnShowRaceEndDialogExit () {
		// When assets need an update, they are downloaded and then config and strings are reloaded
		// before moving to the booth step. Otherwise the move happens at once. Both paths unload
		// the guide and common dialogs after the load call.
		if (DynamicResources.IsNeedUpdate) {
			// Declared before assignment so the nested callback can refer to the dialog that
			// ShowDownloadDialog returns.
			DownloadDialog downloadDialog = null;
			downloadDialog = ShowDownloadDialog(() => {
				StartCoroutine(ReloadGameConfigAndStrings(() => {
					downloadDialog.Hide();
					TutorialController.LoadToTutorialBooth(TutorialController.TutorialStep.BoothEntry);
					TutorialController.UnloadGuideDialog();
					TutorialController.UnloadCommonDialog();
				}));
			});
		} else {
			TutorialController.LoadToTutorialBooth(TutorialController.TutorialStep.BoothEntry);
			TutorialController.UnloadGuideDialog();
			TutorialController.UnloadCommonDialog();
		}
		
	}


	private void OnSubmitResult (RacingResult result, RacingResultDelegate resultDelegate) {
		if (TutorialController.Step == TutorialController.TutorialStep.Racing) {
			// The Racing step ends the race through NotifyFinalEnd. The career step clears
			// overlays, advances the tutorial step and logs the first race.
			RacingController.NotifyFinalEnd(result);
		}

		if (TutorialController.Step == TutorialController.TutorialStep.CarrerRacing) {
			TutorialController.UnloadAll();
			TutorialController.NextStep();
			DataAnalysis.LogCompleteFirstRace();
		}
	}

	private void PlayComeOn () {
		AudioController.PlayNpc(9);
	}

	// Common
	private void ShowTutorialBootStrap () {
		// The strap sits 170 units above the camera-fitted anchor. Only in the Racing step does
		// exiting it open the boot dialog. ShowTutorialBootStrapAgain reshows the strap without
		// that callback, so the dialog is offered once per strap shown here.
		var donkeyPos = Camera2D.Instance.FitPosition(new Vector3(0, -240, 0));
		TutorialBootStrap bootStrap = TutorialController.LoadBootStrap();
		TutorialBootStrapSetting setting = new TutorialBootStrapSetting {
			m_strapType = new Vector2(352.2301f, donkeyPos.y + 170)
		};
		if (TutorialController.Step == TutorialController.TutorialStep.Racing) {
			setting.m_onExitTutorial = () => {
				ShowTutorialBootDialog();
			};
		}
		bootStrap.Setup(setting);
		bootStrap.Show();
	}

	private void ShowTutorialBootDialog () {
		TutorialBootDialog bootDialog = TutorialController.LoadBootDialog();
		bootDialog.Setup(new TutorialBootDialogSetting {
			m_onTutorialAccept = () => {
				ShowTutorialBootStrapAgain();
			}
		});
		bootDialog.Show();
	}

	private void ShowTutorialBootStrapAgain () {
		var donkeyPos = Camera2D.Instance.FitPosition(new Vector3(0, -240, 0));
		TutorialBootStrap bootStrap = TutorialController.LoadBootStrap();
		bootStrap.Setup(new TutorialBootStrapSetting {
			m_strapType = new Vector2(352.2301f, donkeyPos.y + 170)
		});
		bootStrap.Show();
	}

	private void HideTutorialBootStrap () {
		TutorialBootStrap bootStrap = TutorialController.LoadBootStrap();
		bootStrap.Hide();
	}


	// GearUp
	private void ShowTutorialGearUp () {
		if (isMaxGear) return;

		// The overlay is placed at fixed offsets from the same camera-fitted anchor as the boot
		// strap and nitro overlays.
		var donkeyPos = Camera2D.Instance.FitPosition(new Vector3(0, -240, 0));
		TutorialGearUp gearUp = TutorialController.LoadGearUp();
		gearUp.Setup(new TutorialGearUpSetting {
			position = new Vector2(215.9092f, donkeyPos.y + 33.87436f)
		});
		gearUp.Show();
	}

	private void HideTutorialGearUp () {
		TutorialGearUp gearUp = TutorialController.LoadGearUp();
		gearUp.Hide();
	}


	// Nitro
	private void ShowTutorialNitro () {
		var donkeyPos = Camera2D.Instance.FitPosition(new Vector3(0, -240, 0));
		TutorialNitro nitro = TutorialController.LoadNitro();
		nitro.Setup(new TutorialNitroSetting {
			position = new Vector2(-213.9532f, donkeyPos.y + 33.26859f)
		});
		nitro.Show();
	}

	private void HideTutorialNitro () {
		TutorialNitro nitro = TutorialController.LoadNitro();
		nitro.Hide();
	}
}
