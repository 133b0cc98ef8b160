/*
 * Names seven car parts with fixed values 0 through 6.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public enum CarAssembly
	{
		Engine = 0,
		Turbo = 1,
		Intake = 2,
		Nitro = 3,
		Tires = 4,
		Body = 5,
		GearBox = 6,
	}
}
