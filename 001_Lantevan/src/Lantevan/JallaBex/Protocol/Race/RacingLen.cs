/*
 * Names two race length codes, ForthMile as 0 and HalfMile as 1.
 */
using System;

namespace Lantevan.Jallabex.Protocol.Race
{
	[Serializable]
	public enum RacingLen
	{
		ForthMile = 0,
		HalfMile = 1,
	}
}
