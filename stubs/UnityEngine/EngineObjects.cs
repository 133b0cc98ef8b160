// Stand-in for Unity's object bookkeeping: the live objects, lifecycle messages, SendMessage and destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		static readonly object sLock = new object();
		static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly Dictionary<(Type, string, Type), MethodInfo> sMethods = new Dictionary<(Type, string, Type), MethodInfo>();
		static readonly List<Object> sDestroys = new List<Object>();
		[ThreadStatic] static int sBuildingAsset;

		// A GameObject made while an asset (prefab placeholder) is built stays out of the scene until placed.
		internal static void Register(GameObject go)
		{
			if (sBuildingAsset > 0)
			{
				return;
			}
			go.mInScene = true;
			lock (sLock)
			{
				sObjects.Add(go);
			}
		}

		internal static List<GameObject> LiveObjects()
		{
			lock (sLock)
			{
				return new List<GameObject>(sObjects);
			}
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in LiveObjects())
			{
				foreach (Component component in go.mComponents)
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null)
					{
						behaviours.Add(behaviour);
					}
				}
			}
			return behaviours;
		}

		static bool IsRunning(MonoBehaviour behaviour)
		{
			return !behaviour.mDestroyed && behaviour.mEnabled && behaviour.mAwoken && behaviour.mGameObject.activeInHierarchy;
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour behaviour in LiveBehaviours())
			{
				if (behaviour.mStarted && IsRunning(behaviour))
				{
					Call(behaviour, message);
				}
			}
		}

		// fill: a placeholder's component, its serialized fields wired with blank children before it wakes.
		internal static Component AddComponent(GameObject go, Type type, bool fill = false)
		{
			// Attached before what it requires, so two components that require each other are added once each.
			Component component = (Component)Activator.CreateInstance(type, true);
			go.Attach(component);
			foreach (object required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (FieldInfo field in required.GetType().GetFields())
				{
					Type needed = field.GetValue(required) as Type;
					if (needed != null && go.Existing(needed) == null)
					{
						AddComponent(go, needed, fill);
					}
				}
			}
			if (fill)
			{
				FillPlaceholder(component);
				if (inspectorValues != null)
				{
					inspectorValues(component);
				}
			}
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && go.mInScene && go.activeInHierarchy)
			{
				Wake(behaviour);
			}
			return component;
		}

		static void Wake(MonoBehaviour behaviour)
		{
			if (!behaviour.mAwoken)
			{
				behaviour.mAwoken = true;
				Call(behaviour, "Awake");
			}
			if (behaviour.mEnabled && !behaviour.mDestroyed && behaviour.mGameObject.activeInHierarchy)
			{
				Call(behaviour, "OnEnable");
			}
		}

		// Puts a built tree into the scene and wakes it.
		internal static void Place(GameObject root)
		{
			List<GameObject> tree = new List<GameObject>();
			CollectTree(root, tree);
			foreach (GameObject go in tree)
			{
				Register(go);
			}
			if (root.activeInHierarchy)
			{
				Activate(root);
			}
		}

		static void CollectTree(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform.mChildren)
			{
				CollectTree(child.gameObject, tree);
			}
		}

		static void Activate(GameObject go)
		{
			foreach (Component component in go.mComponents.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && !behaviour.mDestroyed)
				{
					Wake(behaviour);
				}
			}
			foreach (Transform child in go.transform.mChildren.ToArray())
			{
				if (child.gameObject.mActiveSelf)
				{
					Activate(child.gameObject);
				}
			}
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component component in go.mComponents.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.mAwoken && !behaviour.mDestroyed)
				{
					StopCoroutines(behaviour, null);
					if (behaviour.mEnabled)
					{
						Call(behaviour, "OnDisable");
					}
				}
			}
			foreach (Transform child in go.transform.mChildren.ToArray())
			{
				if (child.gameObject.mActiveSelf)
				{
					Deactivate(child.gameObject);
				}
			}
		}

		internal static void SetActive(GameObject go, bool value)
		{
			bool wasActive = go.activeInHierarchy;
			go.mActiveSelf = value;
			OnHierarchyChanged(go, wasActive);
		}

		internal static void OnHierarchyChanged(GameObject go, bool wasActive)
		{
			bool active = go.activeInHierarchy;
			if (!go.mInScene || active == wasActive)
			{
				return;
			}
			if (active)
			{
				Activate(go);
			}
			else
			{
				Deactivate(go);
			}
		}

		internal static void OnEnabledChanged(Behaviour component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour == null || !behaviour.mAwoken || !behaviour.mGameObject.activeInHierarchy)
			{
				return;
			}
			Call(behaviour, behaviour.mEnabled ? "OnEnable" : "OnDisable");
		}

		internal static void KeepOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if (go != null)
			{
				// For a child object or a component on one, this stub marks the root to be kept
				// and logs nothing, while Unity logs a warning that DontDestroyOnLoad only works
				// for root objects.
				go.transform.root.gameObject.mKeepOnLoad = true;
			}
		}

		internal static List<Object> FindObjects(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in LiveObjects())
			{
				if (go.mDestroyed || !go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				foreach (Component component in go.mComponents)
				{
					if (type.IsInstanceOfType(component) && !component.mDestroyed)
					{
						found.Add(component);
					}
				}
			}
			return found;
		}

		// Destroy takes effect at the end of the frame.
		internal static void Destroy(Object obj)
		{
			if (obj != null)
			{
				sDestroys.Add(obj);
			}
		}

		static void RunDestroys()
		{
			Object[] pending = sDestroys.ToArray();
			sDestroys.Clear();
			foreach (Object obj in pending)
			{
				DestroyNow(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy)
				{
					Deactivate(go);
				}
				go.transform.SetParent(null, false);
				DestroyTree(go);
				return;
			}
			Component component = obj as Component;
			if (component is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + component.name + "'.");
				return;
			}
			if (component != null)
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.mAwoken)
				{
					StopCoroutines(behaviour, null);
					CancelInvokes(behaviour);
					if (behaviour.mEnabled && behaviour.mGameObject.activeInHierarchy)
					{
						Call(behaviour, "OnDisable");
					}
					Call(behaviour, "OnDestroy");
				}
				component.mDestroyed = true;
				component.mGameObject.mComponents.Remove(component);
				return;
			}
			obj.mDestroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.mChildren.ToArray())
			{
				DestroyTree(child.gameObject);
			}
			foreach (Component component in go.mComponents.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.mAwoken)
				{
					StopCoroutines(behaviour, null);
					CancelInvokes(behaviour);
					Call(behaviour, "OnDestroy");
				}
			}
			foreach (Component component in go.mComponents)
			{
				component.mDestroyed = true;
			}
			go.mDestroyed = true;
			lock (sLock)
			{
				sObjects.Remove(go);
			}
		}

		// SendMessage: calls the named method on every script of an active object; false when none has it.
		internal static bool Send(GameObject go, string methodName, object value)
		{
			if (!go.activeInHierarchy)
			{
				return false;
			}
			bool received = false;
			foreach (Component component in go.mComponents.ToArray())
			{
				if (component is MonoBehaviour && !component.mDestroyed && FindMethod(component.GetType(), methodName, value) != null)
				{
					received = true;
					CallByName(component, methodName, value);
				}
			}
			return received;
		}

		static void Call(MonoBehaviour behaviour, string message)
		{
			IEnumerator routine = CallByName(behaviour, message, null) as IEnumerator;
			if (routine != null && !behaviour.mDestroyed)
			{
				StartCoroutine(behaviour, routine, null);
			}
		}

		// Calls a method by name (any access, with the value as its one argument if it takes one); logs what it throws.
		internal static object CallByName(object target, string methodName, object value)
		{
			MethodInfo method = FindMethod(target.GetType(), methodName, value);
			if (method == null)
			{
				return null;
			}
			try
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (parameters.Length == 1 && value != null && !parameters[0].ParameterType.IsInstanceOfType(value) && value is IConvertible && parameters[0].ParameterType.IsPrimitive)
				{
					// A tween's float reaching an int receiver ends on the whole number.
					value = Convert.ChangeType(value is float || value is double ? Math.Round(Convert.ToDouble(value)) : value, parameters[0].ParameterType);
				}
				object[] args = parameters.Length == 0 ? null : new object[] { value };
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		static MethodInfo FindMethod(Type type, string methodName, object value)
		{
			bool withValue = value != null;
			(Type, string, Type) key = (type, methodName, withValue ? value.GetType() : null);
			MethodInfo found;
			lock (sMethods)
			{
				if (sMethods.TryGetValue(key, out found))
				{
					return found;
				}
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				MethodInfo fallback = null;
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name != methodName || method.ContainsGenericParameters)
					{
						continue;
					}
					int count = method.GetParameters().Length;
					if (count == (withValue ? 1 : 0) && (!withValue || method.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
					{
						found = method;
						break;
					}
					if (count <= 1)
					{
						fallback = method;
					}
				}
				if (found == null)
				{
					found = fallback;
				}
			}
			lock (sMethods)
			{
				sMethods[key] = found;
			}
			return found;
		}
	}
}
