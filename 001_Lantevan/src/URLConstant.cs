using Lantevan.Jallabex.Protocol.GameData;
using UnityEngine;

/// <summary>
/// Defaults apply until Init runs with server game data.
/// </summary>
public static class URLConstant
{
  public static string userGuideCover;
  public static string facebookURL = "https://www.facebook.com/examplegamepage";
  public static string facebookAppID = "YOUR_FACEBOOK_APP_ID";
  public static string kCarDefaultShotFolder = "CarDefaultShot/";
  public static string kGarageCarDefaultShotFolder = "CarGarageShot/";
  /// <summary>
  /// Resolved from Application.dataPath when the class is first used, pointing one folder above the
  /// data folder.
  /// </summary>
  public static string kCarDefaultShotFilePath = string.Concat("file://", Application.dataPath, "/../VirtualServer/CarDefaultShot/");
  public static string RateUsURL;

  /// <summary>
  /// The page's name: the last part of the Facebook URL.
  /// </summary>
  public static string FaceBookPageID
  {
    get
    {
      string url = facebookURL.TrimEnd('/');
      return url.Substring(url.LastIndexOf('/') + 1);
    }
  }

  /// <summary>
  /// Only the Facebook URL, the rating URL and the guide cover come from the server; the other
  /// values keep their defaults.
  /// </summary>
  public static void Init(ServerGameData gameData)
  {
    facebookURL = gameData.SpreadData.FacebookUrl;
    userGuideCover = gameData.SpreadData.UserGuideCover;
    RateUsURL = gameData.SpreadData.RateUrl;
  }
}
