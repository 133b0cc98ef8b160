/*
 * Keeps one bound world asset bundle in a static field and loads assets from it by path.
 */
using System;
using UnityEngine;

/// <summary>
/// 世界资源管理器
/// </summary>
public class WorldAssetManager
{
    private static AssetBundle m_worldBundle;

    public static void Bind(AssetBundle bundle)
    {
        m_worldBundle = bundle;
    }

    public static void UnBind()
    {
        m_worldBundle = null;
    }

    /// <summary>
    /// Bind must come first, because before any Bind or after UnBind the field is null and this
    /// call throws.
    /// </summary>
    public static UnityEngine.Object Load(string path, Type type)
    {
        return m_worldBundle.Load(path, type);
    }

    public static TextureRegion LoadImage(string path)
    {
        return Load(path, typeof(TextureRegion)) as TextureRegion;
    }
}
