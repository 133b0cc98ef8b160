using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	/// <summary>
	/// What ReqCustomProperty does with the value stored under its key.
	/// </summary>
	[Serializable]
	public enum CustomAction
	{
		GET = 1,
		PUT = 2,
	}
}
