// Stand-in for Unity's Object: name, Unity's null rule, Instantiate, Destroy and object lookup.
using System;

namespace UnityEngine
{
	public class Object
	{
		static int sNextId;
		internal bool mDestroyed;
		internal int mInstanceId = System.Threading.Interlocked.Increment(ref sNextId);
		string mName = "";

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		public HideFlags hideFlags { get; set; }

		// A member-wise copy with its own identity (Instantiate of an asset such as a material).
		internal Object Clone()
		{
			Object copy = (Object)MemberwiseClone();
			copy.mInstanceId = System.Threading.Interlocked.Increment(ref sNextId);
			return copy;
		}

		public override string ToString()
		{
			// This gives the short type name, as in "Cube (GameObject)"; Unity's own ToString
			// shows the full type name with its namespace.
			return name + " (" + GetType().Name + ")";
		}

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object))
			{
				return false;
			}
			return this == (Object)other;
		}

		public override int GetHashCode()
		{
			return mInstanceId;
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.mDestroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a);
			bool bNull = IsNull(b);
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static Object Instantiate(Object original)
		{
			return Engine.Instantiate(original);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Engine.Instantiate(original);
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Engine.KeepOnLoad(target);
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.FindObjects(type).ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.FindObjects(typeof(T)).ConvertAll(found => (T)found).ToArray();
		}
	}
}
