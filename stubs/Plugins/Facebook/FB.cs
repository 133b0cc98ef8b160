// Stand-in for the Facebook SDK's FB: no sign-in and no request leaves the device; each callback gets an error.
using System.Collections.Generic;
using Facebook;
using UnityEngine;

public sealed class FB
{
	const string NotAvailable = "Facebook is not available";

	// False until a test's own code sets it; nothing here signs in.
	public static bool IsLoggedIn { get; set; }

	public static string UserId { get; set; }

	public static string accessToken { get; set; }

	/// <summary>
	/// Here onInitComplete runs at once, and onHideUnity and authResponse are ignored; the SDK
	/// calls onHideUnity when its dialogs hide or show the game.
	/// </summary>
	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
	{
		if (onInitComplete != null)
		{
			onInitComplete();
		}
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		Answer(callback);
	}

	public static void PublishInstall(FacebookDelegate callback)
	{
		Answer(callback);
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback)
	{
		Answer(callback);
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData)
	{
		Answer(callback);
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData)
	{
		Answer(callback);
	}

	public static void AppRequest(string message, string[] to, string filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
	{
		Answer(callback);
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		Answer(callback);
	}

	static void Answer(FacebookDelegate callback)
	{
		if (callback != null)
		{
			callback(new FBResult("", NotAvailable));
		}
	}

	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		protected abstract IFacebook facebookImpl { get; }
	}
}
