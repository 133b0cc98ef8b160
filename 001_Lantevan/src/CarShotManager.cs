/*
 * Produces and caches car preview images as texture regions. Garage and booth shots render the car
 * into a temporary 320 by 188 render texture, write it to disk as a JPEG named after the model,
 * and store the region in a dictionary keyed by model name. Later lookups check that dictionary
 * before reading the file. Default shots are keyed by URL in a second dictionary and come from
 * memory, then a local PNG cache, then a download saved into that cache. All state is static and
 * shared, and ReleaseGarageShots empties only the garage dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarShotManager
{
    /// <summary>
    /// Maps a model name to its last rendered or loaded region; both shot methods and
    /// LoadShotByCarID fill it.
    /// </summary>
    private static Dictionary<string, TextureRegion> _garageShotDict = new Dictionary<string, TextureRegion>();
    /// <summary>
    /// Maps a URL to its region for default shots; nothing here clears it.
    /// </summary>
    private static Dictionary<string, TextureRegion> _defaultShotDict = new Dictionary<string, TextureRegion>();

    public static void ReleaseGarageShots()
    {
        _garageShotDict.Clear();
        // Dropping the dictionary references first lets the unload step free textures nothing else
        // holds.
        Resources.UnloadUnusedAssets();
    }

    //截图
    public static TextureRegion ShotInGarage(int target)
    {
        string floderName = GameConfig.FindCarByID(target).modelName;
        RenderTexture garageRenderTexture = RenderTexture.GetTemporary(320, 188, 32, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
        garageRenderTexture.filterMode = FilterMode.Trilinear;
        garageRenderTexture.antiAliasing = 1;

        // Both shot methods pass this same layer number to RenderUtil.
        int currentInSelectLayer = 17;
        RenderUtil.CarShot(garageRenderTexture, currentInSelectLayer);
        Texture2D garageTexture = StorageManager.SaveTextureToDisk(garageRenderTexture, URLConstant.kGarageCarDefaultShotFolder + floderName + ".jpg", false);
        garageRenderTexture.DiscardContents();
        // The temporary texture goes back to Unity's pool once the pixels are saved; the region
        // uses the returned Texture2D.
        RenderTexture.ReleaseTemporary(garageRenderTexture);

        TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();
        region.Init(garageTexture, Shader.Find("Lantevan2D/TransColorZGreater"), Shader.Find("Lantevan2D/UnlitTransparentVertexColor"));

        // Re-shooting the same model replaces the cached region instead of adding a duplicate key.
        if (_garageShotDict.ContainsKey(floderName))
        {
            _garageShotDict[floderName] = region;
        }
        else
        {
            _garageShotDict.Add(floderName, region);
        }
        return region;
    }

    //截图
    public static TextureRegion ShotInBooth(int target)
    {
        // Same flow as ShotInGarage, but RenderUtil.ShotCarInBooth does the rendering and the
        // region is initialised without the two named shaders. It writes to the same file path and
        // dictionary, so a booth shot overwrites a garage shot of the same model.
        string floderName = GameConfig.FindCarByID(target).modelName;
        RenderTexture renderTexture = RenderTexture.GetTemporary(320, 188, 32, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
        renderTexture.filterMode = FilterMode.Trilinear;
        renderTexture.antiAliasing = 1;

        int currentInSelectLayer = 17;
        RenderUtil.ShotCarInBooth(renderTexture, currentInSelectLayer);

        Texture2D texture = StorageManager.SaveTextureToDisk(renderTexture, URLConstant.kGarageCarDefaultShotFolder + floderName + ".jpg", false);

        renderTexture.DiscardContents();
        RenderTexture.ReleaseTemporary(renderTexture);

        TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();
        region.Init(texture);

        if (_garageShotDict.ContainsKey(floderName))
        {
            _garageShotDict[floderName] = region;
        }
        else
        {
            _garageShotDict.Add(floderName, region);
        }

        return region;
    }

    //是否有截图
    public static bool HasCarShot(int targetCarID)
    {
        string floderName = GameConfig.FindCarByID(targetCarID).modelName;

        // Returns true if the model's shot is cached in memory; otherwise it asks StorageManager
        // whether the JPEG exists, without loading it.
        if (_garageShotDict.ContainsKey(floderName))
        {
            return true;
        }
        else
        {
            return StorageManager.HasCarShot(floderName + ".jpg");
        }
    }

    //加载截图
    public static void LoadShotByCarID(int targetID, System.Action<TextureRegion> callBack)
    {
        string floderName = GameConfig.FindCarByID(targetID).modelName;

        // A memory hit calls back synchronously. A miss loads the JPEG through StorageManager and
        // caches the result before calling back, passing null when no texture comes back.
        if (_garageShotDict.ContainsKey(floderName))
        {
            callBack(_garageShotDict[floderName]);
        }
        else
        {
            StorageManager.LoadCarShot(floderName + ".jpg", delegate(Texture2D texture)
            {
                if (texture == null)
                {
                    callBack(null);
                    return;
                }
                TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();
                region.Init(texture, Shader.Find("Lantevan2D/TransColorZGreater"), Shader.Find("Lantevan2D/UnlitTransparentVertexColor"));

                if (_garageShotDict.ContainsKey(floderName))
                {
                    _garageShotDict[floderName] = region;
                }
                else
                {
                    _garageShotDict.Add(floderName, region);
                }

                callBack(region);
            });
        }
    }

    public static Coroutine LoadDefaultShotFromCacheOrServer(string url, MonoBehaviour mono, System.Action<TextureRegion> callback)
    {
        // The coroutine runs on the given MonoBehaviour, so destroying or deactivating that object
        // stops the load.
        return mono.StartCoroutine(YieldLoadDefaultShotFromCacheOrServer(url, mono, callback));
    }

    public static TextureRegion FindDefaultShot(string key)
    {
     	TextureRegion region;
		// Leaves region null when the URL has no cached entry.
		_defaultShotDict.TryGetValue(key, out region);
		return region;
    }

    private static IEnumerator YieldLoadDefaultShotFromCacheOrServer(string url, MonoBehaviour mono, System.Action<TextureRegion> callback)
    {
		TextureRegion region = FindDefaultShot(url);
		
        // On a memory hit the callback runs before the coroutine's first yield.
        if (region != null)
        {
            callback(region);
            yield break;
        }

        // For url "abc", the cache file is kCarDefaultShotFolder + "abc.png".
        string cacheFile = URLConstant.kCarDefaultShotFolder + url + ".png";

        bool exist = StorageManager.ExistFile(cacheFile);

        if (exist)
        {
            WWW www = new WWW("file://" + StorageManager.GetFullPath(cacheFile));
            yield return www;
            // The callback runs only when a texture was obtained; otherwise the coroutine ends
            // without calling it.
            if(www.texture != null)
            {
				region = ScriptableObject.CreateInstance<TextureRegion>();
				region.Init(www.texture);
				_defaultShotDict[url] = region;
				callback(region);
			}
        }
		else
		{
	        WWW www = new WWW(URLConstant.kCarDefaultShotFilePath + url + ".png");
	        yield return www;
	        if (www.texture != null)
	        {
	            // The downloaded image is written to the cache path, so the next request takes the
	            // local-file branch.
	            StorageManager.SaveTextureToDisk(www.texture, cacheFile, false);
	            region = ScriptableObject.CreateInstance<TextureRegion>();
	            region.Init(www.texture);
				_defaultShotDict[url] = region;
	            callback(region);
	        }
		}
    }

}
