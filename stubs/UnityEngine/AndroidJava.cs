// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaProxy, AndroidJavaRunnable): no Java device is here, so calls do nothing and return defaults.
using System;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		// A Java object asked for comes back as a blank object of its own, so chained calls stay harmless;
		// anything else is its type's default.
		static T Default<T>(string name)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
			{
				return (T)(object)new AndroidJavaObject(name);
			}
			return default(T);
		}

		public void Call(string methodName, params object[] args)
		{
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Default<T>(methodName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Default<T>(methodName);
		}

		public T Get<T>(string fieldName)
		{
			return Default<T>(fieldName);
		}

		public T GetStatic<T>(string fieldName)
		{
			return Default<T>(fieldName);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	/// <summary>A C# object Java would call through the named interface; nothing calls it here.</summary>
	public class AndroidJavaProxy
	{
		public readonly string javaInterface;

		public AndroidJavaProxy(string javaInterface)
		{
			this.javaInterface = javaInterface;
		}
	}
}
