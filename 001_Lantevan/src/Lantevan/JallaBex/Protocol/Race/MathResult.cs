/*
 * Names four result codes stored as integers, 0 through 3, with 0 as UNKNOWN.
 */
using System;

namespace Lantevan.Jallabex.Protocol.Race
{
	[Serializable]
	public enum MathResult
	{
		UNKNOWN = 0,
		WIN = 1,
		LOST = 2,
		SUBMITTED = 3,
	}
}
