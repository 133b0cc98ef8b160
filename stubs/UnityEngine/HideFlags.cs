// Stand-in for Unity's HideFlags: editor/save visibility flags, kept as state only.
using System;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags
	{
		None = 0,
		HideAndDontSave = 61
	}
}
