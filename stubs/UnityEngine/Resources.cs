// Stand-in for Unity's Resources: assets by path from the data folder, blank placeholders for the rest.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			return Engine.LoadAsset(null, path, systemTypeInstance);
		}

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> found = Engine.LoadedAssets().FindAll(type.IsInstanceOfType);
			found.AddRange(Engine.FindObjects(type));
			return found.ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation operation = new AsyncOperation();
			operation.Finish();
			return operation;
		}
	}
}
