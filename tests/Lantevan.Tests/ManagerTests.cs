using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class ManagerTests
{
	public ManagerTests()
	{
		Engine.Reset();
		for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
		{
			if (Directory.Exists(Path.Combine(dir.FullName, "001_Lantevan", "data")))
			{
				Engine.dataFolder = Path.Combine(dir.FullName, "001_Lantevan", "data");
				break;
			}
		}
	}

	// An action that queues another while the runner runs its list: each runs once, and the list is emptied.
	[Fact]
	public void AnActionQueuedByAQueuedActionRunsOnce()
	{
		new GameObject("MainThreadRunner").AddComponent<MainThreadRunner>();
		int outer = 0;
		int inner = 0;
		MainThreadRunner.Run(() => { outer++; MainThreadRunner.Run(() => inner++); });
		Engine.Step();
		Engine.Step();
		Assert.Equal(1, outer);
		Assert.Equal(1, inner);
	}

	// A panel that loads a bundle the scene also holds, then unloads it, must leave the scene's copy loaded.
	[Fact]
	public void BundleLoadedTwiceStaysLoadedUntilBothUnload()
	{
		AssetBundle scene = null;
		AssetBundle panel = null;
		StorageManager.LoadAssetBundle("UI_Rate.unity3d", bundle => scene = bundle);
		StorageManager.LoadAssetBundle("UI_Rate.unity3d", bundle => panel = bundle);
		for (int frame = 0; frame < 1000 && (scene == null || panel == null); frame++)
		{
			Engine.Step();
			Thread.Sleep(2);
		}
		Assert.Same(scene, panel);
		AssetBundleManager.Unload(panel, false);
		Assert.True(scene != null);
		AssetBundleManager.Unload(scene, false);
		Assert.True(scene == null);
	}
}
