using System;
using UnityEngine;

public class ResourcesLoader
{
	/// <summary>
	/// Resources.Load and the callback run on Unity's main thread, on the next frame.
	/// </summary>
	public static void LoadAsync(string path, Action<UnityEngine.Object> action)
	{
        MainThreadRunner.RunOnNextFrame(() =>
            {
                var obj = Resources.Load(path);
                action(obj);
            });
	}
}
