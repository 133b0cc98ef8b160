using UnityEngine;

/// <summary>
/// The first scene's script: sets up what lives as long as the app, loads the boot bundles, which
/// hold the prefabs of the boot's loading screen and dialogs, then the logon scene, where LogonBoot
/// runs.
/// </summary>
public class FirstLoadingEntry : MonoBehaviour
{
	void Start()
	{
		AppController.Setup();
		new GameObject("AppFrameRunner").AddComponent<AppFrameRunner>();
		DRIAPHelper.Setup();
		ADController.Setup();
		PlayGamePlugin.Setup();
		RateController.Setup();
		AudioController.PlayBootMusic();
		SceneController.LoadBootAssets(() =>
		{
			Application.LoadLevelAsync("logon");
		});
	}
}
