// Stand-in for Unity's player loop: the scene table, the frame loop and the few settings the start and tests give it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace UnityEngine
{
	public static partial class Engine
	{
		static readonly Dictionary<string, Type[]> sScenes = new Dictionary<string, Type[]>();
		static readonly List<AsyncOperation> sPendingLoads = new List<AsyncOperation>();
		static readonly Stopwatch sClock = Stopwatch.StartNew();
		static bool sQuit;
		static string sLoadedScene;

		// Game time a frame advances by, in seconds.
		public static float frameStep = 1f / 30f;

		// Folder the game's data files (Resources and asset bundles as plain files) are read from.
		public static string dataFolder = "";

		// Given by the start: sets the inspector's values on a placeholder's component (scene object or prefab) before it wakes.
		public static Action<Component> inspectorValues;

		public static string persistentFolder = Path.Combine(Path.GetTempPath(), "Lantevan");

		public static bool quitRequested
		{
			get { return sQuit; }
		}

		// Name of the scene last loaded other than additively.
		public static string loadedScene
		{
			get { return sLoadedScene; }
		}

		public static void RegisterScene(string sceneName, params Type[] entryTypes)
		{
			sScenes[sceneName] = entryTypes;
		}

		public static void LoadFirstScene(string sceneName)
		{
			LoadScene(sceneName, false);
		}

		// Runs one frame: Start, Update, Invoke, coroutines, LateUpdate, end of frame, destroys and level loads.
		public static void Step()
		{
			Time.Advance(frameStep);
			foreach (MonoBehaviour behaviour in LiveBehaviours())
			{
				if (!behaviour.mStarted && IsRunning(behaviour))
				{
					behaviour.mStarted = true;
					Call(behaviour, "Start");
				}
			}
			Broadcast("FixedUpdate");
			Broadcast("Update");
			RunInvokes();
			RunCoroutines(false);
			Broadcast("LateUpdate");
			RunCoroutines(true);
			RunDestroys();
			RunLoads();
		}

		// Runs frames at the frame step's pace until Application.Quit or the frame limit; returns the frames run.
		public static int Run(int frameLimit)
		{
			int frames = 0;
			while (!sQuit && frames < frameLimit)
			{
				long start = sClock.ElapsedMilliseconds;
				Step();
				frames++;
				int rest = (int)(frameStep * 1000f - (sClock.ElapsedMilliseconds - start));
				if (rest > 0)
				{
					Thread.Sleep(rest);
				}
			}
			return frames;
		}

		// Forgets every object, coroutine, scene and loaded asset, and restarts time (for tests).
		public static void Reset()
		{
			// Destroyed as on quitting, so their OnDestroy drops the game's static subscriptions to them.
			foreach (GameObject root in LiveObjects().FindAll(go => go.transform.parent == null))
			{
				DestroyNow(root);
			}
			lock (sLock)
			{
				// What is forgotten counts as destroyed, so the game's singletons are made anew.
				foreach (GameObject go in sObjects)
				{
					go.mDestroyed = true;
					foreach (Component component in go.mComponents)
					{
						component.mDestroyed = true;
					}
				}
				sObjects.Clear();
			}
			sCoroutines.Clear();
			sInvokes.Clear();
			sDestroys.Clear();
			sPendingLoads.Clear();
			sScenes.Clear();
			ClearAssets();
			PlayerPrefs.Forget();
			Input.Forget();
			Time.Reset();
			frameStep = 1f / 30f;
			sQuit = false;
			sLoadedScene = null;
		}

		internal static float realtime
		{
			get { return (float)sClock.Elapsed.TotalSeconds; }
		}

		internal static void Quit()
		{
			sQuit = true;
		}

		internal static AsyncOperation RequestLoad(string sceneName, bool additive)
		{
			AsyncOperation load = new AsyncOperation();
			load.mSceneName = sceneName;
			load.mAdditive = additive;
			sPendingLoads.Add(load);
			return load;
		}

		static void RunLoads()
		{
			if (sPendingLoads.Count == 0)
			{
				return;
			}
			AsyncOperation[] loads = sPendingLoads.ToArray();
			sPendingLoads.Clear();
			foreach (AsyncOperation load in loads)
			{
				LoadScene(load.mSceneName, load.mAdditive);
				load.Finish();
			}
		}

		// Destroys the previous scene's objects (unless additive or kept) and creates one object per entry type.
		static void LoadScene(string sceneName, bool additive)
		{
			Type[] entries;
			if (sceneName == null || !sScenes.TryGetValue(sceneName, out entries))
			{
				Debug.LogError("Level '" + sceneName + "' couldn't be loaded because it is not in the scene table");
				return;
			}
			if (!additive)
			{
				foreach (GameObject go in LiveObjects())
				{
					if (go.transform.parent == null && !go.mKeepOnLoad)
					{
						DestroyNow(go);
					}
				}
				Time.LevelLoaded();
				sLoadedScene = sceneName;
			}
			foreach (Type entry in entries)
			{
				GameObject go = BuildPlaceholder(entry.Name, entry);
				if (entry == typeof(Camera))
				{
					// A scene's own camera is its Main Camera, tagged so as in a new Unity scene.
					go.tag = "MainCamera";
				}
				Place(go);
			}
		}
	}
}
