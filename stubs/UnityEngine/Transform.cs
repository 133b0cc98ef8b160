// Stand-in for Unity's Transform: the parent/child hierarchy with local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> mChildren = new List<Transform>();
		Transform mParent;
		Vector3 mLocalPosition = Vector3.zero;
		Quaternion mLocalRotation = Quaternion.identity;
		Vector3 mLocalScale = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get { return mParent == null ? this : mParent.root; }
		}

		public void SetParent(Transform newParent)
		{
			SetParent(newParent, true);
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (ReferenceEquals(newParent, mParent))
			{
				return;
			}
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			if (mParent != null)
			{
				mParent.mChildren.Remove(this);
			}
			mParent = newParent;
			if (newParent != null)
			{
				newParent.mChildren.Add(this);
			}
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = mParent != null ? mParent.lossyScale : Vector3.one;
				mLocalScale = Divide(worldScale, parentScale);
			}
			Engine.OnHierarchyChanged(gameObject, wasActive);
		}

		public int childCount
		{
			get { return mChildren.Count; }
		}

		public int GetChildCount()
		{
			return mChildren.Count;
		}

		public Transform GetChild(int index)
		{
			// An index out of range throws the list's ArgumentOutOfRangeException here, where
			// Unity throws its own UnityException.
			return mChildren[index];
		}

		// A path of child names separated by '/', searched among children only.
		public Transform Find(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.mChildren)
				{
					if (child.gameObject.name == part)
					{
						next = child;
						break;
					}
				}
				// A placeholder carries the named parts asked of it, but not a numbered one ("D_Pipe_3": code counts
				// those up to the first missing).
				if (next == null && (!current.gameObject.mPlaceholder || part.Length == 0 || System.Text.RegularExpressions.Regex.IsMatch(part, "_[0-9]+$")))
				{
					return null;
				}
				// Where Unity's Find gives null, a placeholder's missing named child is made by
				// Engine.AddMissingChild, and the search goes on through it.
				current = next ?? Engine.AddMissingChild(current, part);
			}
			return current;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public Vector3 localPosition
		{
			get { return mLocalPosition; }
			set { mLocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return mLocalRotation; }
			set { mLocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return mLocalScale; }
			set { mLocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return mLocalRotation.eulerAngles; }
			set { mLocalRotation = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
			set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 inParent = mLocalPosition + mLocalRotation * Vector3.Scale(mLocalScale, point);
			return mParent == null ? inParent : mParent.TransformPoint(inParent);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 inParent = mParent == null ? point : mParent.InverseTransformPoint(point);
			return Divide(Quaternion.Inverse(mLocalRotation) * (inParent - mLocalPosition), mLocalScale);
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			Vector3 translation = new Vector3(x, y, z);
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			mLocalRotation = mLocalRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		// The old form: turns about a world axis through the transform's own position.
		public void RotateAround(Vector3 axis, float angle)
		{
			RotateAround(position, axis, angle);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position, Vector3.up);
		}

		public void LookAt(Transform target, Vector3 worldUp)
		{
			LookAt(target.position, worldUp);
		}

		public void LookAt(Vector3 worldPosition)
		{
			LookAt(worldPosition, Vector3.up);
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 direction = worldPosition - position;
			if (direction != Vector3.zero)
			{
				rotation = Quaternion.LookRotation(direction, worldUp);
			}
		}

		static Vector3 Divide(Vector3 value, Vector3 by)
		{
			return new Vector3(by.x != 0f ? value.x / by.x : 0f, by.y != 0f ? value.y / by.y : 0f, by.z != 0f ? value.z / by.z : 0f);
		}
	}
}
