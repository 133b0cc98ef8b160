// Stand-in for the Facebook SDK's namespace Facebook: delegates, HTTP methods and the platform component.
using UnityEngine;

namespace Facebook
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public delegate void FacebookDelegate(FBResult result);

	public enum HttpMethod
	{
		GET,
		POST,
		DELETE,
	}

	public interface IFacebook
	{
	}

	public class IOSFacebook : MonoBehaviour, IFacebook
	{
	}

	public enum IfNotExist
	{
		AddNew,
		ReturnNull,
	}

	// Keeps the SDK's components on one object that lives across scenes.
	public class FBComponentFactory
	{
		static GameObject sHolder;

		public static T GetComponent<T>(IfNotExist ifNotExist) where T : MonoBehaviour
		{
			if (sHolder == null)
			{
				sHolder = new GameObject("UnityFacebookSDKPlugin");
				Object.DontDestroyOnLoad(sHolder);
			}
			GameObject holder = sHolder;
			T component = holder.GetComponent<T>();
			if (component == null && ifNotExist == IfNotExist.AddNew)
			{
				component = holder.AddComponent<T>();
			}
			return component;
		}
	}
}
