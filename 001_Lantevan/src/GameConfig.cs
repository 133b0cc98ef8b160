/*
 * Holds the car collection and game constants in a ScriptableObject reached through one static
 * instance, set by BindInstance or by LoadConfig. LoadConfig loads the config asset bundle, keeps
 * its main asset as the instance, unloads the bundle through AssetBundleManager, and then passes
 * the instance to the optional callback. The static members read instance directly, so they need
 * one of those two to have set it first.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;
public class GameConfig : ScriptableObject
{
    [SerializeField]
    private CarDataCollection allCarData;

    private static GameConfig instance;

    public int defaultID = 26;

    /// <summary>
    /// Counts and limits the game data sets.
    /// </summary>
    [System.Serializable]
    public class Constants
    {
        // Basic avatars of the avatar bundle, ids 0 to avatarBasicCount - 1.
        public int avatarBasicCount;
    }

    [SerializeField]
    private Constants constantValues = new Constants();

    public static Constants constants
    {
        // Throws a NullReferenceException while no instance is set, as does FindCarByID.
        get { return instance.constantValues; }
    }

    public CarDataCollection carOption
    {
        get { return allCarData; }
    }

    public static void BindInstance(GameConfig _instance)
    {
        instance = _instance;
    }

    #region resource

    public static Coroutine LoadConfig(System.Action<GameConfig> callback = null)
    {
        return StorageManager.LoadGameConfigBundle(delegate(AssetBundle bundle)
        {
            instance = bundle.mainAsset as GameConfig;
            AssetBundleManager.Unload(bundle, false);
            if (callback != null)
            {
                callback(instance);
            }
        });
    }

    public static GameConfig Instance
    {
        get { return instance; }
    }

    #endregion

    #region  foot taken

    public static CarDataObject FindCarByID(int id)
    {
        return Instance.carOption.FindByID(id);
    }

    #endregion
}
