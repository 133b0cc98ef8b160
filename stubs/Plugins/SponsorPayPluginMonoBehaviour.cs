// Stand-in for SponsorPay's plug-in component: action reports are not sent.
using UnityEngine;

public class SponsorPayPluginMonoBehaviour : MonoBehaviour
{
	static SponsorPayPluginMonoBehaviour sInstance;

	public static SponsorPayPluginMonoBehaviour Instance
	{
		get
		{
			if (sInstance == null)
			{
				GameObject holder = new GameObject("SponsorPayPluginMonoBehaviour");
				DontDestroyOnLoad(holder);
				sInstance = holder.AddComponent<SponsorPayPluginMonoBehaviour>();
			}
			return sInstance;
		}
	}

	public void ReportActionCompletion(string actionId)
	{
	}
}
