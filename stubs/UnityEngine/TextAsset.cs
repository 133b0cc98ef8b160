// Stand-in for Unity's TextAsset: a data file's text and bytes.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] mBytes;

		internal TextAsset(byte[] bytes)
		{
			mBytes = bytes;
		}

		public string text
		{
			get { return new UTF8Encoding(false).GetString(mBytes).TrimStart('\uFEFF'); }
		}

		public byte[] bytes
		{
			get { return mBytes; }
		}
	}
}
