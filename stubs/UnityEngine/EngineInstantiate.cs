// Stand-in for Unity's Instantiate: copies a GameObject tree with its components' serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static partial class Engine
	{
		const BindingFlags DeclaredFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Instantiate(Object original)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : original as GameObject;
			if (source == null)
			{
				Object clone = original.Clone();
				clone.name = original.name + "(Clone)";
				return clone;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy;
			sBuildingAsset++;
			try
			{
				copy = CopyTree(source, null, map);
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					if (pair.Key is Component)
					{
						CopyFields((Component)pair.Key, (Component)pair.Value, map);
					}
				}
			}
			finally
			{
				sBuildingAsset--;
			}
			copy.name = source.name + "(Clone)";
			Place(copy);
			return component != null ? map[component] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			Transform transform = new Transform();
			GameObject copy = new GameObject(source.name, transform);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.mActiveSelf = source.mActiveSelf;
			copy.mPlaceholder = source.mPlaceholder;
			map[source] = copy;
			map[source.transform] = transform;
			if (parent != null)
			{
				transform.SetParent(parent, false);
			}
			transform.localPosition = source.transform.localPosition;
			transform.localRotation = source.transform.localRotation;
			transform.localScale = source.transform.localScale;
			foreach (Component component in source.mComponents)
			{
				if (!(component is Transform) && !component.mDestroyed)
				{
					Component added = (Component)Activator.CreateInstance(component.GetType(), true);
					copy.Attach(added);
					map[component] = added;
				}
			}
			foreach (Transform child in source.transform.mChildren)
			{
				CopyTree(child.gameObject, transform, map);
			}
			return copy;
		}

		// Game scripts copy their serialized fields, as Unity does; the engine's own components copy all their state.
		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			if (source is Transform)
			{
				return;
			}
			if (source is Behaviour)
			{
				((Behaviour)copy).mEnabled = ((Behaviour)source).mEnabled;
			}
			for (Type type = source.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
			{
				bool engineType = IsEngineType(type);
				foreach (FieldInfo field in type.GetFields(DeclaredFields))
				{
					object value;
					if ((engineType || IsSerialized(field)) && TryCopy(field.GetValue(source), field.FieldType, map, engineType, 0, out value))
					{
						field.SetValue(copy, value);
					}
				}
			}
		}

		static bool IsEngineType(Type type)
		{
			return type.Namespace == "UnityEngine";
		}

		internal static bool IsSerialized(FieldInfo field)
		{
			return !field.IsStatic && !field.IsInitOnly && !field.IsNotSerialized && (field.IsPublic || field.IsDefined(typeof(SerializeField), true));
		}

		// Copies a serialized value: Objects inside the copied tree point at their copies, arrays, lists and
		// [Serializable] classes are copied; a value Unity would not serialize is left out (false).
		static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, bool anyType, int depth, out object copy)
		{
			copy = value;
			Object asset = value as Object;
			if (asset != null)
			{
				Object mapped;
				if (map.TryGetValue(asset, out mapped))
				{
					copy = mapped;
				}
				return true;
			}
			// A null string, array, list or [Serializable] class is copied as null in this stub,
			// while Unity's serializer gives the clone an empty string, an empty collection or a
			// new instance.
			if (value == null || value is string || type.IsValueType)
			{
				return true;
			}
			Type element = ElementType(type);
			// From seven levels down, a nested array, list or [Serializable] class is no longer
			// copied: a game field keeps what the clone's constructor set, and a list item shares
			// the source's instance. Unity's serializer goes on to ten levels.
			if (element != null && depth < 7)
			{
				IList source = (IList)value;
				IList list = type.IsArray ? (IList)Array.CreateInstance(element, source.Count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < source.Count; i++)
				{
					object item;
					TryCopy(source[i], element, map, anyType, depth + 1, out item);
					if (type.IsArray)
					{
						list[i] = item;
					}
					else
					{
						list.Add(item);
					}
				}
				copy = list;
				return true;
			}
			if (IsSerializableClass(value.GetType()) && depth < 7)
			{
				copy = NewInstance(value.GetType());
				for (Type t = value.GetType(); t != null; t = t.BaseType)
				{
					foreach (FieldInfo field in t.GetFields(DeclaredFields))
					{
						object fieldValue;
						if (IsSerialized(field) && TryCopy(field.GetValue(value), field.FieldType, map, false, depth + 1, out fieldValue))
						{
							field.SetValue(copy, fieldValue);
						}
					}
				}
				return true;
			}
			return anyType;
		}

		// The element type of an array or List<T>, else null.
		static Type ElementType(Type type)
		{
			if (type.IsArray)
			{
				return type.GetElementType();
			}
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
		}

		static bool IsSerializableClass(Type type)
		{
			return type.IsClass && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && !typeof(Object).IsAssignableFrom(type) && type.Assembly != typeof(object).Assembly;
		}

		static object NewInstance(Type type)
		{
			return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true)
				: RuntimeHelpers.GetUninitializedObject(type);
		}
	}
}
