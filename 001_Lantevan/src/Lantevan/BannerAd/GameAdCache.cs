/*
 * Checks for cached ad files in a fixed folder on external storage, with icons kept in an icon
 * subfolder. The static constructor creates both folders before any member is first used.
 */
using UnityEngine;
using System.IO;
using LitJson;

namespace Lantevan.BannerAd
{
	public class GameAdCache 
	{
		public static  string  Path
		{
			get{return "/sdcard/.gameAd/";}
		}

		public static string IconPath
		{
			get{return Path + "icon/";}
		}

		static GameAdCache()
		{
			EnsureFolder();
		}

	
		public static void EnsureFolder()
		{
			if(!System.IO.Directory.Exists(Path))
			{
				System.IO.Directory.CreateDirectory (Path);
			}
			if(!System.IO.Directory.Exists(IconPath))
			{
				System.IO.Directory.CreateDirectory (IconPath);
			}
		}

		/// <summary>
		/// The name is appended to the folder path with no separator, so pass a bare file name;
		/// both folder paths already end in a slash.
		/// </summary>
		public static bool ExistIcon(string pFileName)
		{
			return System.IO.File.Exists(IconPath+pFileName);
		}

		public static  bool Exist(string pFileName)
		{
			return System.IO.File.Exists(Path+pFileName);
		}
	}
}
