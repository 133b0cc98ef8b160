/*
 * Drives the upgrade-master tutorial with two highlight sprites whose alpha pulses via iTween.
 * Show, when CheckUpgradeMasterTutorial passes, pulses the master highlight and arms
 * AniAttributeHighLight, which places and pulses the second highlight and marks the tutorial done.
 * Hide stops every tween on the object and clears both highlights.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class TutorialUpgradeMasterBinding : MonoBehaviour {
	[SerializeField] private Sprite masterHighLight;
	[SerializeField] private Sprite attribremoveHighLight;

	private bool isEnableToMove = false;

	void Awake () {
		// Both highlights start invisible.
		masterHighLight.meshWrapper.alpha = 0;
		attribremoveHighLight.meshWrapper.alpha = 0;
	}

	public void Show () {
		if (!TutorialController.CheckUpgradeMasterTutorial()) {
			return;
		}

		AniMasterHighLight();
		isEnableToMove = true;
	}

	public void Hide () {
		iTween.Stop(gameObject);

		masterHighLight.meshWrapper.alpha = 0;
		attribremoveHighLight.meshWrapper.alpha = 0;

		isEnableToMove = false;
	}
	
	private void AniMasterHighLight () {
		// Stopping the tween by name first keeps repeated calls from stacking tweens. The
		// 0.5-second ping-pong from 0 to 1 ignores time scale, and iTween passes each value to
		// OnAniMasterUpdate.
		iTween.StopByName(gameObject, "AniMasterHighLight");

		masterHighLight.meshWrapper.alpha = 0;
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 1,
			"onupdate", "OnAniMasterUpdate",
			"looptype", iTween.LoopType.pingPong,
			"islocal", true,
			"time", 0.5f,
			"ignoretimescale", true,
			"name", "AniMasterHighLight"
		));
	}

	private void OnAniMasterUpdate (float alpha) {
		masterHighLight.meshWrapper.alpha = alpha;
	}

	public void AniAttributeHighLight () {
		if (!isEnableToMove) {
			return;
		}

		// The gear box highlight sits lower, at y -89; every other assembly uses y 22.
		if (GarageController.CurrentAssembly == CarAssembly.GearBox) {
			attribremoveHighLight.transform.localPosition = new Vector3(-333.5f, -89, 0);
		} else {
			attribremoveHighLight.transform.localPosition = new Vector3(-333.5f, 22, 0);
		}

		// The tutorial is marked done as soon as this highlight starts.
		TutorialController.MarkDone(TutorialController.TriggerTutorial.UpgradeMaster);

		iTween.StopByName(gameObject, "AniAttributeHighLight");

		attribremoveHighLight.meshWrapper.alpha = 0;
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 1,
			"onupdate", "OnAniAttributeUpdate",
			"looptype", iTween.LoopType.pingPong,
			"islocal", true,
			"time", 0.5f,
			"ignoretimescale", true,
			"name", "AniAttributeHighLight"
		));
	}

	public void HideAttributeHighLight () {
		iTween.StopByName(gameObject, "AniAttributeHighLight");
		attribremoveHighLight.meshWrapper.alpha = 0;
	}

	private void OnAniAttributeUpdate (float alpha) {
		attribremoveHighLight.meshWrapper.alpha = alpha;
	}


}
