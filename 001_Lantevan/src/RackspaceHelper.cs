/*
 * Keeps the storage URLs and token fetched from the game server and uses them to upload avatar
 * images. The static fields start empty, so LoadConfigFromServer must finish before any upload.
 * UploadAvatar encodes the texture as JPEG, uploads it through RackspaceUploader, registers the
 * returned key with the server and then updates the local profile.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public static class RackspaceHelper
{
  static string UrlStorage;
  static string UrlAuth;
  static string Token;

  static RackspaceHelper()
  {
    UrlStorage = string.Empty;
    UrlAuth = string.Empty;
    Token = string.Empty;
    // Runs once, on first use of the class, and replaces the process-wide certificate validation
    // callback.
    UnsafeSecurityPolicy.Instate();
  }

  public static void LoadConfigFromServer(System.Action cb)
  {
    DRNetwork.RequestRackspaceConfig((token) =>
      {
        RackspaceHelper.UrlStorage = token.UrlStorage;
        RackspaceHelper.UrlAuth = token.UrlAuth;
        RackspaceHelper.Token = token.Token;

        cb();
      });
  }

  public static void UploadData(byte[] buffer, string keyName, System.Action<string> _)
  {
    // The uploader calls back on its worker thread, so the result is passed on through
    // MainThreadRunner.Run; no custom object is needed, so null is passed.
    RackspaceClient.RackspaceUploader.asynUploadFile(RackspaceHelper.UrlAuth, RackspaceHelper.Token, RackspaceHelper.UrlStorage,
    
    buffer,
    keyName,(string url, object arg) =>
      {
        MainThreadRunner.Run(()=>
          {
        _(url);
          });
      }
      , null);
  }

  public static void UploadAvatar(string keyName, Texture2D tex, int bestRacing, System.Action<string> cb, System.Action errCB)
  {
    string key = keyName;
    System.Action errCallback = errCB;
    var racing = bestRacing;
    var OnFileUploaded = cb;

    // An empty key or a missing texture reports failure at once, without encoding or uploading.
    if (string.IsNullOrEmpty(key))
    {
      errCallback();
      return;
    }

    if (tex == null)
    {
      errCallback();
      return;
    }

    StorageManager.EncodePngToJpg(tex, (jpgEncoder) =>
      {
        UploadData(jpgEncoder.GetBytes(), key, (returnedKey) =>
        {
          // A null or empty key from the uploader means the upload failed, so the server is never
          // told.
          if (string.IsNullOrEmpty(returnedKey))
          {
            errCallback();
            return;
          }

          DRNetwork.RequestUploadAvatar(returnedKey, racing, (responseUploadAvatar)=>
            {
              var keyReturned = responseUploadAvatar.FileName;
              // bestRacing is also the gold cost, taken only after the server confirms: 50 leaves
              // 950 of 1000 gold.
              UserProfile.Gold -= racing;
              UserProfile.customAvatarVersion = keyReturned;
              UserProfile.CacheDate = responseUploadAvatar.Expired;

              OnFileUploaded(keyReturned);
            } );
        });
      });
  }
}
