using UnityEngine;

/// <summary>
/// Lives for the whole run: each frame counts the frame rate and hands the back key (Escape on
/// Android) to BackController.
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
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			BackController.Excute();
		}
	}
}
