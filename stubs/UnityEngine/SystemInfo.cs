// Stand-in for Unity's SystemInfo: the device this runs on, described from the host machine.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel
		{
			get { return Environment.MachineName; }
		}

		public static string operatingSystem
		{
			get { return RuntimeInformation.OSDescription; }
		}

		public static string graphicsDeviceName
		{
			get { return "None"; }
		}

		/// <summary>In megabytes.</summary>
		public static int systemMemorySize
		{
			get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
		}
	}
}
