// Stand-in for Unity's Component: a part of a GameObject, with shortcuts to its GameObject and siblings.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject
		{
			get { return mGameObject; }
		}

		public Transform transform
		{
			get { return mGameObject != null ? mGameObject.transform : null; }
		}

		public override string name
		{
			get { return mGameObject != null ? mGameObject.name : base.name; }
			set
			{
				if (mGameObject != null)
				{
					mGameObject.name = value;
				}
				else
				{
					base.name = value;
				}
			}
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		/// <summary>
		/// Unity's Component also has a tag property that forwards to its GameObject; here only
		/// CompareTag reaches the tag.
		/// </summary>
		public bool CompareTag(string tag)
		{
			return mGameObject.CompareTag(tag);
		}

		public T GetComponent<T>()
		{
			return mGameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return mGameObject.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return mGameObject.GetComponent(type);
		}

		public T GetComponentInChildren<T>()
		{
			return mGameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponents<T>()
		{
			return mGameObject.GetComponents<T>();
		}

		public void SendMessage(string methodName)
		{
			mGameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			mGameObject.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			mGameObject.SendMessage(methodName, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			mGameObject.SendMessage(methodName, value, options);
		}

		public void BroadcastMessage(string methodName)
		{
			mGameObject.BroadcastMessage(methodName);
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			mGameObject.BroadcastMessage(methodName, parameter);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			mGameObject.BroadcastMessage(methodName, options);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			mGameObject.BroadcastMessage(methodName, parameter, options);
		}
	}
}
