using System;
using UnityEngine;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;
using Thrift.Transport;
using Lantevan.JallaBex.Protocol.Client;
using System.Linq;

/// <summary>
/// SD卡资源管理器
/// </summary>
public static class StorageManager
{
    //相对路径, 一级目录
    private const string AVATAR_DIR_NAME = "avatars";
    private const string PACKAGE_DIR_NAME = "package"; //assetBundles包
    //文件
    private const string PACKAGE_VERSION_FILE_NAME = "version";//模块version文件
    private const string IMAGE_CACHE_DIR_NAME = "imageCache";

    private const string SAVE_CHAT_CACHE_FILE_NAME = "chatCache";

    //根目录
#if !UNITY_EDITOR
    private static string _path_root = Application.persistentDataPath;
#else
    private static string _path_root = Application.persistentDataPath;
#endif

    private static string _path_root_sd = "/sdcard/.com.lantevan.jallabex";

    public static string AvatarPathRoot
    {
        get { return _path_root + "/" + AVATAR_DIR_NAME; }
    }

    #region Directory
    public static bool ExistOrCreateDirAbsolutely(string path)
    {
        if (Directory.Exists(path))
        {
            return true;
        }
        //自动创建前置目录
        Directory.CreateDirectory(path);
        return false;
    }

    public static bool ExistOrCreateAvatarDir()
    {
        return ExistOrCreateDir(AVATAR_DIR_NAME);
    }

    /// <summary>
    /// 自动检测并创建目录
    /// </summary>
    public static bool ExistOrCreateDir(string dir)
    {
        return ExistOrCreateDirAbsolutely(_path_root + "/" +  dir);
    }
    #endregion

    #region File
    public static bool ExistFile(string relatePath)
    {
        return File.Exists(_path_root + "/" + relatePath);
    }

    public static void WriteAllBytes(string path, byte[] bytes)
    {
        File.WriteAllBytes(_path_root + "/" + path, bytes);
    }

    public static string GetFullPath(string path)
    {
        var fullpath = _path_root + "/" + path;
        return fullpath;
    }
    #endregion

    #region ROOT DIR

    public static string ROOT
    {
        get { return _path_root; }
        set {
            _path_root = value;
        }
    }

    public static bool ExistOrCreateRoot()
    {
        return ExistOrCreateDirAbsolutely(_path_root);
    }
    #endregion

    #region Load and Save TextureFile

    private static IEnumerator RoutineLoadTextureFromDiskAbs(string path, Action<Texture2D> callback)
    {
        if (!File.Exists(path))
        {
            callback(null);
        }
        else
        {
            var www = new WWW("file://" + path);
            yield return www;
            callback(www.texture);
            www.Dispose();
            www = null;
        }
    }

    public static Coroutine LoadTextureFromDiskAbs(string path, Action<Texture2D> callback)
    {
        return MainThreadRunner.RunCoroutine(RoutineLoadTextureFromDiskAbs(path, callback));
    }

    public static Coroutine LoadTextureFromDisk(string path, Action<Texture2D> callback)
    {
        return LoadTextureFromDiskAbs(GetFullPath(path), callback);
    }

    public static Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, true);
        Color[] rpixels = result.GetPixels(0);
        float incX = (1.0f / (float)source.width) * ((float)source.width / (float)targetWidth);
        float incY = (1.0f / (float)source.height) * ((float)source.height / (float)targetHeight);
        for (int px = 0; px < rpixels.Length; px++)
        {
            rpixels[px] = source.GetPixelBilinear(incX * ((float)px % targetWidth),
                                      incY * Mathf.Floor((float)px / targetWidth));
        }
        result.SetPixels(rpixels, 0);
        result.Apply();
        return result;
    }

    public static Texture2D SaveTextureToDisk(Texture texture, string path, bool saveAlpha = false)
    {
        var file = path;
        if (texture == null)
        {
            Debug.LogError("texture for save is null");
            return null;
        }
        var dirpath = file.Substring(0, file.LastIndexOf('/'));
        ExistOrCreateDir(dirpath);
        int width = texture.width;
        int height = texture.height;
        if (texture is RenderTexture)
        {

            RenderTexture rt = texture as RenderTexture;
            RenderTexture.active = rt;
            var t2d = new Texture2D(width, height, TextureFormat.ARGB32, false, true);
            t2d.ReadPixels(new Rect(0, 0, texture.width, texture.height), 0, 0, false);
            t2d.Apply();
            RenderTexture.active = null;
            if (saveAlpha)
            {
                var pngBytes = t2d.EncodeToPNG();
                WriteAllBytes(file, pngBytes);
            }
            else
            {
                EncodePngToJpg(t2d, as_ =>
                {
                    WriteAllBytes(file, as_.GetBytes());
                });
            }
            Resources.UnloadUnusedAssets();
            return t2d;
        }
        else if (texture is Texture2D)
        {
            var t2d = texture as Texture2D;
            if (saveAlpha)
            {
                WriteAllBytes(file, t2d.EncodeToPNG());
            }
            else
            {
                EncodePngToJpg(t2d, encoder =>
                {
                    WriteAllBytes(file, encoder.GetBytes());
                });
            }
            return t2d;
        }
        return null;
    }
    #endregion

    #region Share Resource(显示用资源，数据交互)

    #region User Profile

    public static void SaveCustomAvatar(int userID, string dealName, Texture2D tex)
    {
        //删除原来的文件
        string[] filePaths = GetAvatarFilePathsByUserID(userID);
        foreach (string path in filePaths)
        {
            File.Delete(path);
        }
       StorageManager.SaveTextureToDisk(tex, AVATAR_DIR_NAME + "/" + userID + "_" + dealName);
    }

    public static void LoadCustomAvatar(string name, Action<Texture2D> callback)
    {
        var cb = callback;
        string[] paths = GetAvatarFilePathsByAppendName(name);
        if (paths.Length == 0)
        {
            cb(null);
        }
        else
        {
            MainThreadRunner.RunCoroutine(RoutineLoadTextureFromDiskAbs(paths[0], t =>
            {
                cb(t);
            }));
        }
    }

    public static void LoadCustomAvatar(int userID, Action<Texture2D> callback)
    {
        var cb = callback;
        string[] paths = GetAvatarFilePathsByUserID(userID);   
        if (paths.Length == 0)
        {
            cb(null);
            return;
        }
        MainThreadRunner.RunCoroutine(
            RoutineLoadTextureFromDiskAbs(paths[0], name =>
            {
                cb(name);
            }));
    }

    private static string[] GetAvatarFilePathsByUserID(int userID)
    {
        return Directory.GetFiles(AvatarPathRoot, userID + "_*");
    }

    private static string[] GetAvatarFilePathsByAppendName(string name)
    {
        return Directory.GetFiles(AvatarPathRoot, "*_" + name);
    }

    public static void ClearOldAvatarFiles()
    {
        try
        {
            string[] paths = Directory.GetFiles(AvatarPathRoot);
            for (int i = 0; i < paths.Length; i++)
            {
                DateTime time = File.GetLastAccessTime(paths[i]);
                if (DateTime.Now - time > TimeSpan.FromDays(7))
                {
                    File.Delete(paths[i]);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// 清除指定ID下所以不包含当前文件名的文件
    /// </summary>
    public static void ClearAvatarFilesByUserID(int userID, string fileName)
    {
        string[] paths = GetAvatarFilePathsByUserID(userID);
        for (int i = 0; i < paths.Length; i++)
        {
            if (!paths[i].EndsWith(fileName))
            {
                File.Delete(paths[i]);
            }
        }
    }

    public static void LoadMyCustomAvatar(Action<Texture2D> callback)
    {
        LoadCustomAvatar(UserProfile.userID, callback);
    }

    #endregion

    #region Image Cache
    /**
     * 缓存
     */
    public static Coroutine LoadImageFromCache(string uuid, Action<Texture2D> callback)
    {
        return LoadTextureFromDisk(IMAGE_CACHE_DIR_NAME + "/" + uuid, callback);
    }

    public static void SaveImageToCache(Texture2D texture, string uuid)
    {
        ExistOrCreateDir(IMAGE_CACHE_DIR_NAME);
        var pngBytes = texture.EncodeToPNG();
        WriteAllBytes(IMAGE_CACHE_DIR_NAME + "/" + uuid, pngBytes);
    }
    #endregion

    #region Car Shot
    public static void LoadCarShot(string name, Action<Texture2D> callback)
    {
        LoadTextureFromDisk(URLConstant.kGarageCarDefaultShotFolder + name, callback);
    }

    public static bool HasCarShot(string carName)
    {
        return File.Exists(GetFullPath(URLConstant.kGarageCarDefaultShotFolder + carName));
    }
    #endregion

    private static byte[] IntToBytes(int p)
    {
        return new byte[] { (byte)(p >> 24), (byte)(p >> 16), (byte)(p >> 8), (byte)p };
    }

    public static int BytesToInt(byte[] v)
    {
        return v[0] << 24 | v[1] << 16 | v[2] << 8 | v[3];
    }

    #endregion

    #region UUID
    public static void SaveUUID(string uuid)
    {
        ExistOrCreateDirAbsolutely(_path_root_sd);
        File.WriteAllText(_path_root_sd + "/uuid", uuid);
    }
    public static string LoadUUID()
    {
        if (!File.Exists(_path_root_sd + "/uuid"))
        {
            SaveUUID(Guid.NewGuid().ToString());
        }
        var str = File.ReadAllText(_path_root_sd + "/uuid");
        return str;
    }
    #endregion

    #region Assets Package

    #region Assets Version
    public static void SaveAssetsVersion(int version)
    {
        ExistOrCreateDirAbsolutely(ROOT + "/" + PACKAGE_DIR_NAME);
        File.WriteAllBytes(ROOT + "/" + PACKAGE_DIR_NAME + "/" + PACKAGE_VERSION_FILE_NAME, IntToBytes(version));
    }

    public static Coroutine LoadAssetsVersion(Action<int> callback)
    {
        return LoadBinaryFile(ROOT + "/" + PACKAGE_DIR_NAME + "/" + PACKAGE_VERSION_FILE_NAME, b =>
        {
            if (b != null && b.Length == 4)
            {
                callback(BytesToInt(b));
            }
            else
            {
                callback(0);
            }
        });
    }
    #endregion

    #region Load & Save AssetBundle

    public static void SaveAssetBundle(byte[] bytes, string path)
    {
        var lastIndex = path.LastIndexOf('/');
        var dirPath = string.Empty;
        if (lastIndex > 0)
        {
            dirPath = path.Substring(0, path.LastIndexOf('/'));
        }
        ExistOrCreateDirAbsolutely(ROOT + "/" + PACKAGE_DIR_NAME + "/" + dirPath);
        File.WriteAllBytes(ROOT + "/" + PACKAGE_DIR_NAME + "/" + path, bytes);
    }

    public static void SaveCarAssetBundle(byte[] bytes, string name)
    {
        SaveAssetBundle(bytes, name);
    }

    public static Coroutine LoadGameConfigBundle(Action<AssetBundle> bundleCallback)
    {
        return LoadAssetBundle("GameConfig.unity3d", bundleCallback);
    }

    public static void LoadCubeMapBundle(Action<AssetBundle> bundleCallback)
    {
        LoadAssetBundle("CubeMap.unity3d", bundleCallback);
    }

    /// <summary>
    /// 读取只内部+扩展资源,相对路径
    /// </summary>
    public static Coroutine LoadAssetBundleInternal(string relativePath, Action<AssetBundle> bundleCallback, Action<float> progressCallback = null)
    {
        var path = GetInternalAssetBundlePath(relativePath);
        return AssetBundleManager.LoadAssetBundle(path, bundleCallback, progressCallback);
    }

    public static string GetInternalAssetBundlePath(string relativePath)
    {
        var path = Application.streamingAssetsPath + "/" + relativePath;
        if (!path.Contains("://"))
        {
            path = "file://" + path;
        }
        return path;
    }



    public static string GetExternalAssetBundlePath(string relativePath)
    {
        return ROOT + "/" + PACKAGE_DIR_NAME + "/" + relativePath;
    }

    public static Coroutine LoadAssetBundle(string relativePath, Action<AssetBundle> bundleCallback,
        Action<float> progressCallback = null)
    {
        return MainThreadRunner.RunCoroutine(RoutineLoadAssetBundle(relativePath, bundleCallback, progressCallback));
    }

    public static void DeleteAssetBundle(string relativePath)
    {
        var fullPath = GetExternalAssetBundlePath(relativePath);
        File.Delete(fullPath);
    }

    public static IEnumerator RoutineLoadAssetBundle(string relativePath, Action<AssetBundle> bundleCallback, Action<float> progressCallback = null)
    {
        var absolutePath = GetExternalAssetBundlePath(relativePath);

        var needLoadInternal = true;
        if (File.Exists(absolutePath))
        {
            needLoadInternal = false;
            yield return AssetBundleManager.LoadAssetBundle("file://" + absolutePath, assetBundle =>
            {
                //没有找到
                if (assetBundle == null)
                {
                    needLoadInternal = true;
                }
                else
                {
                    bundleCallback(assetBundle);
                }
            }, progressCallback);
        }
        if (needLoadInternal)
        {
            yield return LoadAssetBundleInternal(relativePath, bundleCallback, progressCallback);
        }
    }

    public static Coroutine LoadCarAssetBundle(string relativePath, Action<AssetBundle> bundleCallback)
    {
        return LoadAssetBundle(relativePath, bundleCallback);
    }

    public static Coroutine LoadCarAssetBundle(int carId, Action<AssetBundle> bundleCallback)
    {
        return LoadCarAssetBundle(DynamicResources.GetCarAssetBundleName(carId), bundleCallback);
    }

    /// <summary>
    /// AssetBundle是否已经存在
    /// </summary>
    /// <param name="relativePath"></param>
    /// <returns></returns>
    public static bool ExistAssetBundle(string relativePath)
    {
        return File.Exists(ROOT + "/" + PACKAGE_DIR_NAME + "/" + relativePath);
    }
    #endregion

    #region Load & Save Chat Cache
    public static void SaveChatCache(FriendChatCache cache)
    {
        var data = TBaseToBinary(cache);
        WriteAllBytes(SAVE_CHAT_CACHE_FILE_NAME, data);
    }

    public static Coroutine LoadChatCache(Action<FriendChatCache> callback)
    {
        var cb = callback;
        string path = _path_root + "/" + SAVE_CHAT_CACHE_FILE_NAME;
        return LoadBinaryFile(path, bytes =>
        {
            FriendChatCache cache = null;
            if (bytes == null)
            {
                cache = new FriendChatCache();
            }
            else
            {
                cache = binaryToTBase<FriendChatCache>(bytes);
            }

            if (cache.Chats == null)
            {
                cache.Chats = new Dictionary<int, List<string>>();
            }
            cb(cache);
        });
    }
    #endregion


    public static Coroutine LoadBinaryFile(string path, Action<byte[]> callback)
    {
        return MainThreadRunner.RunCoroutine(RoutineLoadBinaryFile(path, callback));
    }

    private static IEnumerator RoutineLoadBinaryFile(string path, Action<byte[]> callback)
    {
        if (!path.Contains("://"))
        {
            path = "file://" + path;
        }
        var www = new WWW(path);
        yield return www;
        try
        {
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError(www.error);
                callback(null);
            }
            else
            {
                callback(www.bytes);
            }
            www.Dispose();
            www = null;
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            callback(null);
        }
    }

    /// <summary>
    /// 从二进制流中反序列化出一个TBase对象
    /// </summary>
    public static T binaryToTBase<T>(byte[] src) where T : TBase, new()
    {
        T obj = default(T) != null ? default(T) : new T();
        try
        {
            MemoryStream stream = new MemoryStream();
            stream.Write(src, 0, src.Length);
            stream.Position = 0;
            TTransport trans = new TStreamTransport(stream, stream);

            TProtocol protocol = new TCompactProtocol(trans);
            obj.Read(protocol);
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }

        return obj;
    }

    /// <summary>
    /// 将一个TBase对象序列化为二进制数据
    /// </summary>
    public static byte[] TBaseToBinary(TBase tobj)
    {
        if (tobj == null) return null;
        MemoryStream stream = new MemoryStream();
        TTransport trans = new TStreamTransport(stream, stream);

        TProtocol protocol = new TCompactProtocol(trans);
        tobj.Write(protocol);

        return stream.ToArray();
    }
    #endregion

    #region Jpeg Encode
    public static Coroutine EncodePngToJpg(Texture2D texture, Action<JPGEncoder> callback)
    {
        return MainThreadRunner.RunCoroutine(RoutineEncodeJPEG(texture, callback));
    }

    private static IEnumerator RoutineEncodeJPEG(Texture2D texture, Action<JPGEncoder> callback)
    {
        var encode = new JPGEncoder(texture, 100);
        while (!encode.isDone)
        {
            yield return 0;
        }
        callback(encode);
    }
    #endregion
}
