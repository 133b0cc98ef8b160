/*
 * Lists five tool kinds with fixed integer values from 0 to 4.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public enum ToolType
	{
		ECU = 0,
		NitroCapacity = 1,
		NitroCount = 2,
		Wheel = 3,
		Fuel = 4,
	}
}
