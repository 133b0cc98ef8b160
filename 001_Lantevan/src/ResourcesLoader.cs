using System;
using System.Threading;
using UnityEngine;

public class ResourcesLoader
{
	/// <summary>
	/// Resources.Load and the callback run on a thread-pool thread, not Unity's main thread.
	/// </summary>
	public static void LoadAsync(string path, Action<UnityEngine.Object> action)
	{
        ThreadPool.QueueUserWorkItem((a) =>
            {
                var obj = Resources.Load(path);
                action(obj);
            });
	}
}
