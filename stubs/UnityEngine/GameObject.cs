// Stand-in for Unity's GameObject: a named, tagged, layered holder of components with an active state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal bool mInScene;
		internal bool mKeepOnLoad;
		// A placeholder (an asset or scene object the project doesn't ship) gets the components asked of it.
		internal bool mPlaceholder;
		Transform mTransform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, new Type[0])
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			tag = "Untagged";
			mTransform = new Transform();
			Attach(mTransform);
			Engine.Register(this);
			foreach (Type type in components)
			{
				AddComponent(type);
			}
		}

		// Used by Instantiate: the copy's components are added by the copier.
		internal GameObject(string name, Transform transform)
		{
			this.name = name;
			tag = "Untagged";
			mTransform = transform;
			Attach(transform);
			Engine.Register(this);
		}

		internal void Attach(Component component)
		{
			component.mGameObject = this;
			mComponents.Add(component);
		}

		public Transform transform
		{
			get { return mTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag { get; set; }

		public int layer { get; set; }

		public bool activeSelf
		{
			get { return mActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = mTransform.parent;
				return mActiveSelf && !mDestroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (mActiveSelf == value)
			{
				return;
			}
			Engine.SetActive(this, value);
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			return Engine.AddComponent(this, componentType);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			Component found = Existing(type);
			// When the object lacks the component, Unity's GetComponent returns null, as this stub
			// does for ordinary objects. A placeholder instead gets a blank component of that type
			// from Engine.AddMissing.
			return found != null || !mPlaceholder ? found : Engine.AddMissing(this, type);
		}

		// The component of that type it carries, without a placeholder's blank one.
		internal Component Existing(Type type)
		{
			foreach (Component component in mComponents)
			{
				if (type.IsInstanceOfType(component) && !component.mDestroyed)
				{
					return component;
				}
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component component in mComponents)
			{
				if (component.GetType().Name == type && !component.mDestroyed)
				{
					return component;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			Collect(typeof(T), false, true, found);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] found = GetComponentsInChildren<T>(false);
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(typeof(T), true, includeInactive, found);
			return found.ToArray();
		}

		void Collect<T>(Type type, bool children, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component component in mComponents)
			{
				if (type.IsInstanceOfType(component) && !component.mDestroyed)
				{
					found.Add((T)(object)component);
				}
			}
			if (children)
			{
				foreach (Transform child in mTransform.mChildren)
				{
					child.gameObject.Collect(type, true, includeInactive, found);
				}
			}
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			BroadcastMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			if (!Broadcast(methodName, parameter) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		bool Broadcast(string methodName, object parameter)
		{
			if (!activeInHierarchy)
			{
				return false;
			}
			bool received = Engine.Send(this, methodName, parameter);
			foreach (Transform child in mTransform.mChildren.ToArray())
			{
				received |= child.gameObject.Broadcast(methodName, parameter);
			}
			return received;
		}
	}
}
