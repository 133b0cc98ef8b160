// Stand-in for Unity's WWWForm: named form fields and files, kept for the call that posts them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly Dictionary<string, byte[]> mFields = new Dictionary<string, byte[]>();

		public void AddBinaryData(string fieldName, byte[] contents, string fileName)
		{
			mFields[fieldName] = contents;
		}
	}
}
