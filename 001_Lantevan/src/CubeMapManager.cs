/*
 * Keeps one bound asset bundle and loads named cubemaps from it. Each load method needs Bind
 * called first, because m_bundle is used without a null check. UnBind drops the reference and
 * unloads unused assets.
 */
using UnityEngine;

public class CubeMapManager {
    private static AssetBundle m_bundle;

    public CubeMapManager() {
    }

    public static void Bind(AssetBundle bundle) {
        m_bundle = bundle;
    }

    public static void UnBind() {
        m_bundle = null;
        Resources.UnloadUnusedAssets();
    }

    public static bool isLoaded {
        get {
            return m_bundle != null;
        }
    }

    public static Cubemap LoadGarageBox() {
        return m_bundle.Load("GarageBox", typeof(Cubemap)) as Cubemap;
    }

    public static Cubemap LoadNightCityBox() {
        Cubemap box = m_bundle.Load("RacingBox", typeof(Cubemap)) as Cubemap;
        return box;
    }

    public static Cubemap LoadBoothBox() {
        return m_bundle.Load("BoothBox", typeof(Cubemap)) as Cubemap;
    }
}
