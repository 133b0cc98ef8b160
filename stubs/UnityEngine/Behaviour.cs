// Stand-in for Unity's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value)
				{
					return;
				}
				mEnabled = value;
				Engine.OnEnabledChanged(this);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return mEnabled && mGameObject != null && mGameObject.activeInHierarchy; }
		}
	}
}
