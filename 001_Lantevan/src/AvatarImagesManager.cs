using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Avatar images: the default avatars of the avatar bundle (UI_Avatars.unity3d) by avatar id, and
/// players' own pictures by their avatar URL, kept in the avatar folder as "userID_name".
/// </summary>
public class AvatarImagesManager {

	static AssetBundle assetBundle;

	public static void Bind (AssetBundle ab) {
		assetBundle = ab;
	}

	/// <summary>
	/// Bind must run first. Avatar id 3 is the region "avatar_3".
	/// </summary>
	public static TextureRegion LoadDefaultAvatar(int avatarID){
		return assetBundle.Load (DefaultAvatarPath (avatarID), typeof(TextureRegion)) as TextureRegion;
	}

	public static Coroutine LoadDefaultAvatarAsync(int avatarID, Action<TextureRegion> callback){
		return MainThreadRunner.RunCoroutine (RoutineLoadDefaultAvatarAsync (avatarID, callback));
	}

	static IEnumerator RoutineLoadDefaultAvatarAsync(int avatarID, Action<TextureRegion> callback){
		AssetBundleRequest request = assetBundle.LoadAsync (DefaultAvatarPath (avatarID), typeof(TextureRegion));
		yield return request;
		callback (request.asset as TextureRegion);
	}

	static string DefaultAvatarPath(int avatarID){
		return "Avatars/Avatars_Regions/avatar_" + avatarID;
	}

	/// <summary>
	/// A player's own picture: from the avatar folder, else downloaded from avatarUrl when it is a
	/// URL and then kept. The callback gets null when there is no picture.
	/// </summary>
	public static void LoadByUserID(int userID, string avatarUrl, Action<TextureRegion> callback){
		if (string.IsNullOrEmpty (avatarUrl)) {
			callback (null);
			return;
		}
		StorageManager.ExistOrCreateAvatarDir ();
		string name = CacheName (avatarUrl);
		StorageManager.LoadCustomAvatar (name, delegate(Texture2D cached) {
			if (cached != null) {
				callback (ToRegion (cached));
			} else if (avatarUrl.Contains ("://")) {
				MainThreadRunner.RunCoroutine (RoutineDownload (userID, avatarUrl, name, callback));
			} else {
				callback (null);
			}
		});
	}

	static IEnumerator RoutineDownload(int userID, string avatarUrl, string name, Action<TextureRegion> callback){
		WWW www = new WWW (avatarUrl);
		yield return www;
		if (!string.IsNullOrEmpty (www.error)) {
			Debug.LogWarning ("Avatar download failed: " + avatarUrl + " " + www.error);
			callback (null);
		} else {
			Texture2D texture = www.texture;
			StorageManager.SaveCustomAvatar (userID, name, texture);
			callback (ToRegion (texture));
		}
		www.Dispose ();
	}

	/// <summary>
	/// The file name an avatar URL is kept under: its last path part, without a query.
	/// </summary>
	static string CacheName(string avatarUrl){
		string name = avatarUrl;
		int query = name.IndexOf ('?');
		if (query >= 0) {
			name = name.Substring (0, query);
		}
		return name.Substring (name.LastIndexOf ('/') + 1);
	}

	static TextureRegion ToRegion(Texture2D texture){
		TextureRegion region = ScriptableObject.CreateInstance<TextureRegion> ();
		region.Init (texture);
		return region;
	}

	/// <summary>
	/// "userID_" and a part new for every call, as the avatar folder names a user's files.
	/// </summary>
	public static string GenerateUniqueAvatarFileName(int userID){
		return userID + "_" + Guid.NewGuid ().ToString ("N");
	}

	/// <summary>
	/// The part after "userID_": "12_ab" gives "ab".
	/// </summary>
	public static string GetAppendNameFromFileName(string fileName){
		return fileName.Substring (fileName.IndexOf ('_') + 1);
	}

	/// <summary>
	/// Uploads the player's new picture; once the server has taken it, the picture is kept under
	/// the avatar version the server gives and onSuccess runs. onError runs when it fails.
	/// </summary>
	public static void UpdateMyCustomAvatarImageOnCloud(string fileName, Texture2D texture, int requestGold, Action onSuccess, Action onError){
		RackspaceHelper.UploadAvatar (fileName, texture, requestGold, delegate(string avatarVersion) {
			StorageManager.SaveCustomAvatar (UserProfile.userID, CacheName (avatarVersion), texture);
			onSuccess ();
		}, onError);
	}
}
