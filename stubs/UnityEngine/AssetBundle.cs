// Stand-in for Unity's AssetBundle: a zip archive or folder of plain data files; what it lacks loads from the data folder or as a placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	/// <summary>
	/// Holds a bundle's files, from a zip archive or a folder, keyed by lower-cased path without
	/// extension; loads go through Engine.LoadAsset.
	/// </summary>
	public class AssetBundle : Object
	{
		// Entry path without extension (lower case) -> file name and bytes.
		readonly Dictionary<string, KeyValuePair<string, byte[]>> mEntries = new Dictionary<string, KeyValuePair<string, byte[]>>();

		internal AssetBundle(byte[] data)
		{
			if (data != null && data.Length > 4 && data[0] == 'P' && data[1] == 'K' && data[2] == 3 && data[3] == 4)
			{
				using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
				{
					foreach (ZipArchiveEntry entry in zip.Entries)
					{
						if (entry.Name.Length > 0)
						{
							MemoryStream bytes = new MemoryStream();
							using (Stream stream = entry.Open())
							{
								stream.CopyTo(bytes);
							}
							Add(entry.FullName, bytes.ToArray());
						}
					}
				}
			}
		}

		internal AssetBundle(string folder)
		{
			foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
			{
				Add(Path.GetRelativePath(folder, file), File.ReadAllBytes(file));
			}
		}

		void Add(string path, byte[] bytes)
		{
			path = path.Replace('\\', '/');
			string key = Path.ChangeExtension(path, null).ToLowerInvariant();
			mEntries[key] = new KeyValuePair<string, byte[]>(path, bytes);
		}

		// An entry by its path, or else by its file name alone.
		internal byte[] Read(string name, out string extension)
		{
			extension = null;
			string key = name.Replace('\\', '/').ToLowerInvariant();
			KeyValuePair<string, byte[]> entry;
			if (!mEntries.TryGetValue(key, out entry))
			{
				foreach (KeyValuePair<string, KeyValuePair<string, byte[]>> pair in mEntries)
				{
					if (Path.GetFileName(pair.Key) == key)
					{
						entry = pair.Value;
						break;
					}
				}
			}
			if (entry.Value == null)
			{
				return null;
			}
			extension = Path.GetExtension(entry.Key).ToLowerInvariant();
			return entry.Value;
		}

		public bool Contains(string name)
		{
			string extension;
			return Read(name, out extension) != null;
		}

		// The entry named after the bundle's file, else its only entry.
		public Object mainAsset
		{
			get
			{
				foreach (KeyValuePair<string, KeyValuePair<string, byte[]>> pair in mEntries)
				{
					if (mEntries.Count == 1 || Path.GetFileName(pair.Key) == name.ToLowerInvariant())
					{
						return Load(Path.ChangeExtension(pair.Value.Key, null), typeof(Object));
					}
				}
				return null;
			}
		}

		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			AssetBundleCreateRequest request = new AssetBundleCreateRequest();
			request.mBundle = new AssetBundle(binary);
			// The request is done at once, unlike Unity, where it finishes over later frames.
			request.Finish();
			return request;
		}

		public Object Load(string name, Type type)
		{
			return Engine.LoadAsset(this, name, type);
		}

		public AssetBundleRequest LoadAsync(string name, Type type)
		{
			AssetBundleRequest request = new AssetBundleRequest();
			request.mAsset = Load(name, type);
			request.Finish();
			return request;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			// The flag is ignored, so loaded assets survive, unlike Unity, where true also
			// destroys them.
			mEntries.Clear();
			mDestroyed = true;
		}
	}
}
