/*
 * Switches the game between its scenes and manages the Unity asset bundles each scene needs. A
 * static constructor builds AssetsObject wrappers, each pairing a bundle path with optional load
 * and unload callbacks. It groups them into boot and common lists plus per-scene extra and
 * required lists. ToScene and Back keep a stack of earlier scenes and hand off to OnSceneChanged.
 * OnSceneChanged unloads bundles only the old scene used, shows a loading dialog, loads the new
 * scene's extra bundles, loads the Unity level, then loads the required bundles before raising the
 * completion event. All loading runs as coroutines through MainThreadRunner, and scene changes
 * never unload the boot or common lists apart from the UI prefab bundle.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public static class SceneController
{
    
    #region internal definition
    /// <summary>
    /// Scene identifiers. Welcome and Register have no entry in typeToSceneName, so a change to
    /// them stops in OnSceneChanged before anything is loaded. FriendHome and Garage both map to
    /// the "garage" level.
    /// </summary>
    public enum Type
    { 
        FirstLoading,
        Welcome,
        Logon,
        Register,
        FirstMenu,
        Garage,
        Booth,
        RaceNight,
        RaceTrack,
        Training,
        Online,
        DailyRank,
        Elimination,
        FriendHome,
        Shop,
    }

    /// <summary>
    /// Wraps one asset bundle path and its loaded state. onLoad runs after every load attempt and
    /// onUnload only after an actual unload, so the per-bundle managers can bind and release the
    /// bundle.
    /// </summary>
    public class AssetsObject
    {
        public string assetPath;
        /// <summary>
        /// Receives the loaded bundle, or null when loading failed. Returning null makes the load
        /// coroutine wait one frame; returning a coroutine makes it wait until that coroutine
        /// finishes.
        /// </summary>
        public System.Func<AssetBundle, Coroutine> onLoad;
        public System.Action onUnload;

        /// <summary>
        /// Null until a load succeeds and null again after Unload; isLoaded reports exactly this.
        /// </summary>
        private AssetBundle _assetBundle;
        private bool _error = false;

        public AssetsObject(string assetPath)
        {
            this.assetPath = assetPath;
        }

        /// <summary>
        /// Starts the load on MainThreadRunner and returns the coroutine so callers can yield on
        /// it. onProgress is passed straight to StorageManager.
        /// </summary>
        public Coroutine LoadAsync(System.Action < float > onProgress = null)
        {
            return MainThreadRunner.RunCoroutine(LoadAssetBundle(onProgress));
        }

        public bool isLoaded
        {
            get { return this._assetBundle != null; }
        }

        public bool isError
        {
            get { return this._error; }
        }

        public AssetBundle assetBundle
        {
            get { return this._assetBundle; }
        }

        IEnumerator LoadAssetBundle(System.Action < float > onProgress = null)
        {            
            // StorageManager hands back the result through this callback. A null bundle sets the
            // error flag, and a later successful load clears it again.
            yield return StorageManager.LoadAssetBundle(this.assetPath, (AssetBundle assetBundle) => 
            {
                this._assetBundle = assetBundle;
                this._error = (assetBundle == null);
            }, onProgress);
            // onLoad runs even when the load failed, in which case it gets a null bundle.
            if (this.onLoad != null)
            {
                yield return this.onLoad(this._assetBundle);
            }
        }

        /// <summary>
        /// Does nothing when no bundle is held, so onUnload fires only after a real unload. Callers
        /// pass false when objects already taken from the bundle must stay alive in the scene.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects = true)
        {
            if (this._assetBundle == null) return;
            AssetBundleManager.Unload(this._assetBundle, unloadAllLoadedObjects);
            this._assetBundle = null;
            // Frees assets left without references once the bundle is gone. This runs after every
            // single unload, not once per batch.
            Resources.UnloadUnusedAssets();
            if (this.onUnload != null)
            {
                this.onUnload();
            }
        }
    }
    #endregion

    #region scenes定义
    /// <summary>
    /// 类型到场景名的映射
    /// </summary>
    static Dictionary<Type, string> typeToSceneName = new Dictionary<Type, string>();

    /// <summary>
    /// 场景到资源列表的映射（不需要异步加载）
    /// </summary>
    static Dictionary<Type, AssetsObject[]> sceneToAssets = new Dictionary<Type, AssetsObject[]>();

    /// <summary>
    /// 场景到资源列表的映射（需要异步加载）
    /// </summary>
    static Dictionary<Type, AssetsObject[]> sceneToExtraAssets = new Dictionary<Type, AssetsObject[]>();

    /// <summary>
    /// 场景到必需资源列表的映射
    /// </summary>
    static Dictionary<Type, AssetsObject[]> sceneToRequiredAssets = new Dictionary<Type, AssetsObject[]>();

    /// <summary>
    /// 通用资源预加载
    /// </summary>
	static List<AssetsObject> commonAssetsObjects = new List<AssetsObject>(); //通用图集加载

    /// <summary>
    /// 切换陷阱
    /// </summary>
    static List<AssetsObject> sceneTrapAssetObjects = new List<AssetsObject>();

	/// <summary>
	/// Kept as a field because OnSceneChanged unloads and reloads this UI prefab bundle on every
	/// scene change, even though it is also a boot asset.
	/// </summary>
	private static AssetsObject prefabUIAAstBundle = null;                      //UI预制体资源

	/// <summary>
	/// Registers the scene names, builds every AssetsObject and sorts them into the lists. A bundle
	/// listed for several scenes, such as cubeMap in four scenes, is one shared instance. Because
	/// of this, the reference comparisons in OnSceneChanged keep it loaded across those scenes
	/// instead of reloading it.
	/// </summary>
	static SceneController()
    {
        typeToSceneName.Add(Type.FirstLoading, "firstLoading");
        typeToSceneName.Add(Type.FirstMenu, "FirstMenu");
        typeToSceneName.Add(Type.Garage, "garage");
        typeToSceneName.Add(Type.Booth, "carbooth");
        typeToSceneName.Add(Type.RaceNight, "race");
        typeToSceneName.Add(Type.Training, "training");
        typeToSceneName.Add(Type.RaceTrack, "race_track");
        typeToSceneName.Add(Type.Online, "world");
        typeToSceneName.Add(Type.DailyRank, "dailyRank");
        typeToSceneName.Add(Type.Elimination, "eliminationMatch");
        typeToSceneName.Add(Type.FriendHome, "garage");
        typeToSceneName.Add(Type.Shop, "shop");
        typeToSceneName.Add(Type.Logon, "logon");

        prefabUIAAstBundle = new AssetsObject("PrefabsUI.unity3d");
        // The lambda uses the field rather than its bundle argument, so UIPrefabManager gets the
        // wrapper itself. Returning null means only a one-frame wait after the bundle loads.
        prefabUIAAstBundle.onLoad           = (a => { UIPrefabManager.AddBundle(prefabUIAAstBundle); return null; });
        prefabUIAAstBundle.onUnload         = (() => { UIPrefabManager.Remove(prefabUIAAstBundle); });

        AssetsObject prefabCommonUIAAstBundle = new AssetsObject("PrefabCommonDialogs.unity3d");
        prefabCommonUIAAstBundle.onLoad     = (a => { UIPrefabManager.AddBundle(prefabCommonUIAAstBundle); return null; });
        prefabCommonUIAAstBundle.onUnload   = (() => { UIPrefabManager.Remove(prefabCommonUIAAstBundle); });

        //通用资源
        AssetsObject shader = new AssetsObject("Shaders.unity3d");

        AssetsObject cubeMap                = new AssetsObject("CubeMap.unity3d");
        cubeMap.onLoad                      = (a => { CubeMapManager.Bind(a); return null; });
        cubeMap.onUnload                    = (() => { CubeMapManager.UnBind(); });

        AssetsObject commonAAstBundle1      = new AssetsObject("UI_CommonDialog2.unity3d");
        commonAAstBundle1.onLoad            = (a => { CommonDialog2AssetManager.Bind(a); return null; });

        AssetsObject commonAAstBundle2      = new AssetsObject("UI_BootstrapLoading.unity3d");

        AssetsObject commonAAstBundle3      = new AssetsObject("UI_Flag.unity3d");
        commonAAstBundle3.onLoad            = (a => { FlagAssetManager.Bind(a); return null; });

        AssetsObject commonAAstBundle4      = new AssetsObject("UI_Decals.unity3d");
        commonAAstBundle4.onLoad            = (a => { DecalManager.Bind(a); return null; });
        commonAAstBundle4.onUnload          = (() => { DecalManager.UnBind(); });

        AssetsObject raceModel              = new AssetsObject("GarageModel.unity3d");
        // Unlike the UI bundles, the model bundles return a coroutine. Their load therefore waits
        // until the additive level is loaded and the bundle released.
        raceModel.onLoad                    = (a => { return MainThreadRunner.RunCoroutine(LoadGarageModelLevel(raceModel)); });

        AssetsObject trainModel             = new AssetsObject("NightCityModel.unity3d");
        trainModel.onLoad                   = (a => { return MainThreadRunner.RunCoroutine(LoadNightCityLevel(trainModel)); });

        AssetsObject commonUIAAstBundle1    = new AssetsObject("UI_UICommons.unity3d");
        commonUIAAstBundle1.onLoad          = (a => { CommonAssetManager.Bind(a); return null; });

        AssetsObject commonUIAAstBundle2    = new AssetsObject("UI_LoginReward.unity3d");
        AssetsObject commonUIAAstBundle3    = new AssetsObject("UI_CommonDialogs.unity3d");
        AssetsObject commonUIAAstBundle4    = new AssetsObject("UI_CommonPanelBGs.unity3d");
        AssetsObject commonUIAAstBundle5    = new AssetsObject("UI_Message.unity3d");
        AssetsObject commonUIAAstBundle6    = new AssetsObject("UI_ProfileEditor.unity3d");
        AssetsObject commonUIAAstBundle7    = new AssetsObject("UI_Setting.unity3d");

        AssetsObject avatarAstBundle         = new AssetsObject("UI_Avatars.unity3d");
        avatarAstBundle.onLoad              = (a => { AvatarImagesManager.Bind(a); return null; });

        AssetsObject garageUIAAstBundle      = new AssetsObject("UI_Garage.unity3d");
        garageUIAAstBundle.onLoad            = (a => { GarageAssetManager.Bind(a); return null; });

        AssetsObject garageUIAAstBundle2    = new AssetsObject("UI_GarageCommon.unity3d");
        AssetsObject assetAAstBundle4       = new AssetsObject("UI_Club.unity3d");
        assetAAstBundle4.onLoad             = (a => { ClubAssetManager.Bind(a); return null; });

        AssetsObject assetAAstBundle5       = new AssetsObject("UI_Task.unity3d");
        AssetsObject logoAssetBundle        = new AssetsObject("UI_Logo.unity3d");
        logoAssetBundle.onLoad              = (a => { LogoAssetManager.Bind(a); return null; });

        AssetsObject worldUIAAstBundle       = new AssetsObject("UI_World.unity3d");
        worldUIAAstBundle.onLoad            = (a => { WorldAssetManager.Bind(a); return null; });
        worldUIAAstBundle.onUnload          = (() => { WorldAssetManager.UnBind(); });

        AssetsObject boothUIAAstBundle       = new AssetsObject("UI_Booth.unity3d");
        boothUIAAstBundle.onLoad            = (a => { BoothAssetManager.Bind(a); return null; });

        AssetsObject rankUIAAstBundle        = new AssetsObject("UI_Social.unity3d");
        AssetsObject raceUIAAstBundle        = new AssetsObject("UI_RankRacing.unity3d");
        AssetsObject elimationUIAAstBundle   = new AssetsObject("UI_Elimination.unity3d");
        elimationUIAAstBundle.onLoad         = (a => { EliminationAssetManager.Bind(a); return null; });

        AssetsObject trainBGUIAAstBundle     = new AssetsObject("UI_TrainingBG.unity3d");
        AssetsObject trainUIAAstBundle       = new AssetsObject("UI_Trainning.unity3d");
        AssetsObject assetAAstBundle          = new AssetsObject("UI_Props.unity3d");
        AssetsObject nightRaceUIAAstBundle   = new AssetsObject("UI_Racing.unity3d");
        AssetsObject loadingUIAAstBundle     = new AssetsObject("UI_Loading.unity3d");
        AssetsObject rankingUIAAstBundle     = new AssetsObject("UI_Ranking.unity3d");
        AssetsObject guideUIAAstBundle       = new AssetsObject("UI_Tutorial.unity3d");
        AssetsObject assetAAstBundle3        = new AssetsObject("UI_ClubAward.unity3d");
        AssetsObject shopUIAAstBundle        = new AssetsObject("UI_Shop.unity3d");

        AssetsObject CarShaderAstBundle = new AssetsObject("CarShaders.unity3d");
        CarShaderAstBundle.onLoad = (a => { CarShaderManager.Bind(a); return null; });

        AssetsObject BMFont = new AssetsObject("Fonts.unity3d");

        // The boot list, loaded in this order by RoutineLoadBootAssets with no error check.
        commonAssetsObjects.Add(shader);
        commonAssetsObjects.Add(BMFont);
        commonAssetsObjects.Add(commonAAstBundle2);
        commonAssetsObjects.Add(commonAAstBundle1);
        commonAssetsObjects.Add(commonUIAAstBundle1);
        commonAssetsObjects.Add(prefabUIAAstBundle);
        commonAssetsObjects.Add(prefabCommonUIAAstBundle);

        // Loaded by RoutineLoadCommonAssets. None of these appear in the per-scene lists, so scene
        // changes leave them loaded.
        sceneTrapAssetObjects.Add(CarShaderAstBundle);
        sceneTrapAssetObjects.Add(logoAssetBundle);
        sceneTrapAssetObjects.Add(avatarAstBundle);
        sceneTrapAssetObjects.Add(loadingUIAAstBundle);
        sceneTrapAssetObjects.Add(guideUIAAstBundle);
        sceneTrapAssetObjects.Add(commonUIAAstBundle3);
        sceneTrapAssetObjects.Add(commonAAstBundle3);
        sceneTrapAssetObjects.Add(commonUIAAstBundle6);
        sceneTrapAssetObjects.Add(worldUIAAstBundle);
        sceneTrapAssetObjects.Add(assetAAstBundle4);
        // Extra bundles load before the scene's Unity level. On leaving the scene, any of them the
        // next scene does not also list are unloaded.
        sceneToExtraAssets.Add(Type.Garage, new AssetsObject[] { garageUIAAstBundle,
                                                                 trainBGUIAAstBundle,
                                                                 assetAAstBundle,
                                                                 assetAAstBundle3,
                                                                 commonUIAAstBundle5,
                                                                 garageUIAAstBundle2,
                                                                 commonAAstBundle4,
                                                                 cubeMap                });

        sceneToExtraAssets.Add(Type.FriendHome, new AssetsObject[] { cubeMap,
                                                                 garageUIAAstBundle            });

        sceneToExtraAssets.Add(Type.Booth, new AssetsObject[] { cubeMap,
                                                                 boothUIAAstBundle            });

        sceneToExtraAssets.Add(Type.DailyRank, new AssetsObject[] { raceUIAAstBundle,
                                                                 trainBGUIAAstBundle,
                                                                 assetAAstBundle,
                                                                 commonUIAAstBundle5,
                                                                 garageUIAAstBundle2,
                                                                 rankingUIAAstBundle            });

        sceneToExtraAssets.Add(Type.Elimination, new AssetsObject[] { elimationUIAAstBundle,
                                                                 assetAAstBundle,
                                                                 commonUIAAstBundle5,
                                                                 garageUIAAstBundle2              });

        sceneToExtraAssets.Add(Type.RaceNight, new AssetsObject[] { cubeMap,
                                                                 nightRaceUIAAstBundle            });

        sceneToExtraAssets.Add(Type.Training, new AssetsObject[] { trainUIAAstBundle,
                                                                 trainBGUIAAstBundle                });

        sceneToExtraAssets.Add(Type.Shop, new AssetsObject[] { shopUIAAstBundle });

        // Required bundles load after the level. These model bundles add their own level and then
        // drop the bundle.
        sceneToRequiredAssets.Add(Type.RaceNight, new AssetsObject[] { trainModel });
        sceneToRequiredAssets.Add(Type.Garage, new AssetsObject[] { raceModel });
        sceneToRequiredAssets.Add(Type.FriendHome, new AssetsObject[] { raceModel });
        // Called after every map and list is filled, so these registrations run the first time
        // SceneController is used.
        GaragePageController.RegisterSceneDelegate();
        RacingController.RegisterSceneDelegate();
        DailyRankController.RegisterSceneDelegate();
    }
    #endregion

    /// <summary>
    /// 切换场景通知
    /// </summary>
    public static event System.Action<Type, Type, object> delegatePreSceneChange;
    /// <summary>
    /// delegatePreSceneChange fires before anything is unloaded; this one fires once the level and
    /// all required bundles are loaded. Both receive the from-scene, the to-scene and the argument
    /// given to ToScene or Back.
    /// </summary>
    public static event System.Action<Type, Type, object> delegateOnCompleteSceneChange;

	#region nightCity
	/// <summary>
	/// Runs as the onLoad of the NightCityModel bundle. It loads the model level additively, waits
	/// one frame, then unloads the bundle with false so the objects now in the scene stay.
	/// </summary>
	static IEnumerator LoadNightCityLevel(AssetsObject asset)
	{
		Application.LoadLevelAdditive("nightCityModel");	
		// The one-frame wait lets the additive level load take place before the bundle is
		// released.
		yield return 0;
		asset.Unload(false);
	}

	#endregion

	#region garage
	/// <summary>
	/// Same pattern as LoadNightCityLevel but for the garage model, used by both Garage and
	/// FriendHome.
	/// </summary>
	static IEnumerator LoadGarageModelLevel(AssetsObject asset)
	{
		Application.LoadLevelAdditive("garageModel");
		yield return 0;
		asset.Unload(false);
	}
	#endregion
	/// <summary>
	/// Loads the boot list one bundle at a time and calls onCompleted once all have been attempted;
	/// onCompleted must not be null.
	/// </summary>
	public static Coroutine LoadBootAssets(System.Action onCompleted)
	{
		return MainThreadRunner.RunCoroutine(RoutineLoadBootAssets(onCompleted));
    }
	
    static IEnumerator RoutineLoadBootAssets(System.Action onCompleted)
    {
        for (int i = 0; i < commonAssetsObjects.Count; ++i)
        {
            yield return commonAssetsObjects[i].LoadAsync();
        }
        onCompleted();
    }

	public static Coroutine LoadCommonAssets()
	{
		return MainThreadRunner.RunCoroutine(RoutineLoadCommonAssets());
	}

	
	/// <summary>
	/// Loads the common list in order. After a failed bundle it waits on the failure dialog before
	/// trying the next one.
	/// </summary>
	static IEnumerator RoutineLoadCommonAssets()
	{
		for (int i = 0; i < sceneTrapAssetObjects.Count; ++i)
		{
			yield return sceneTrapAssetObjects[i].LoadAsync();
			if (sceneTrapAssetObjects[i].isError)
			{
				yield return ShowLoadAssetFailedDialog();
			}
		}

	}

	/// <summary>
	/// Unloads a scene's extra bundles with false, keeping objects already taken from them.
	/// Required bundles and the UI prefab bundle are left alone, and a scene without extras is
	/// ignored.
	/// </summary>
	public static void Unload(Type scene)
    {
        if (sceneToExtraAssets.ContainsKey(scene))
		{
			AssetsObject[] assetsObjects = sceneToExtraAssets[scene];
			foreach (AssetsObject assetsObject in assetsObjects)
			{
				assetsObject.Unload(false);
			}
		}    
    }

    /// <summary>
    /// Scenes to return to with Back, most recent on top.
    /// </summary>
    static Stack<Type> sceneTypes = new Stack<Type>();
    /// <summary>
    /// The current scene. It is updated before OnSceneChanged runs, so it already names the target
    /// while loading is in progress.
    /// </summary>
    static Type sceneType = Type.FirstLoading;

	/// <summary>
	/// Returns to the initial scene state without touching any loaded bundle or firing events.
	/// </summary>
	public static void Reset()
	{
		sceneType = Type.FirstLoading;
		sceneTypes.Clear();
	}

    /// <summary>
    /// With isStackScene false, the current scene is not remembered, so Back skips over it. With
    /// stack [FirstMenu] and current Garage, ToScene(Shop, null, false) leaves the stack as
    /// [FirstMenu], and Back then goes to FirstMenu.
    /// </summary>
    public static void ToScene(Type type, object arg = null, bool isStackScene = true)
    {
        Type fromSceneType = sceneType;
        Type toSceneType = type;        
        if (isStackScene)
        {
            sceneTypes.Push(sceneType);
        }
        sceneType = type;
        OnSceneChanged(fromSceneType, toSceneType, arg);

    }

    /// <summary>
    /// Pops the previous scene and runs the same loading path as ToScene, passing arg to the
    /// listeners in the same way.
    /// </summary>
    public static void Back(object arg = null)
    {
        // An empty stack means there is nowhere to go back to, so the application quits instead.
        if (sceneTypes.Count == 0)
        {
            Application.Quit();
            return;
        }
        Type fromSceneType = sceneType;
        Type toSceneType = sceneTypes.Pop();
        sceneType = toSceneType;
        OnSceneChanged(fromSceneType, toSceneType, arg);
    }

    public static Type currentType
    {
        get { return sceneType; }
    }

    #region Scene Loading
    /// <summary>
    /// Returns null for a type with no scene name, which OnSceneChanged treats as a reason to do
    /// nothing.
    /// </summary>
    static string Type2Name(Type type)
    {
        string sceneName = null;
        typeToSceneName.TryGetValue(type, out sceneName);
        return sceneName;
    }

    /// <summary>
    /// 通知加载完成
    /// </summary>
    /// <param name="fromSceneType"></param>
    /// <param name="toSceneType"></param>
    /// <param name="arg"></param>
    static void NotifyCompleteLoading(Type fromSceneType, Type toSceneType, object arg)
    {
        //通知
        if (delegateOnCompleteSceneChange != null)
        {
            delegateOnCompleteSceneChange(fromSceneType, toSceneType, arg);
        }
        //清理资源
        Object[] loadedObjects = Resources.FindObjectsOfTypeAll(typeof(Texture));
        // After the listeners run, assets left without references are freed and a garbage
        // collection is forced. The unload operation is started but not awaited.
        AsyncOperation async = Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Coming from FirstLoading or Logon shows BootstrapLoading, otherwise SceneLoadingDialog. The
    /// dialog is shown at once and later drives both the progress bar and the level load.
    /// </summary>
    static BaseLoading LoadLoadingDialog(Type fromSceneType)
    {
        BaseLoading baseLoading = null;
        if (fromSceneType == Type.FirstLoading || fromSceneType == Type.Logon)
        {
            baseLoading = DialogManager.LoadDialog<BootstrapLoading>();
        }
        else
        {
            baseLoading = DialogManager.LoadDialog<SceneLoadingDialog>();
        }
        baseLoading.Show();
        return baseLoading;
    }

    /// <summary>
    /// Returns the items of source that are not in array, keeping source order and duplicates;
    /// source itself is copied, not changed. Contains compares by reference, since AssetsObject
    /// does not override Equals.
    /// </summary>
    static List<AssetsObject> Difference(this List<AssetsObject> source, List<AssetsObject> array)
    {
        List<AssetsObject> clone = array;
        List<AssetsObject> diff = new List<AssetsObject>(source);
        diff.RemoveAll(a => { return clone.Contains(a); });
        return diff;
    }

    /// <summary>
    /// Mirror of Difference: keeps only the items of source that also appear in array.
    /// </summary>
    static List<AssetsObject> Intersect(this List<AssetsObject> source, List<AssetsObject> array)
    {
        List<AssetsObject> clone = array;
        List<AssetsObject> diff = new List<AssetsObject>(source);
        diff.RemoveAll(a => { return !clone.Contains(a); });
        return diff;
    }
    #endregion

    /// <summary>
    /// The from-scene's extra and required bundles are gathered in loadObjects, which is the list
    /// that gets unloaded. The to-scene's extra bundles go in unloadObjects, which is loaded before
    /// the level. The to-scene's required bundles go in difference, which is loaded after it.
    /// </summary>
    static void OnSceneChanged(Type fromSceneType, Type toSceneType, object arg)
    {
        Type fromSceneTypeSaved = fromSceneType;
        Type toSceneTypeSaved = toSceneType;
        object argSaved = arg;
        // A target without a scene name returns here before events fire or bundles change. ToScene
        // or Back has already updated the current scene and the stack by this point.
        string toSceneName = Type2Name(toSceneType);
        if (toSceneName == null)
            return;
        if (delegatePreSceneChange != null)
        {
            delegatePreSceneChange(fromSceneType, toSceneType, arg);
        }
        List<AssetsObject> loadObjects = new List<AssetsObject>(); 
        List<AssetsObject> unloadObjects = new List<AssetsObject>();
        List<AssetsObject> difference = new List<AssetsObject>();
        if (sceneToExtraAssets.ContainsKey(fromSceneType))
        {
            AssetsObject[] assets = sceneToExtraAssets[fromSceneType];
            //不需要加载的资源，在之后统一释放
            loadObjects.AddRange(assets);
        }

        if (sceneToRequiredAssets.ContainsKey(fromSceneType))
        {
            AssetsObject[] assets = sceneToRequiredAssets[fromSceneType];
            //不需要加载的资源，在之后统一释放
            loadObjects.AddRange(assets);
        }
        //------------------------------

        if (sceneToExtraAssets.ContainsKey(toSceneType))
        {
            AssetsObject[] assets = sceneToExtraAssets[toSceneType];
            unloadObjects.AddRange(assets);
        }

        if (sceneToRequiredAssets.ContainsKey(toSceneType))
        {
            difference.AddRange(sceneToRequiredAssets[toSceneType]);
        }
       
        // Bundles used by both scenes are kept as they are. For Garage to FriendHome, the
        // intersection is cubeMap and UI_Garage, so nothing extra is loaded, and the six other
        // Garage extras are unloaded.
        List<AssetsObject> intersect = unloadObjects.Intersect(loadObjects);
        loadObjects = loadObjects.Difference(intersect);
        // Removing the to-scene's required bundles keeps them off the unload list. raceModel,
        // shared by Garage and FriendHome, stays in difference, so its onLoad runs again and adds
        // the garage model level.
        loadObjects = loadObjects.Difference(difference);
        unloadObjects = unloadObjects.Difference(intersect);


        difference.RemoveAll(a => { return loadObjects.Contains(a); });
        //立即卸载
        for (int i = 0; i < loadObjects.Count; i++)
        {
            // Uses the default true, so objects taken from these bundles are destroyed along with
            // them.
            loadObjects[i].Unload();
        }

        // The UI prefab bundle is always unloaded here and added last to the pre-level list, so
        // every scene change reloads it.
        prefabUIAAstBundle.Unload();
        unloadObjects.Add(prefabUIAAstBundle);
        
            //加载界面
            //显示loading界面
            BaseLoading loading = LoadLoadingDialog(fromSceneType);
       
            // Progress is split evenly: one step per pre-level bundle, one for the level, and one
            // per required bundle. With one pre-level bundle and one required bundle, the
            // denominator is 3. Bundles then fill 0 to 0.33, the level 0.33 to 0.67, and required
            // bundles 0.67 to 1.
            float unloadProgress = (unloadObjects.Count) / (float)(unloadObjects.Count + 1 + difference.Count);
            float levelProgress = unloadProgress + 1f / (float)(unloadObjects.Count + 1 + difference.Count);
        
            float additionalProgress = levelProgress + (difference.Count) / (float)(unloadObjects.Count + 1 + difference.Count);
            // The stages run in sequence through callbacks: pre-level bundles, then the level load
            // on the dialog, then required bundles, then NotifyCompleteLoading.
            MainThreadRunner.RunCoroutine(RoutineLoadAssets(loading, unloadObjects, () =>
            {
                loading.LoadLevelAsync(toSceneName, unloadProgress, levelProgress, () =>
                    {
                        MainThreadRunner.RunCoroutine(RoutineLoadAssets(loading, difference, () =>
                        {
                            NotifyCompleteLoading(fromSceneTypeSaved, toSceneTypeSaved, argSaved);					
                        }, levelProgress, additionalProgress));
                    });
            }, 0f, unloadProgress));
       
    }

    /// <summary>
    /// Before each load, the dialog moves to that bundle's share of the range. With base 0, end 0.6
    /// and three bundles, the targets are 0.2, 0.4 and 0.6. An empty list skips the loop and runs
    /// onPostAction at once.
    /// </summary>
    static IEnumerator RoutineLoadAssets(BaseLoading loading, List<AssetsObject> assets, System.Action onPostAction,
        float _base = 0.0f, float _end = 0.9f)
    {
        for (int i = 0; i < assets.Count; ++i)
        {
            loading.MoveProgressTo(_base + (_end - _base) * (i + 1) / assets.Count, 0.1f);
            // The per-bundle progress callback is empty, so the bar moves only in whole steps. A
            // failed bundle waits on the failure dialog before the next one loads.
            yield return assets[i].LoadAsync(progress => { });
            if (assets[i].isError)
            {
                yield return ShowLoadAssetFailedDialog();
            }
        }
        onPostAction();
    }

    #region 加载失败错误提示
    /// <summary>
    /// Shows the load-failure warning and returns the coroutine that callers yield on.
    /// </summary>
    static Coroutine ShowLoadAssetFailedDialog()
    {
        return MainThreadRunner.RunCoroutine(RoutineLoadAssetFailedDialog());
    }

    static IEnumerator RoutineLoadAssetFailedDialog()
    {
        WarningDialog warningDialog = DialogManager.LoadDialog<WarningDialog>();
        WarningDialogSetting setting = new WarningDialogSetting();
        setting.warningStr = StringConfig.GetString("DialogLoadAssetsFailed");
        int result = (int)WarningDialogResult.Cancel;
        // The OK button starts a relogon directly.
        setting.onOkClick = () =>
        {
            LogonController.Relogon();
        };
        // The other button saves asset version 0 through StorageManager, then starts the same
        // relogon.
        setting.onNoClick = () =>
        {
            StorageManager.SaveAssetsVersion(0);
            LogonController.Relogon();
        };
        warningDialog.Setup(setting);
        warningDialog.Show();
        while (result == (int)WarningDialogResult.Cancel)
        {
            yield return result;
        }
    }
    #endregion

    #region to other garage
    /// <summary>
    /// Shows the networking indicator and requests the other player's garage by uid. On response it
    /// builds a LoadSetting for the friend page and switches to FriendHome with it as the argument,
    /// pushing the current scene onto the stack.
    /// </summary>
    public static void ToOtherGarage(int uid)
    {
        DialogManager.ShowNetworking();
        DRNetwork.RequestOtherGarage(uid, (response) =>
        {
            GaragePageController.LoadSetting setting = new GaragePageController.LoadSetting();
            CarProfile carProfile = new CarProfile(response.Sprofile, true);
            setting.carProfile = carProfile;
            setting.nextPage = GaragePageController.PageType.Friend;
            setting.otherGarage = response;
            DialogManager.HideNetworking();
            SceneController.ToScene(SceneController.Type.FriendHome, setting);
        });
    }
    #endregion
}
