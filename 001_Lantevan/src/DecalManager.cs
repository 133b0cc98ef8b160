/*
 * Loads decal images. The full decal texture comes from its own asset bundle through
 * StorageManager, and the decal's UI image comes from a bundle handed in through Bind. Both loads
 * run as coroutines on MainThreadRunner, and the Coroutine is returned to the caller. Bind must
 * precede LoadDecalUIAsync for any id other than -1, because that path reads the bound bundle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DecalManager
{
    /// <summary>
    /// Holds the bundle for UI decal images; it is null before Bind and after UnBind.
    /// </summary>
    private static AssetBundle m_decalAssetBundle = null;

    //初始化
    public static void Bind(AssetBundle uiAssetBundle)
    {
        m_decalAssetBundle = uiAssetBundle;
    }

    //释放
    public static void UnBind()
    {
        m_decalAssetBundle = null;
        // Only the reference is dropped here, and Unity is then asked to unload assets no longer
        // referenced.
        Resources.UnloadUnusedAssets();
    }

    public static Coroutine LoadDecalTextureAsync(int decalId, System.Action<Texture2D, Texture2D, bool> onLoadSuccess)
    {
        return MainThreadRunner.RunCoroutine(RoutineLoadDecalTexture(decalId, onLoadSuccess));
    }


    public static Coroutine LoadDecalUIAsync(int decalId, System.Action<TextureRegion> onLoadSuccess)
    {
        return MainThreadRunner.RunCoroutine(RoutineLoadDecalUI(decalId, onLoadSuccess));
    }

    /// <summary>
    /// 异步加载贴花Texture
    /// </summary>
    private static IEnumerator RoutineLoadDecalTexture(int decalId, System.Action<Texture2D, Texture2D, bool> onLoadSuccess)
    {
        yield return StorageManager.LoadAssetBundle("Tex_Decal_" + decalId + ".unity3d", delegate(AssetBundle ab)
        {
            // The bundle's main asset becomes the first texture, while the second texture is
            // always null and the flag always false.
            onLoadSuccess(ab.mainAsset as Texture2D, null, false);
        });
    }

    /// <summary>
    /// 异步加载贴花UI
    /// </summary>
    private static IEnumerator RoutineLoadDecalUI(int decalId, System.Action<TextureRegion> onLoadSuccess)
    {
        // An id of -1 takes the garage "none" image instead of reading the bound bundle.
        if (decalId == -1)
        {
            onLoadSuccess(GarageAssetManager.LoadImage("ui_Decal_None"));
        }
        else
        {
            // The asset name is the prefix plus the id, so id 7 gives "ui_Decal_7". The result is
            // null if no asset with that name and type is found.
            AssetBundleRequest u = m_decalAssetBundle.LoadAsync("ui_Decal_" + decalId, typeof(TextureRegion));
            yield return u;

            onLoadSuccess(u.asset as TextureRegion);
        }
    }
}
