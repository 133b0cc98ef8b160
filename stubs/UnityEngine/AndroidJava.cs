// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaProxy, AndroidJavaRunnable): no Java device is here, so calls return defaults, except on a Java class played by a loaded C# class of the same full name (its static members for CallStatic).
using System;
using System.Reflection;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		const BindingFlags AnyStatic = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		// The C# class playing the Java one and its object, or null.
		readonly Type mType;
		readonly object mInstance;

		static AndroidJavaObject()
		{
			try
			{
				Assembly.Load("Plugins");
			}
			catch (Exception)
			{
			}
		}

		public AndroidJavaObject(string className, params object[] args)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(className.Replace('$', '+'));
				if (type != null)
				{
					mType = type;
					// A static class plays a Java class of static members only.
					mInstance = type.IsAbstract && type.IsSealed ? null : Activator.CreateInstance(type, AnyInstance, null, args, null);
					return;
				}
			}
		}

		bool TryCall(string methodName, object[] args, out object result)
		{
			return TryCall(mInstance, AnyInstance, methodName, args, out result);
		}

		bool TryCall(object instance, BindingFlags flags, string methodName, object[] args, out object result)
		{
			result = null;
			if (mType == null || (instance == null && flags == AnyInstance))
			{
				return false;
			}
			foreach (MethodInfo method in mType.GetMethods(flags))
			{
				if (method.Name == methodName && method.GetParameters().Length == args.Length)
				{
					result = method.Invoke(instance, args);
					return true;
				}
			}
			return false;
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

		// The current activity runs the runnable of runOnUiThread at once.
		public void Call(string methodName, params object[] args)
		{
			if (methodName == "runOnUiThread" && args.Length == 1 && args[0] is AndroidJavaRunnable)
			{
				((AndroidJavaRunnable)args[0])();
				return;
			}
			object result;
			TryCall(methodName, args, out result);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			object result;
			return TryCall(methodName, args, out result) ? (T)result : Default<T>(methodName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			object result;
			TryCall(null, AnyStatic, methodName, args, out result);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			object result;
			return TryCall(null, AnyStatic, methodName, args, out result) ? (T)result : Default<T>(methodName);
		}

		public T Get<T>(string fieldName)
		{
			FieldInfo field = mInstance == null ? null : mInstance.GetType().GetField(fieldName, AnyInstance);
			return field != null ? (T)field.GetValue(mInstance) : Default<T>(fieldName);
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

	/// <summary>A C# object Java would call through the named interface; stand-ins call its methods by name.</summary>
	public class AndroidJavaProxy
	{
		public readonly string javaInterface;

		public AndroidJavaProxy(string javaInterface)
		{
			this.javaInterface = javaInterface;
		}
	}
}
