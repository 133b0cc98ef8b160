using System;

namespace Lantevan.common
{
	/// <summary>
	/// The unit of a QuartzJob's repeat interval, sent as its number.
	/// </summary>
	[Serializable]
	public enum StoreIntervalUnit
	{
		MILLISECOND = 0,
		SECOND = 1,
		MINUTE = 2,
		HOUR = 3,
		DAY = 4,
		WEEK = 5,
		MONTH = 6,
		YEAR = 7,
	}
}
