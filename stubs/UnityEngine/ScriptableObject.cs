// Stand-in for Unity's ScriptableObject: a data object outside the scene, made by CreateInstance.
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject instance = (ScriptableObject)Activator.CreateInstance(type, true);
			Engine.CallByName(instance, "Awake", null);
			Engine.CallByName(instance, "OnEnable", null);
			return instance;
		}

		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}
	}
}
