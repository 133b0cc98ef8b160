using UnityEngine;

/// <summary>
/// Lives for the whole run: each frame counts the frame rate, brings back the fuel whose time has
/// come and hands the back key (Escape on Android) to BackController.
/// </summary>
public class AppFrameRunner : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		AppController.UpdateFrame();
		UserProfile.RestoreFuel();
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			BackController.Excute();
		}
	}
}
