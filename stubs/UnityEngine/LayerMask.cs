// Stand-in for Unity's LayerMask: layer names to numbers, Unity's built-in layers plus the game's own.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly List<string> sNames = new List<string>
		{
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI"
		};

		/// <summary>A name the project has not used yet gets the next free user layer (8 up).</summary>
		public static int NameToLayer(string layerName)
		{
			int index = sNames.IndexOf(layerName);
			if (index >= 0)
			{
				return index;
			}
			while (sNames.Count < 8)
			{
				sNames.Add("");
			}
			if (sNames.Count >= 32)
			{
				return -1;
			}
			sNames.Add(layerName);
			return sNames.Count - 1;
		}
	}
}
